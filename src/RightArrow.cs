/*
 * Nudges the object 0.1 units to the left and back in an endless ping-pong. It passes iTween both
 * a time of 0.5 and a speed of 0.5.
 */
using UnityEngine;

public class RightArrow : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		iTween.MoveTo (this.gameObject, iTween.Hash ("position", new Vector3 (this.gameObject.transform.position.x - 0.1f, this.gameObject.transform.position.y, 0f), "easeType", iTween.EaseType.easeOutSine, "time", 0.5f,"loopType", iTween.LoopType.pingPong,"speed",0.5f));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
