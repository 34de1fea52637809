using UnityEngine;

public class SceneFive : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
       
            if (Input.GetKeyDown(KeyCode.Escape))
                {
                Application.LoadLevel(Application.loadedLevel - 1);
                }       
    }
}
