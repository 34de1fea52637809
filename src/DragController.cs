/*
 * Shows the saved coin count and plays five sounds on start, and offers home, rate and more-games
 * actions for buttons. Once counter reaches 5, it plays the task effect, calls SetScale on belt0,
 * plays the machine sound and loads the next scene two seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DragController : MonoBehaviour {

	// Use this for initialization
	public int counter = 0;
	void Start () 
	{
		GameObject.Find("coin_text").GetComponent<Text>().text = PlayerPrefs.GetInt("coin") + "";
		Helper.Instance.PlaySound("s1",0.3f);
		Helper.Instance.PlaySound("s2",0.6f);
		Helper.Instance.PlaySound("s3",0.9f);
		Helper.Instance.PlaySound("s4",1.2f);
		Helper.Instance.PlaySound("s5",1.4f);



	}

	public void home()
	{

		SceneManager.LoadSceneAsync(0);
	}
	public void rate()
	{
		Application.OpenURL (Helper.Instance.RateLink);

	}
	public void more()
	{
		Application.OpenURL (Helper.Instance.MoreGameLink);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Raising counter to 6 right away makes this branch run only once, since the check is for
		// exactly 5.
		if (counter == 5) 
		{

			Helper.Instance.PlayParticle ("task",0);
			Helper.Instance.SetScale ("belt0",0,0,0,0);
			counter++;
			StartCoroutine (waitfornext());
		
		}
	}
	IEnumerator waitfornext()
	{
        GameObject.Find ("s_machine").GetComponent <AudioSource> ().Play ();
		yield return new WaitForSeconds (2f);
		SceneManager.LoadSceneAsync (GetName._currentObj2);


	}
}
