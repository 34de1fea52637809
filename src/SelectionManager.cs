/*
 * Runs a level-select screen whose shared state is the PlayerPrefs key "coin" plus per-location
 * and per-factory flags. Start shows the saved coin count, reveals locations already bought, and,
 * when GameManager2's DailyReward flag is set, clears it, turns off the factory colliders and
 * scales the reward panel in. The factory methods store scene names in GetName's static fields and
 * then load "1_Loading". The loc methods spend coins to unlock locations. RewardClaim and
 * GetOneKCoins add coins, hide the panel and turn the factory colliders back on, so every coin
 * change needs the "c_text" label rewritten.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class SelectionManager : MonoBehaviour {
	void Start () {
		GameObject.Find("c_text").GetComponent<tk2dTextMesh>().text=PlayerPrefs.GetInt("coin")+"";
		
		// Locations 2 to 5 are checked; location 1 has no flag. PlayerPrefs.GetInt returns 0 for a
		// missing key, so a location never bought stays locked. A bought one gets its lock icon
		// scaled to zero and its parent button, opaque white tint and shine effect enabled.
		for(int i=2;i<=5;i++){
			if(PlayerPrefs.GetInt("loc"+i)==1){
				GameObject.Find("loc"+i).transform.localScale=Vector2.zero;
				GameObject.Find("loc"+i).transform.parent.GetComponent<tk2dButton>().enabled=true;
				GameObject.Find("loc"+i).transform.parent.GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
				GameObject.Find("loc"+i).transform.parent.GetComponent<_2dxFX_Shiny_Reflect>().enabled=true;
			}
		}
		
		// The flag is cleared before the panel opens, so the panel appears once each time the flag
		// is set. The factory colliders stay off until RewardClaim or GetOneKCoins turns them back
		// on.
		if(GameManager2.Instance.DailyReward){
			GameManager2.Instance.DailyReward = false;
			Helper.Instance.enable_disable_collider("factory1",false,0);
			Helper.Instance.enable_disable_collider("factory2",false,0);
			Helper.Instance.enable_disable_collider("factory3",false,0);
			Helper.Instance.enable_disable_collider("factory4",false,0);
			Helper.Instance.enable_disable_collider("factory5",false,0);

			GameObject.Find("reward_panel").transform.DOScale(new Vector2(1,1),0.5f);
		}
	}
	
	void Update () {
		
	}
	void factory1 () {	
		GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();
		// On the first visit ("f1" is 0 or unset), the flag is set and the design scene name is
		// stored with the factory scene as the second name. Later visits store only the factory
		// scene name.
		if(PlayerPrefs.GetInt("f1")==0){
			PlayerPrefs.SetInt("f1",1);
			GetName._currentObj="3_0_DesignGamePlay";
			GetName._currentObj2="3_GamePlay_Factory_1";
		}else{
			GetName._currentObj="3_GamePlay_Factory_1";
		}

		// The load is started but not awaited, so the method returns at once.
		SceneManager.LoadSceneAsync("1_Loading");
	}
	/// <summary>
	/// Follows the same pattern as factory1, using key "f2" and factory 2.
	/// </summary>
	void factory2 () {	
		GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();
		if(PlayerPrefs.GetInt("f2")==0){
			PlayerPrefs.SetInt("f2",1);
			GetName._currentObj="3_0_DesignGamePlay";
			GetName._currentObj2="3_GamePlay_Factory_2";
		}else{
			GetName._currentObj="3_GamePlay_Factory_2";
		}

		SceneManager.LoadSceneAsync("1_Loading");
	}
	void factory3 () {	
		GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();
		if(PlayerPrefs.GetInt("f3")==0){
			PlayerPrefs.SetInt("f3",1);
			GetName._currentObj="3_0_DesignGamePlay";					
			GetName._currentObj2="3_GamePlay_Factory_3";
		}else{
			GetName._currentObj="3_GamePlay_Factory_3";
		}

		SceneManager.LoadSceneAsync("1_Loading");
	}
	void factory4 () {	
		GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();
		if(PlayerPrefs.GetInt("f4")==0){
			PlayerPrefs.SetInt("f4",1);
			GetName._currentObj="3_0_DesignGamePlay";
			GetName._currentObj2="3_GamePlay_Factory_4";
		}else{
			GetName._currentObj="3_GamePlay_Factory_4";
		}

		SceneManager.LoadSceneAsync("1_Loading");
	}
	void factory5 () {	
		GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();
		if(PlayerPrefs.GetInt("f5")==0){
			PlayerPrefs.SetInt("f5",1);		
			GetName._currentObj="3_0_DesignGamePlay";
			GetName._currentObj2="3_GamePlay_Factory_5";
		}else{
			GetName._currentObj="3_GamePlay_Factory_5";
		}

		SceneManager.LoadSceneAsync("1_Loading");
	}
	
	void home(){
		GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();
		SceneManager.LoadSceneAsync("0_mainMenu");
	}

	/// <summary>
	/// The purchase happens only when coins are at least 50000. For example, 60000 coins leaves
	/// 10000, while 49999 only plays the click sound. The flag is saved so Start restores the
	/// unlock on later visits.
	/// </summary>
	void loc2 () {
		GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();
		if(PlayerPrefs.GetInt("coin")>=50000){
		GameObject.Find("loc2").transform.parent.GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("loc2").transform.parent.GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
		Helper.Instance.SetScale("loc2",0,0,0.1f,0.5f);
		GameObject.Find("loc2").transform.parent.GetComponent<_2dxFX_Shiny_Reflect>().enabled=true;
		PlayerPrefs.SetInt("loc2",1);
		PlayerPrefs.SetInt("coin",PlayerPrefs.GetInt("coin")-50000);
		GameObject.Find("c_text").GetComponent<tk2dTextMesh>().text=PlayerPrefs.GetInt("coin")+"";
		}
	}

	/// <summary>
	/// Follows the same pattern as loc2 at a price of 100000.
	/// </summary>
	void loc3() {
		GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();
		if(PlayerPrefs.GetInt("coin")>=100000){
		GameObject.Find("loc3").transform.parent.GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("loc3").transform.parent.GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
		GameObject.Find("loc3").transform.parent.GetComponent<_2dxFX_Shiny_Reflect>().enabled=true;
		Helper.Instance.SetScale("loc3",0,0,0.1f,0.5f);
		PlayerPrefs.SetInt("loc3",1);
		PlayerPrefs.SetInt("coin",PlayerPrefs.GetInt("coin")-100000);
		GameObject.Find("c_text").GetComponent<tk2dTextMesh>().text=PlayerPrefs.GetInt("coin")+"";
		}
	}

	/// <summary>
	/// Follows the same pattern as loc2 at a price of 150000.
	/// </summary>
	void loc4() {
		GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();
		if(PlayerPrefs.GetInt("coin")>=150000){
		GameObject.Find("loc4").transform.parent.GetComponent<tk2dButton>().enabled=true;
		Helper.Instance.SetScale("loc4",0,0,0.1f,0.5f);
		GameObject.Find("loc4").transform.parent.GetComponent<_2dxFX_Shiny_Reflect>().enabled=true;
		GameObject.Find("loc4").transform.parent.GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
		PlayerPrefs.SetInt("loc4",1);	
		PlayerPrefs.SetInt("coin",PlayerPrefs.GetInt("coin")-150000);
		GameObject.Find("c_text").GetComponent<tk2dTextMesh>().text=PlayerPrefs.GetInt("coin")+"";
		}
	}

	/// <summary>
	/// Follows the same pattern as loc2 at a price of 200000.
	/// </summary>
	void loc5() {
		GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();
		if(PlayerPrefs.GetInt("coin")>=200000){
		GameObject.Find("loc5").transform.parent.GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("loc5").transform.parent.GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
		GameObject.Find("loc5").transform.parent.GetComponent<_2dxFX_Shiny_Reflect>().enabled=true;
		PlayerPrefs.SetInt("loc5",1);	
		PlayerPrefs.SetInt("coin",PlayerPrefs.GetInt("coin")-200000);
		GameObject.Find("c_text").GetComponent<tk2dTextMesh>().text=PlayerPrefs.GetInt("coin")+"";
		Helper.Instance.SetScale("loc5",0,0,0.1f,0.5f);
		}
	}

	/// <summary>
	/// Adds 100 coins, but the label is not rewritten here; _setText does that two seconds later.
	/// The colliders are re-enabled with 2.5 as the last argument instead of the 0 passed in Start.
	/// </summary>
	public void RewardClaim() {
		Helper.Instance.PlaySound("s_click_ui", 0f);
		Helper.Instance.PlaySound("s_coin", 0.3f);
		Helper.Instance.PlayParticle ("p_coin", 0f);
		Helper.Instance.SetScale("reward_panel", 0f, 0f, 0.5f, 2f);

		PlayerPrefs.SetInt ("coin", PlayerPrefs.GetInt ("coin") + 100);

		Helper.Instance.enable_disable_collider("factory1",true,2.5f);
		Helper.Instance.enable_disable_collider("factory2",true,2.5f);
		Helper.Instance.enable_disable_collider("factory3",true,2.5f);
		Helper.Instance.enable_disable_collider("factory4",true,2.5f);
		Helper.Instance.enable_disable_collider("factory5",true,2.5f);

		StartCoroutine (_setText ());
	}
	/// <summary>
	/// WaitForSeconds counts scaled game time. The label shows the coin value read after the wait,
	/// so any change made during the wait is included.
	/// </summary>
	IEnumerator _setText(){
		yield return new WaitForSeconds(2);
		GameObject.Find("c_text").GetComponent<tk2dTextMesh>().text = PlayerPrefs.GetInt ("coin").ToString();

	}

	/// <summary>
	/// Adds 1000 coins and rewrites the label at once. Unlike RewardClaim, it plays no click sound
	/// and stops the coin particle explicitly.
	/// </summary>
	public void GetOneKCoins() {
		Helper.Instance.PlaySound("s_coin", 0.3f);
		Helper.Instance.PlayParticle ("p_coin", 0f);
		Helper.Instance.SetScale("reward_panel", 0f, 0f, 0.5f, 2f);

		PlayerPrefs.SetInt ("coin", PlayerPrefs.GetInt ("coin") + 1000);
		GameObject.Find("c_text").GetComponent<tk2dTextMesh>().text = PlayerPrefs.GetInt ("coin").ToString();
		Helper.Instance.StopParticle ("p_coin", 2f);

		Helper.Instance.enable_disable_collider("factory1",true,2.5f);
		Helper.Instance.enable_disable_collider("factory2",true,2.5f);
		Helper.Instance.enable_disable_collider("factory3",true,2.5f);
		Helper.Instance.enable_disable_collider("factory4",true,2.5f);
		Helper.Instance.enable_disable_collider("factory5",true,2.5f);
	}
}
