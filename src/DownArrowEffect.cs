/*
 * Bobs the object 0.1 units down and back up in an endless ping-pong, 0.5 s each way, with its z
 * set to 0.
 */
using UnityEngine;

public class DownArrowEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		iTween.MoveTo (this.gameObject, iTween.Hash ("position", new Vector3 (this.gameObject.transform.position.x, this.gameObject.transform.position.y - 0.1f, 0f), "easeType", iTween.EaseType.easeOutSine, "time", 0.5f,"loopType", iTween.LoopType.pingPong));
	}
}
