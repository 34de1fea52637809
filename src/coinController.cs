/*
 * Keeps a stack of coin values whose size is tracked by count. CashYourCoin pays out the last coin
 * into the saved "coin" total, updates the on-screen text and animates a coin toward the receiver.
 * callCheck polls every 0.3 seconds, showing children 0 and 1 and enabling the collider only while
 * count is positive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class coinController : MonoBehaviour {

	public int count;
	public List<int> coinArray=new List<int>();

	// Use this for initialization
	void Start () {
		count = 0;
		StartCoroutine (callCheck());
	}

	void CashYourCoin(){
		GameObject.Find ("s_coin").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("s_coinbell").GetComponent<AudioSource> ().Play ();
		this.gameObject.transform.GetChild(3).GetComponent<ParticleSystem> ().Play ();
		this.gameObject.transform.GetChild(2).DOScale (Vector2.one,0.5f);
		// Snaps back to zero scale after one second, once the half-second grow has finished.
		this.gameObject.transform.GetChild(2).DOScale (Vector2.zero,0).SetDelay(1);
		this.gameObject.transform.GetChild(2).DOMove (GameObject.Find ("coin_reciever").transform.position,1,false);
		// Returns the coin to this object after the one-second flight, ready for the next payout.
		this.gameObject.transform.GetChild(2).DOMove (this.gameObject.transform.position,0,false).SetDelay(1);
		// Decrementing first turns count into the last index, so count must equal coinArray.Count;
		// for example, count 3 reads coinArray[2].
		count--;
		PlayerPrefs.SetInt ("coin", PlayerPrefs.GetInt ("coin") + coinArray [count]);
		print (PlayerPrefs.GetInt ("coin"));
		GameObject.Find ("coin_text").GetComponent<Text> ().text = PlayerPrefs.GetInt ("coin") + "";
		coinArray.RemoveAt (count);
		if (count == 0) {
			this.gameObject.GetComponent<BoxCollider> ().enabled = false;
		}
	}
		
	IEnumerator callCheck(){

		if (count > 0) {
			this.gameObject.transform.GetChild (0).localScale = Vector2.one;
			this.gameObject.GetComponent<BoxCollider> ().enabled = true;
			this.gameObject.transform.GetChild (1).transform.localScale = new Vector2 (1, 1);
		} else {
			this.gameObject.GetComponent<BoxCollider> ().enabled = false;
			this.gameObject.transform.GetChild (0).localScale = Vector2.zero;
			this.gameObject.transform.GetChild (1).transform.localScale = new Vector2 (0, 0);
		}
	yield return new WaitForSeconds(0.3f);
		// Restarting itself after each wait keeps the check running for as long as the object
		// exists.
		StartCoroutine (callCheck());
	}
}
