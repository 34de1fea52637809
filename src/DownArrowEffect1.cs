/*
 * Bobs the object 0.1 units down and back in an endless ping-pong, like DownArrowEffect but
 * faster, 0.2 s each way.
 */
using UnityEngine;

public class DownArrowEffect1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		iTween.MoveTo (this.gameObject, iTween.Hash ("position", new Vector3 (this.gameObject.transform.position.x, this.gameObject.transform.position.y - 0.1f, 0f), "easeType", iTween.EaseType.easeOutSine, "time", 0.2f,"loopType", iTween.LoopType.pingPong));
	}
}
