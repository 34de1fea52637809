/*
 * Runs a study-room decorating screen in which eight furniture categories (floor, wall, chair,
 * table, book, lamp, painting, plant) are placed in a fixed order and remembered in PlayerPrefs.
 * Start reads each category's saved flag and sprite name, restores the placed sprites, and reveals
 * the next category's sign, so placing one item opens the next link in the chain. panel_open
 * toggles a category's choice list and turns off the room colliders while the list is open; each
 * *_change method, given a list index, flies the item in, saves it and reveals the next sign. A
 * separate coin flow (LockIcon, Coin, Close, ok1) prices lock icons, deducts "revenue" and records
 * a purchase under the lock object's name, which locks reads on the next Start.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Studyroom : MonoBehaviour {
	/// <summary>
	/// One open-list flag shared by panel_open, OK and ok1; it records whether any list is open,
	/// not which one.
	/// </summary>
	bool  list_on_check;
	/// <summary>
	/// Counter for OK that cycles 1, 2, 3 to pick the praise clip; the for loops in Start declare
	/// their own local a, so they never change this field.
	/// </summary>
	int a;
	/// <summary>
	/// Each sprite array is indexed by the argument of the matching *_change method; Start's
	/// restore search over these arrays begins at index 1.
	/// </summary>
	public Sprite[] table_list;
	public Sprite[] chair_list;
	public Sprite[] floor_list;
	public Sprite[] book_list;
	public Sprite[] wall_list;
	public Sprite[] lamp_list;
	public Sprite[] painting_list;
	public Sprite[] plant_list;
	public GameObject Coin_text;

	public GameObject table_panel;
	public GameObject chair_panel;
	public GameObject floor_panel;
	public GameObject book_panel;
	public GameObject wall_panel;
	public GameObject lamp_panel;
	public GameObject painting_panel;
	public GameObject plant_panel;
	public GameObject table_sign;
	public GameObject chair_sign;
	public GameObject floor_sign;
	public GameObject book_sign;
	public GameObject wall_sign;
	public GameObject lamp_sign;
	public GameObject painting_sign;
	public GameObject plant_sign;
	/// <summary>
	/// Sign[a] is paired with the PlayerPrefs key "lockIcon_st"+a, and each sign needs at least
	/// three children because locks reads child 2.
	/// </summary>
	public GameObject[] Sign;
	public GameObject Purchaze_Pannel;
	public GameObject Coin_purchazed;
	public GameObject Not_Purched;
	public GameObject Purched_text;
	public GameObject table;
	public GameObject chair;
	public GameObject Floor;
	public GameObject Book;
	public GameObject wall;
	public GameObject Lamp;
	public GameObject painting;
	public GameObject Plant;
	public GameObject girl;
	public GameObject pop;
	public GameObject text;
	public GameObject text1; 
	/// <summary>
	/// Keys zeroed by restat: the placed flags and sprite-name keys that Start and the *_change
	/// methods read and write.
	/// </summary>
	private string[] prefnames = {"floor_icon7", "floor_change7", "wall_icon8", "wall_change8","chair_icon8","chair_change8",
		"table_icon9","table_change9","book_icon9","book_change9","lamp_icon9","lamp_change9","painting_icon9","painting_change9","plant_change9","plant_icon9"};
  void Start () {
		// Shows the saved coin balance; a missing "revenue" key reads as 0.
		Coin_text.GetComponent<tk2dTextMesh>().text=PlayerPrefs.GetInt("revenue") .ToString();
		// Marks lockIcon_st0 as bought on every start, so locks always unlocks Sign[0].
		PlayerPrefs.SetInt ("lockIcon_st0",1);
		// With no floor saved, this is the first-run path: the floor sign's button and the floor
		// collider go off, girl tweens into view over 0.2 s, and pop and text1 appear; ok later
		// turns the sign and collider back on and hides girl and text1.
		if(PlayerPrefs.GetInt("floor_icon7")!=1){
			floor_sign.GetComponent<tk2dButton>().enabled=false;
			Floor.GetComponent<BoxCollider>().enabled=false;
			girl.transform.DOLocalMove( new Vector2(-2.29f,-1.23f),0.2f);
			pop.SetActive(true);
			text1.SetActive(true);

		}
		// Every block below follows one pattern: if the category's flag is 1, hide its own sign,
		// show the next sign (floor, wall, chair, table, book, lamp, painting, plant), enable its
		// collider and restore the saved sprite. The blocks don't depend on one another, so a
		// later category with its flag set is restored even if an earlier one is not.
		if(PlayerPrefs.GetInt("floor_icon7")==1){
			Helper.Instance.enable_disable_objects (floor_sign,false,0);
			Helper.Instance.enable_disable_objects (wall_sign,true,0);
			Floor.GetComponent<BoxCollider>().enabled=true;

			if(PlayerPrefs.GetString("floor_change7")!=null){
				// Compares the stored name with list entries from index 1 upward without breaking,
				// so if two entries share the name the later one wins; if none match, the object
				// keeps the sprite and active state it has in the scene.
				for (int a = 1; a < floor_list.Length; a++) {
					
					if (PlayerPrefs.GetString("floor_change7") == floor_list[a].name)
					{
						Floor.GetComponent<SpriteRenderer>().sprite= floor_list[a];
						Floor.SetActive(true);
						Debug.Log (Floor.GetComponent<SpriteRenderer>().sprite.name);
					} 
				}

			}
		}
		if(PlayerPrefs.GetInt("wall_icon8")==1){
			Helper.Instance.enable_disable_objects (wall_sign,false,0);
			Helper.Instance.enable_disable_objects (chair_sign,true,0);
			wall.GetComponent<BoxCollider>().enabled=true;

			if(PlayerPrefs.GetString("wall_change8")!=null){
				for (int a = 1; a < wall_list.Length; a++) {

					if (PlayerPrefs.GetString("wall_change8") == wall_list[a].name)
					{
						wall.GetComponent<SpriteRenderer>().sprite= wall_list[a];
						wall.SetActive(true);
						Debug.Log (wall.GetComponent<SpriteRenderer>().sprite.name);
					} 
				}

			}
		}

		if(PlayerPrefs.GetInt("chair_icon8")==1){
			Helper.Instance.enable_disable_objects (chair_sign,false,0);
			Helper.Instance.enable_disable_objects (table_sign,true,0);
			chair.GetComponent<BoxCollider>().enabled=true;

			if(PlayerPrefs.GetString("chair_change8")!=null){
				for (int a = 1; a < chair_list.Length; a++) {

					if (PlayerPrefs.GetString("chair_change8") == chair_list[a].name)
					{
						chair.GetComponent<SpriteRenderer>().sprite= chair_list[a];
						chair.SetActive(true);
						Debug.Log (chair.GetComponent<SpriteRenderer>().sprite.name);
					} 
				}

			}
		}
	
	
		if(PlayerPrefs.GetInt("table_icon9")==1){
			Helper.Instance.enable_disable_objects (table_sign,false,0);
			Helper.Instance.enable_disable_objects (book_sign,true,0);
			table.GetComponent<BoxCollider>().enabled=true;

			if(PlayerPrefs.GetString("table_change9")!=null){
				for (int a = 1; a < table_list.Length; a++) {

					if (PlayerPrefs.GetString("table_change9") == table_list[a].name)
					{
						table.GetComponent<SpriteRenderer>().sprite= table_list[a];
						table.SetActive(true);
						Debug.Log (table.GetComponent<SpriteRenderer>().sprite.name);
					} 
				}

			}
		}
		if(PlayerPrefs.GetInt("book_icon9")==1){
			Helper.Instance.enable_disable_objects (book_sign,false,0);
			Helper.Instance.enable_disable_objects (lamp_sign,true,0);
			Book.GetComponent<BoxCollider>().enabled=true;

			if(PlayerPrefs.GetString("book_change9")!=null){
				for (int a = 1; a < book_list.Length; a++) {

					if (PlayerPrefs.GetString("book_change9") == book_list[a].name)
					{
						Book.GetComponent<SpriteRenderer>().sprite= book_list[a];
						Book.SetActive(true);
						Debug.Log (Book.GetComponent<SpriteRenderer>().sprite.name);
					} 
				}

			}
		}
		if(PlayerPrefs.GetInt("lamp_icon9")==1){
			Helper.Instance.enable_disable_objects (lamp_sign,false,0);
			Helper.Instance.enable_disable_objects (painting_sign,true,0);
			Lamp.GetComponent<BoxCollider>().enabled=true;

			if(PlayerPrefs.GetString("lamp_change9")!=null){
				for (int a = 1; a < lamp_list.Length; a++) {

					if (PlayerPrefs.GetString("lamp_change9") == lamp_list[a].name)
					{
						Lamp.GetComponent<SpriteRenderer>().sprite= lamp_list[a];
						Lamp.SetActive(true);
						Debug.Log (Lamp.GetComponent<SpriteRenderer>().sprite.name);
					} 
				}

			}
		}
		if(PlayerPrefs.GetInt("painting_icon9")==1){
			Helper.Instance.enable_disable_objects (painting_sign,false,0);
			Helper.Instance.enable_disable_objects (plant_sign,true,0);
			painting.GetComponent<BoxCollider>().enabled=true;

			if(PlayerPrefs.GetString("painting_change9")!=null){
				for (int a = 1; a < painting_list.Length; a++) {

					if (PlayerPrefs.GetString("painting_change9") == painting_list[a].name)
					{
						painting.GetComponent<SpriteRenderer>().sprite= painting_list[a];
						painting.SetActive(true);
						Debug.Log (painting.GetComponent<SpriteRenderer>().sprite.name);
					} 
				}

			}
		}
		if(PlayerPrefs.GetInt("plant_icon9")==1){
			Helper.Instance.enable_disable_objects (plant_sign,false,0);
			Plant.GetComponent<BoxCollider>().enabled=true;

			if(PlayerPrefs.GetString("plant_change9")!=null){
				for (int a = 1; a < plant_list.Length; a++) {

					if (PlayerPrefs.GetString("plant_change9") == plant_list[a].name)
					{
						Plant.GetComponent<SpriteRenderer>().sprite= plant_list[a];
						Plant.SetActive(true);
						Debug.Log (Plant.GetComponent<SpriteRenderer>().sprite.name);
					} 
				}

			}
		}
		// Started by name after all restores; its 0.2 s wait runs the lock pass after this setup.
		StartCoroutine ("locks") ;
	}
	/// <summary>
	/// For each sign whose lockIcon_st key is 1, hides child 2 by disabling its button, renderer
	/// and collider, and enables the button on the sign itself, since GetChild(2).parent is
	/// Sign[a]. Example: after lockIcon_st3 is bought, Sign[3] shows no lock on the next load.
	/// </summary>
	IEnumerator locks(){
		yield return new WaitForSeconds (0.2f);
		for (int a = 0; a < Sign.Length; a++) {
			if (PlayerPrefs.GetInt ("lockIcon_st" + a) == 1) {
				Sign [a].transform.GetChild (2).GetComponent<tk2dButton> ().enabled = false;
				Sign [a].transform.GetChild (2).GetComponent<SpriteRenderer> ().enabled = false;
				Sign [a].transform.GetChild (2).GetComponent<BoxCollider> ().enabled = false;
				Sign [a].transform.GetChild (2).parent.GetComponent<tk2dButton> ().enabled = true;
			}
		}
		}
	/// <summary>
	/// Ends the first-run floor hint that Start sets up, after a 0.2 s wait.
	/// </summary>
	IEnumerator ok () {
		yield return new WaitForSeconds(0.2f);
		floor_sign.GetComponent<tk2dButton>().enabled=true;
		Floor.GetComponent<BoxCollider>().enabled=true;
		girl.SetActive(false);
		text1.SetActive(false);

	}
	void Update(){
		// Unity also reports the Android back button as Escape, so either one returns to the
		// "selection" scene.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("selection");
		}

	}
	/// <summary>
	/// Plays the praise clips in rotation: a becomes 1 for "amazing (1)", 2 for "cool (1)", 3 for
	/// "perfect_02 (1)" and is then reset to 0, so the fourth call plays the first clip again.
	/// After 0.5 s it re-enables every item collider that close_all_col turned off, and after
	/// another 0.2 s it clears list_on_check and closes all lists.
	/// </summary>
	IEnumerator OK () {
		a=a+1;
		if (a==1){
			GameObject.Find("amazing (1)").GetComponent<AudioSource>().Play();
		}
		if (a==2){
			GameObject.Find("cool (1)").GetComponent<AudioSource>().Play();
		}
		if (a==3){
			GameObject.Find("perfect_02 (1)").GetComponent<AudioSource>().Play();
			a=0;
		}
		
		yield return new WaitForSeconds(0.5f);
		Floor.GetComponent<BoxCollider>().enabled=true;
		wall.GetComponent<BoxCollider>().enabled=true;
		chair.GetComponent<BoxCollider>().enabled=true;
		table.GetComponent<BoxCollider>().enabled=true;
		Book.GetComponent<BoxCollider>().enabled=true;
		Plant.GetComponent<BoxCollider>().enabled=true;
		Lamp.GetComponent<BoxCollider>().enabled=true;
		painting.GetComponent<BoxCollider>().enabled=true;
		yield return new WaitForSeconds(0.2f);
		list_on_check=false;
		close_all_panel();
	}
	/// <summary>
	/// Toggles the list for category x: 1 floor, 2 wall, 3 chair, 4 table, 5 book, 6 lamp, 7
	/// painting, 8 plant, and 9 also opens painting. Because list_on_check is a single flag for all
	/// lists, any x pressed while a list is open closes everything instead of switching lists.
	/// Values outside 1 to 9 do nothing.
	/// </summary>
	public void panel_open (int x){
		if (x==1){
			
			if(list_on_check==false)
			{
				// Opening hides the other lists first and disables all item colliders, so taps
				// can't reach the room items behind the list until OK or ok1 restores them.
				close_all_panel();
				close_all_col();
				floor_panel.SetActive(true);
				list_on_check=true;
			}
			else{
				close_all_panel();
				floor_panel.SetActive(false);
				list_on_check=false;
			}
		}
		else if (x==2){

			if(list_on_check==false)
			{
				close_all_panel();
				close_all_col();
				wall_panel.SetActive(true);
				list_on_check=true;
			}
			else{
				close_all_panel();
				wall_panel.SetActive(false);
				list_on_check=false;
			}
		}
		else if (x==3){
		
			if(list_on_check==false)
			{
				close_all_panel();
				close_all_col();
				chair_panel.SetActive(true);
				list_on_check=true;
			}
			else{
				close_all_panel();
				chair_panel.SetActive(false);
				list_on_check=false;
			}
		}
		else if (x==4){

			if(list_on_check==false)
			{
				close_all_panel();
				close_all_col();
				table_panel.SetActive(true);
				list_on_check=true;
			}
			else{
				close_all_panel();
				table_panel.SetActive(false);
				list_on_check=false;
			}
		}
		else if (x==5){
		
			if(list_on_check==false)
			{
				close_all_panel();
				close_all_col();
				book_panel.SetActive(true);
				list_on_check=true;
			}
			else{
				close_all_panel();
				book_panel.SetActive(false);
				list_on_check=false;
			}
		}
		else if (x==6){

			if(list_on_check==false)
			{
				close_all_panel();
				close_all_col();
				lamp_panel.SetActive(true);
				list_on_check=true;
			}
			else{
				close_all_panel();
				lamp_panel.SetActive(false);
				list_on_check=false;
			}
		}
		else if (x==7){	
			if(list_on_check==false)
			{
				close_all_panel();
				close_all_col();
				painting_panel.SetActive(true);
				list_on_check=true;
			}
			else{
                close_all_panel();
				painting_panel.SetActive(false);
				list_on_check=false;
			}
		}
		else if (x==8){
				
			if(list_on_check==false)
			{
				close_all_panel();
				close_all_col();
				plant_panel.SetActive(true);
				list_on_check=true;
			}
			else{
				close_all_panel();
				plant_panel.SetActive(false);
				list_on_check=false;
			}
		}
		else if (x==9){
			
			if(list_on_check==false)
			{
				close_all_panel();
				close_all_col();
				painting_panel.SetActive(true);
				list_on_check=true;
			}
			else{
				close_all_panel();
				list_on_check=false;
			}
		}
	}
	/// <summary>
	/// Turns off all eight item colliders; OK and ok1 contain the matching re-enable sequences.
	/// </summary>
	void close_all_col()
	{
		Floor.GetComponent<BoxCollider>().enabled=false;
		wall.GetComponent<BoxCollider>().enabled=false;
		chair.GetComponent<BoxCollider>().enabled=false;
		table.GetComponent<BoxCollider>().enabled=false;
		Book.GetComponent<BoxCollider>().enabled=false;
		Lamp.GetComponent<BoxCollider>().enabled=false;
		painting.GetComponent<BoxCollider>().enabled=false;
		Plant.GetComponent<BoxCollider>().enabled=false;
	}
	/// <summary>
	/// Hides all eight lists but leaves list_on_check alone, so each caller resets the flag itself.
	/// </summary>
	void close_all_panel(){
		floor_panel.SetActive(false);
		wall_panel.SetActive(false);
		chair_panel.SetActive(false);
		table_panel.SetActive(false);
		book_panel.SetActive(false);
		lamp_panel.SetActive(false);
		painting_panel.SetActive(false);
		plant_panel.SetActive(false);
	}
	/// <summary>
	/// Random.Range(1, 4) with int arguments returns 1, 2 or 3 because the upper bound is excluded,
	/// which picks a start point to the left, above or to the right. The floor snaps there and
	/// tweens to its resting spot over 0.5 s, gets sprite i, saves its flag and sprite name, plays
	/// a sparkle, and may reveal the wall sign. i must be a valid index into floor_list.
	/// </summary>
	public void Floor_change(int i){
		int rand = Random.Range (1, 4);
		Floor.SetActive(true);
		floor_sign.SetActive(false);
		if(rand == 1){
			Floor.transform.localPosition=new Vector2(-10,0);
		}
		if(rand == 2){
			Floor.transform.localPosition=new Vector2(-0.2887959f,2);
		}
		if(rand == 3){
			Floor.transform.localPosition=new Vector2(10,0);
		}
		Floor.transform.DOLocalMove (new Vector2 (-0.3f, -2.51f), 0.5f);
		Floor.GetComponent<SpriteRenderer>().sprite= floor_list[i];
		PlayerPrefs.SetInt ("floor_icon7",1);
		// The name is read back from the renderer after assignment, so it equals
		// floor_list[i].name; Start finds the sprite again by this name.
		PlayerPrefs.SetString ("floor_change7",Floor.GetComponent<SpriteRenderer> ().sprite.name);
		Debug.Log (Floor.GetComponent<SpriteRenderer>().sprite.name);
		GameObject.Find("floor_sparkle").GetComponent<ParticleSystem>().Play();
		// The next sign is shown only while the wall has no sprite, so choosing a new floor after
		// the wall is placed doesn't bring the wall sign back.
		if (wall.GetComponent<SpriteRenderer>().sprite == null) {
			Helper.Instance.enable_disable_objects (wall_sign, true, 1.5f);
		} 
		}
	/// <summary>
	/// Same sequence as Floor_change, applied to the wall, with the chair sign shown next if the
	/// chair is still empty.
	/// </summary>
	public void Wall_change(int i){
		int rand = Random.Range (1, 4);
		wall.SetActive(true);
		wall_sign.SetActive(false);
		if(rand == 1){
			wall.transform.localPosition=new Vector2(-10,0);
		}
		if(rand == 2){
			wall.transform.localPosition=new Vector2(-0.2887959f,2);
		}
		if(rand == 3){
			wall.transform.localPosition=new Vector2(10,0);
		}
		wall.transform.DOLocalMove (new Vector2 (-0.3f, 0.36f), 0.5f);
		wall.GetComponent<SpriteRenderer>().sprite= wall_list[i];
		PlayerPrefs.SetInt ("wall_icon8",1);
		PlayerPrefs.SetString ("wall_change8",wall.GetComponent<SpriteRenderer> ().sprite.name);
		Debug.Log (wall.GetComponent<SpriteRenderer>().sprite.name);
		GameObject.Find("wall_sparkle").GetComponent<ParticleSystem>().Play();
		if (chair.GetComponent<SpriteRenderer>().sprite == null) {
			Helper.Instance.enable_disable_objects (chair_sign, true, 1.5f);

	
		} 

		}
	/// <summary>
	/// Same sequence for the chair; it reveals the table sign while the table has no sprite.
	/// </summary>
	public void Chair_change(int i){
		int rand = Random.Range (1, 4);
		chair.SetActive(true);
		chair_sign.SetActive(false);
		if(rand == 1){
			chair.transform.localPosition=new Vector2(-10,0);
		}
		if(rand == 2){
			chair.transform.localPosition=new Vector2(-0.2887959f,2);
		}
		if(rand == 3){
			chair.transform.localPosition=new Vector2(10,0);
		}
		chair.transform.DOLocalMove (new Vector2 (-1.44f, -1.86f), 0.5f);
		chair.GetComponent<SpriteRenderer>().sprite= chair_list[i];
		PlayerPrefs.SetInt ("chair_icon8",1);
		PlayerPrefs.SetString ("chair_change8",chair.GetComponent<SpriteRenderer> ().sprite.name);
		Debug.Log (chair.GetComponent<SpriteRenderer>().sprite.name);
		GameObject.Find("sofa_sparkle").GetComponent<ParticleSystem>().Play();
		if (table.GetComponent<SpriteRenderer>().sprite == null) {
			Helper.Instance.enable_disable_objects (table_sign, true, 1.5f);

		
		} 
		}
	/// <summary>
	/// Same sequence for the table; it reveals the book sign while the book has no sprite.
	/// </summary>
	public void Table_change(int i){
		int rand = Random.Range (1, 4);
		table.SetActive(true);
		table_sign.SetActive(false);
		if(rand == 1){
			table.transform.localPosition=new Vector2(-10,0);
		}
		if(rand == 2){
			table.transform.localPosition=new Vector2(-0.2887959f,2);
		}
		if(rand == 3){
			table.transform.localPosition=new Vector2(10,0);
		}
		table.transform.DOLocalMove (new Vector2 (-1.59f, -1.05f), 0.5f);
		table.GetComponent<SpriteRenderer>().sprite= table_list[i];
		PlayerPrefs.SetInt ("table_icon9",1);
		PlayerPrefs.SetString ("table_change9",table.GetComponent<SpriteRenderer> ().sprite.name);
		Debug.Log (table.GetComponent<SpriteRenderer>().sprite.name);
		GameObject.Find("table_sparkle").GetComponent<ParticleSystem>().Play();
		if (Book.GetComponent<SpriteRenderer>().sprite == null) {
			Helper.Instance.enable_disable_objects (book_sign, true, 1.5f);
		} 
	}
	/// <summary>
	/// Same sequence for the book, but its three start points sit low (y near -4.6 to -4.8) before
	/// it tweens up to 2.04, 0.41; it reveals the lamp sign next.
	/// </summary>
	public void Book_change(int i){
		int rand = Random.Range (1, 4);
		Book.SetActive(true);
		book_sign.SetActive(false);
		if(rand == 1){
			Book.transform.localPosition=new Vector2(-10.17f,-4.81f);
		}
		if(rand == 2){
			Book.transform.localPosition=new Vector2(-0.2887959f,-4.61f);
		}
		if(rand == 3){
			Book.transform.localPosition=new Vector2(10,-4.81f);
		}
		Book.transform.DOLocalMove (new Vector2 (2.04f, 0.41f), 0.5f);
		Book.GetComponent<SpriteRenderer>().sprite= book_list[i];
		PlayerPrefs.SetInt ("book_icon9",1);
		PlayerPrefs.SetString ("book_change9",Book.GetComponent<SpriteRenderer> ().sprite.name);
		Debug.Log (Book.GetComponent<SpriteRenderer>().sprite.name);
		GameObject.Find("tv_sparkle").GetComponent<ParticleSystem>().Play();
		if (Lamp.GetComponent<SpriteRenderer>().sprite == null) {
			Helper.Instance.enable_disable_objects (lamp_sign, true, 1.5f);
		}
		}
	/// <summary>
	/// Same sequence for the lamp; it reveals the painting sign while the painting has no sprite.
	/// </summary>
	public void Lamp_change(int i){
		int rand = Random.Range (1, 4);
		Lamp.SetActive(true);
		lamp_sign.SetActive(false);
		if(rand == 1){
			Lamp.transform.localPosition=new Vector2(1.68f,-1.74f);
		}
		if(rand == 2){
			Lamp.transform.localPosition=new Vector2(0,-4.61f);
		}
		if(rand == 3){
			Lamp.transform.localPosition=new Vector2(10,-4.81f);
		}
		Lamp.transform.DOLocalMove (new Vector2 (-4.24f, -1.03f), 0.5f);
		Lamp.GetComponent<SpriteRenderer>().sprite= lamp_list[i];
		PlayerPrefs.SetInt ("lamp_icon9",1);
		PlayerPrefs.SetString ("lamp_change9",Lamp.GetComponent<SpriteRenderer> ().sprite.name);
		Debug.Log (Lamp.GetComponent<SpriteRenderer>().sprite.name);
		GameObject.Find("vase_sparkle").GetComponent<ParticleSystem>().Play();
		if (painting.GetComponent<SpriteRenderer>().sprite == null) {
			Helper.Instance.enable_disable_objects (painting_sign, true, 1.5f);
		}
	}
	/// <summary>
	/// Same sequence for the painting; it reveals the plant sign while the plant has no sprite.
	/// </summary>
	public void painting_change(int i){
		int rand = Random.Range (1, 4);
		painting.SetActive(true);
		painting_sign.SetActive(false);
		if(rand == 1){
			painting.transform.localPosition=new Vector2(-10,4.09f);
		}
		if(rand == 2){
			painting.transform.localPosition=new Vector2(-0.2887959f,-4.61f);
		}
		if(rand == 3){
			painting.transform.localPosition=new Vector2(10,4.09f);
		}
		painting.transform.DOLocalMove (new Vector2 (-3.38f,1.2f), 0.5f);
		painting.GetComponent<SpriteRenderer>().sprite= painting_list[i];
		PlayerPrefs.SetInt ("painting_icon9",1);
		PlayerPrefs.SetString ("painting_change9",painting.GetComponent<SpriteRenderer> ().sprite.name);
		Debug.Log (painting.GetComponent<SpriteRenderer>().sprite.name);
		GameObject.Find("painting_sparkle").GetComponent<ParticleSystem>().Play();
		if(Plant.GetComponent<SpriteRenderer>().sprite==null){
			Helper.Instance.enable_disable_objects (plant_sign, true, 1.5f);
		} 
		}
	/// <summary>
	/// Same sequence for the plant; as the last category it reveals no further sign.
	/// </summary>
	public void Plant_change(int i){
		int rand = Random.Range (1, 4);
		Plant.SetActive(true);
		plant_sign.SetActive(false);
		if(rand == 1){
			Plant.transform.localPosition=new Vector2(-10,4.09f);
		}
		if(rand == 2){
			Plant.transform.localPosition=new Vector2(-0.2887959f,-4.61f);
		}
		if(rand == 3){
			Plant.transform.localPosition=new Vector2(10,4.09f);
		}
		Plant.transform.DOLocalMove (new Vector2 (1.34f,-1.57f), 0.5f);
		Plant.GetComponent<SpriteRenderer>().sprite= plant_list[i];
		PlayerPrefs.SetInt ("plant_icon9",1);
		PlayerPrefs.SetString ("plant_change9",Plant.GetComponent<SpriteRenderer> ().sprite.name);
		Debug.Log (Plant.GetComponent<SpriteRenderer>().sprite.name);
		GameObject.Find("plant_sparkle").GetComponent<ParticleSystem>().Play();
		}
		
	/// <summary>
	/// Writes 0 with SetInt to each key in prefnames and logs the results; once floor_icon7 reads
	/// 0, the next Start takes the first-run floor path again.
	/// </summary>
	void restat () {
		for (int i = 0; i <prefnames.Length; i++) {
			
			PlayerPrefs.SetInt (prefnames [i], 0);
			Debug.Log (PlayerPrefs.GetInt (prefnames [i]));

			Debug.Log (PlayerPrefs.GetString (prefnames [i] + "player pref name"));
		}

	}
	/// <summary>
	/// Backs out of a purchase: after 0.3 s it hides the panel and turns the lock's button and
	/// collider back on, undoing what LockIcon turned off.
	/// </summary>
	IEnumerator Close () {
		yield return new WaitForSeconds (0.3f);
		Purchaze_Pannel.SetActive (false);
		// GameObject.Find only returns active objects, so the lock named by GetName._currentObj
		// must still be active here.
		GameObject.Find(GetName._currentObj).GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find (GetName._currentObj).GetComponent<BoxCollider> ().enabled = true;
	}
	/// <summary>
	/// Compares saved revenue with the price that LockIcon wrote into Coin_purchazed. Example: with
	/// revenue 1500 and price 1000, revenue becomes 500, the display updates, the lock's key is set
	/// to 1, the sign's own button is enabled and the lock is hidden. With revenue 150 and price
	/// 200, the panel closes and Not_Purched shows. Only one branch runs, because the first leaves
	/// revenue unchanged. int.Parse throws if the text is not an integer.
	/// </summary>
	IEnumerator Coin () {
		if (PlayerPrefs.GetInt ("revenue") < int.Parse(Coin_purchazed.GetComponent<tk2dTextMesh>().text)) {
			yield return new WaitForSeconds (0.3f);
			Purchaze_Pannel.SetActive (false);
			Not_Purched.SetActive(true);
		}
		if (PlayerPrefs.GetInt ("revenue") >= int.Parse(Coin_purchazed.GetComponent<tk2dTextMesh>().text)) {
			PlayerPrefs.SetInt ("revenue",PlayerPrefs.GetInt ("revenue")-int.Parse(Coin_purchazed.GetComponent<tk2dTextMesh>().text));
			Coin_text.GetComponent<tk2dTextMesh>().text=PlayerPrefs.GetInt("revenue") .ToString();
			// The purchase is stored under the lock object's name, so locks sees it on the next
			// load when that name has the form "lockIcon_st"+a.
			PlayerPrefs.SetInt (GetName._currentObj, 1);
			GameObject.Find (GetName._currentObj).transform.parent.GetComponent<tk2dButton> ().enabled = true;
			// Deactivated after its last Find here; later GameObject.Find calls for this name
			// return null because Find skips inactive objects.
			GameObject.Find (GetName._currentObj).SetActive (false);
			yield return new WaitForSeconds (0.3f);
			Purchaze_Pannel.SetActive (false);
			GameObject.Find ("done").GetComponent<AudioSource> ().Play ();

		}
		yield return new WaitForSeconds (0.3f);
	}
	/// <summary>
	/// Only waits 0.3 s.
	/// </summary>
	IEnumerator Video () {
		yield return new WaitForSeconds (0.3f);
	}
	/// <summary>
	/// Stores "Kitchen" in GameManager.Instance.Scene_mini, waits 0.3 s, loads the "main" scene and
	/// mutes the object named "bg_sound".
	/// </summary>
	IEnumerator Miniegame () {
		GameManager.Instance.Scene_mini = "Kitchen";
		yield return new WaitForSeconds (0.3f);

		Application.LoadLevel ("main");
		GameObject.Find ("bg_sound").GetComponent<AudioSource> ().mute = true;
	}
	/// <summary>
	/// Closes all lists and item colliders, then prices the tapped lock: lockIcon_st1 costs 200 and
	/// lockIcon_st2 to lockIcon_st8 cost 1000. Any other name gets no price and no panel. After 0.3
	/// s the purchase panel shows and the lock's button and collider are turned off so it can't be
	/// tapped again. Close or ok1 turn them back on; a successful Coin hides the lock instead.
	/// </summary>
	IEnumerator LockIcon () {
		close_all_panel ();
		close_all_col ();
		if (GetName._currentObj == "lockIcon_st1") {
			Coin_purchazed.GetComponent<tk2dTextMesh> ().text = "200";
			yield return new WaitForSeconds (0.3f);
			Purchaze_Pannel.SetActive (true); 
			GameObject.Find (GetName._currentObj).GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find (GetName._currentObj).GetComponent<BoxCollider> ().enabled = false;
		}
		if (GetName._currentObj == "lockIcon_st2") {
			Coin_purchazed.GetComponent<tk2dTextMesh> ().text = "1000";
			yield return new WaitForSeconds (0.3f);
			Purchaze_Pannel.SetActive (true); 
			GameObject.Find (GetName._currentObj).GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find (GetName._currentObj).GetComponent<BoxCollider> ().enabled = false;
		}
		if (GetName._currentObj == "lockIcon_st3") {
			Coin_purchazed.GetComponent<tk2dTextMesh> ().text = "1000";
			yield return new WaitForSeconds (0.3f);
			Purchaze_Pannel.SetActive (true); 
			GameObject.Find (GetName._currentObj).GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find (GetName._currentObj).GetComponent<BoxCollider> ().enabled = false;
		}
		if (GetName._currentObj == "lockIcon_st4") {
			Coin_purchazed.GetComponent<tk2dTextMesh> ().text = "1000";
			yield return new WaitForSeconds (0.3f);
			Purchaze_Pannel.SetActive (true); 
			GameObject.Find (GetName._currentObj).GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find (GetName._currentObj).GetComponent<BoxCollider> ().enabled = false;
		}
		if (GetName._currentObj == "lockIcon_st5") {
			Coin_purchazed.GetComponent<tk2dTextMesh> ().text = "1000";
			yield return new WaitForSeconds (0.3f);
			Purchaze_Pannel.SetActive (true); 
			GameObject.Find (GetName._currentObj).GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find (GetName._currentObj).GetComponent<BoxCollider> ().enabled = false;
		}
		if (GetName._currentObj == "lockIcon_st6") {
			Coin_purchazed.GetComponent<tk2dTextMesh> ().text = "1000";
			yield return new WaitForSeconds (0.3f);
			Purchaze_Pannel.SetActive (true); 
			GameObject.Find (GetName._currentObj).GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find (GetName._currentObj).GetComponent<BoxCollider> ().enabled = false;
		}
		if (GetName._currentObj == "lockIcon_st7") {
			Coin_purchazed.GetComponent<tk2dTextMesh> ().text = "1000";
			yield return new WaitForSeconds (0.3f);
			Purchaze_Pannel.SetActive (true); 
			GameObject.Find (GetName._currentObj).GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find (GetName._currentObj).GetComponent<BoxCollider> ().enabled = false;
		}
		if (GetName._currentObj == "lockIcon_st8") {
			Coin_purchazed.GetComponent<tk2dTextMesh> ().text = "1000";
			yield return new WaitForSeconds (0.3f);
			Purchaze_Pannel.SetActive (true); 
			GameObject.Find (GetName._currentObj).GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find (GetName._currentObj).GetComponent<BoxCollider> ().enabled = false;
		}

	}
	/// <summary>
	/// Hides Not_Purched after 0.2 s, then repeats OK's timed collider restore and list reset
	/// without a praise clip. Finally it re-enables the lock's button and collider that LockIcon
	/// turned off.
	/// </summary>
	IEnumerator ok1(){
		yield return new WaitForSeconds (0.2f);
		Not_Purched.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		Floor.GetComponent<BoxCollider>().enabled=true;
		wall.GetComponent<BoxCollider>().enabled=true;
		chair.GetComponent<BoxCollider>().enabled=true;
		table.GetComponent<BoxCollider>().enabled=true;
		Book.GetComponent<BoxCollider>().enabled=true;
		Plant.GetComponent<BoxCollider>().enabled=true;
		Lamp.GetComponent<BoxCollider>().enabled=true;
		painting.GetComponent<BoxCollider>().enabled=true;
		yield return new WaitForSeconds (0.2f);
		list_on_check=false;
		close_all_panel ();
		GameObject.Find (GetName._currentObj).GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find (GetName._currentObj).GetComponent<BoxCollider> ().enabled = true;
	}
}
