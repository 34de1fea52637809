/*
 * Makes the object rock about its z axis. It is first tilted +5 degrees, then iTween swings it to
 * -5 and back in a linear ping-pong at 45 degrees per second.
 */
using UnityEngine;

public class ButtonEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		this.gameObject.transform.Rotate (new Vector3 (0f, 0f, 5f));
		iTween.RotateTo (this.gameObject, iTween.Hash ("z", -5f, "loopType", iTween.LoopType.pingPong, "speed", 45f, "easeType", iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
