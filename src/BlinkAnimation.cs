/*
 * Swaps the SpriteRenderer's sprite through animArray, waiting time seconds before each frame, and
 * restarts from the first frame when loop is set; repeatAnimation separately plays the frames once
 * in reverse on an object found by name.
 */
using UnityEngine;
using System.Collections;

public class BlinkAnimation : MonoBehaviour {

	public Sprite[] animArray;
	public bool loop;
	public float time = 0.5f;
    // Use this for initialization
    void Start () {
		statCardAnimation ();
	}

	void statCardAnimation()
	{
		StartCoroutine (waitforAnim());
	}

	IEnumerator waitforAnim()
	{
		for (int i = 0; i < animArray.Length; i++) 
		{
			yield return new WaitForSeconds (time);
			this.gameObject.GetComponent <SpriteRenderer> ().sprite = animArray [i];
			
		}
		if (loop) 
		{
			StartCoroutine (waitforAnim ());
		}
	}

	public void repeatAnimation(string name)
	{
		StartCoroutine (repeatAnimation2 (name));
	}
	IEnumerator repeatAnimation2(string name)
	{
		// Counts from the last index down to 0, so a four-frame array shows frames 3, 2, 1, 0.
		for (int i = animArray.Length - 1; i >= 0; i--) 
		{
			yield return new WaitForSeconds (time);
			GameObject.Find (name).GetComponent <SpriteRenderer> ().sprite = animArray [i];

		}

	}
}
