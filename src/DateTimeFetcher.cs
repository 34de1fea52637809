/*
 * Saves the minute of the hour (0 to 59) in PlayerPrefs under current_time when started and under
 * time when destroyed, printing both; at 14:37 the stored value is 37, not a running total.
 */
using UnityEngine;

public class DateTimeFetcher : MonoBehaviour {
	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt ("current_time",System.DateTime.Now.Minute);
		print (PlayerPrefs.GetInt ("current_time") + " total_min  on enable");
		print (PlayerPrefs.GetInt ("time") + " total_min  on disable");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnDestroy()
	{
		PlayerPrefs.SetInt ("time",System.DateTime.Now.Minute);
		print(PlayerPrefs.GetInt ("time")  + " total_min  on disable");
	}

}
