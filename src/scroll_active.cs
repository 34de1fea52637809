using UnityEngine;

public class scroll_active : MonoBehaviour {

	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButton (0)) {
			FindObjectOfType<UIManager>().startCounting();
		}
	}
}
