/*
 * Starts the background music held by the object named "s_bg", and keeps this object alive across
 * scene loads; the isPlaying check means returning to a scene does not restart a track already
 * playing.
 */
using UnityEngine;

public class BgSoundScript : MonoBehaviour {

	// Use this for initialization
	void Start () {

		DontDestroyOnLoad (this.gameObject);
		if (!GameObject.Find ("s_bg").GetComponent<AudioSource> ().isPlaying) {
			GameObject.Find ("s_bg").GetComponent<AudioSource> ().Play ();
		}

	}
}
