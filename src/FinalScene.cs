/*
 * Plays the "eatingsound" source and places a copy of the "DepthMask" object at the given x and y
 * with z 0; each call adds another copy.
 */
using UnityEngine;

public class FinalScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	public void AddMask(float x,float y)
	{
		Debug.Log ("Rect Start");
		GameObject.Find ("eatingsound").GetComponent<AudioSource> ().Play ();
		Instantiate (GameObject.Find ("DepthMask"), new Vector3 (x,y, 0), Quaternion.identity);
	

	}

}
