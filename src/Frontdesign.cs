/*
 * Runs a scene where the player picks sprites for parts of a front view (wall, door, door top,
 * plant, fence, roof and windows) from pop-up panels, and buys locked options with coins stored in
 * PlayerPrefs. Start restores saved picks and reveals the sign buttons in a fixed chain: wall,
 * door, plant, fence, roof, window. Each *_list method applies a pick, tweens the part in, saves
 * the pick and reveals the next sign. panel_open and Ok share the list_on_check flag so that only
 * one panel is open at a time, with part colliders off while it is. LockIcon writes the price text
 * that Coin later parses, and GetName._currentObj names the lock icon that the purchase coroutines
 * act on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;






public class Frontdesign : MonoBehaviour {


	
	//----------- to open and close panel

	private bool list_on_check;

	/// <summary>
	/// Sprite choices for each part; the selection methods index these directly, and Start matches
	/// saved sprite names against them.
	/// </summary>
	public Sprite[] window_list;
	public Sprite[] DoorTop_list;
	public Sprite[] Plant_list;
	public Sprite[] roof_list;
	public Sprite[] door_list;
	public Sprite[] wall_list;
	public Sprite[] fance_list;

	/// <summary>
	/// Selection panels. close_all_panel hides all of these except light_panel.
	/// </summary>
	public GameObject window_panel;
	public GameObject DoorTop_panel;
	public GameObject Plant_panel;
	public GameObject roof_panel;
	public GameObject door_panel;
	public GameObject wall_panel;
	public GameObject light_panel;
	public GameObject fance_panel;
	
	/// <summary>
	/// Sign buttons that reveal the next part to decorate; Start and the selection methods enable
	/// them in chain order through Helper.
	/// </summary>
	public GameObject Wall_sign;
	public GameObject Door_sign;
	public GameObject Doortop_sign;
	public GameObject Plant_sign;
	public GameObject Fance_sign;
	public GameObject Roof_sign;
	public GameObject Window_sign;
	/// <summary>
	/// Sprite-bearing parts whose BoxColliders close_all_colider turns off while a panel is open
	/// and Ok or ok1 turn back on.
	/// </summary>
	public GameObject Wall;
	public GameObject Door;
	public GameObject Window;
	public GameObject DoorTop;
	public GameObject Fance;
	public GameObject Roof;
	public GameObject Plant;
	/// <summary>
	/// Second fence piece; it always gets the same sprite and entry side as Fance.
	/// </summary>
	public GameObject Fance1;
	
	
	/// <summary>
	/// Extra windows that mirror Window's sprite. Only Window has a collider toggled and a name
	/// saved.
	/// </summary>
	public GameObject Window1;
	public GameObject Window2;
	public GameObject Window3;

	public GameObject girl;
	public GameObject pop;
	public GameObject text;
	public GameObject text1;


	/// <summary>
	/// Counter for Ok's cycle of praise sounds. It runs 1, 2, 3 and is then reset to 0.
	/// </summary>
	private int a;

	public GameObject Coin_text;
	/// <summary>
	/// Indexed in step with the "lockIcon_fr"+i keys: element i is unlocked by locks when that key
	/// holds 1, and its child at index 2 is the lock overlay.
	/// </summary>
	public GameObject[] Sign;
	/// <summary>
	/// Coin_purchazed holds the current price as text. LockIcon writes it, and Coin parses it with
	/// int.Parse.
	/// </summary>
	public GameObject Purchaze_Pannel;
	public GameObject Coin_purchazed;
	public GameObject Not_Purched;
	public GameObject Purched_text;

	/// <summary>
	/// Keys that restat resets, in pairs per part: an "icon" flag and a "change" entry holding the
	/// chosen sprite name, both read by Start.
	/// </summary>
	string[] prefnames={"wall_icon2","wall_change2","door_icon","door_change","plant_icon","plant_change","fance_icon","fance_change","roof_icon","roof_change","window_icon2","window_change2"};


	// Use this for initialization
	void Start ()
	{





		// Marks the first lock slot as owned on every start, so locks always unlocks Sign[0].
		PlayerPrefs.SetInt("lockIcon_fr0",1);
		// GetInt returns 0 for a missing key, so on a first run the balance becomes 1000000. Any
		// balance below 1000 is also raised to that value.
		if(PlayerPrefs.GetInt("revenue")<1000)
		{
			PlayerPrefs.SetInt("revenue",1000000);
		}

		Coin_text.GetComponent<tk2dTextMesh>().text=PlayerPrefs.GetInt("revenue").ToString();

		// Unmutes the background music that Miniegame mutes before it loads another scene.
		GameObject.Find("bg_sound").GetComponent<AudioSource>().mute=false;

		//wall

		if(PlayerPrefs.GetInt("wall_icon2")!=1)
		{
			Wall_sign.GetComponent<tk2dButton>().enabled = false;

			Wall.GetComponent<BoxCollider>().enabled = false;
			girl.transform.DOLocalMove(new Vector2(-2.29f,-1.23f),0.2f);
			pop.SetActive(true);
			text.SetActive(true);
			text1.SetActive(true);
			

		}


		// Each restore block below follows the same pattern: hide this part's sign, show the next
		// one in the chain, re-enable the collider and apply the saved sprite. Matching starts at
		// index 1, so a saved name that matches only element 0 restores nothing.
		if(PlayerPrefs.GetInt("wall_icon2") == 1)
		{
			Helper.Instance.enable_disable_objects(Wall_sign,false,0);
			Helper.Instance.enable_disable_objects(Door_sign,true,0);

			Wall.GetComponent<BoxCollider>().enabled = true;
		
			if (PlayerPrefs.GetString("wall_change2")!=null)
			{
				for(int i=1;i<wall_list.Length;i++)
				{
					if(PlayerPrefs.GetString("wall_change2")== wall_list[i].name)  
					{
						Wall.GetComponent<SpriteRenderer>().sprite=wall_list[i];
						Wall.SetActive(true);
						
						Debug.Log(Wall.GetComponent<SpriteRenderer>().sprite.name);
					}
				}
			}
		}






		if(PlayerPrefs.GetInt("door_icon") == 1)
		{

			Helper.Instance.enable_disable_objects(Door_sign,false,0);
			Helper.Instance.enable_disable_objects(Plant_sign,true,0);


			Door.GetComponent<BoxCollider>().enabled = true;
			
			if (PlayerPrefs.GetString("door_change")!=null)
			{
				for(int i=1;i<door_list.Length;i++)
				{
					if(PlayerPrefs.GetString("door_change")== door_list[i].name)  
					{
						Door.GetComponent<SpriteRenderer>().sprite=door_list[i];
						Door.SetActive(true);
						
						Debug.Log(Door.GetComponent<SpriteRenderer>().sprite.name);
					}
				}
			}
		}
		
		
		







		// DoorTop has no restore block because DoorTop_list1 saves nothing to PlayerPrefs.
		if(PlayerPrefs.GetInt("plant_icon") == 1)
		{

			Helper.Instance.enable_disable_objects(Plant_sign,false,0);
			Helper.Instance.enable_disable_objects(Fance_sign,true,0);



			Plant.GetComponent<BoxCollider>().enabled = true;
			
			if (PlayerPrefs.GetString("plant_change")!=null)
			{
				for(int i=1;i<Plant_list.Length;i++)
				{
					if(PlayerPrefs.GetString("plant_change")== Plant_list[i].name)  
					{
						Plant.GetComponent<SpriteRenderer>().sprite=Plant_list[i];
						Plant.SetActive(true);
						
						Debug.Log(Plant.GetComponent<SpriteRenderer>().sprite.name);
					}
				}
			}
		}
		
	
		
		
		
		//fance

		if(PlayerPrefs.GetInt("fance_icon") == 1)
		{
		
			Helper.Instance.enable_disable_objects(Fance_sign,false,0);
			Helper.Instance.enable_disable_objects(Roof_sign,true,0);


			Fance.GetComponent<BoxCollider>().enabled = true;
			
			// The saved name is applied to both fence pieces, since Fance_list1 gives them the
			// same sprite.
			if (PlayerPrefs.GetString("fance_change")!=null)
			{
				for(int i=1;i<fance_list.Length;i++)
				{
					if(PlayerPrefs.GetString("fance_change")== fance_list[i].name)  
					{
						Fance.GetComponent<SpriteRenderer>().sprite=fance_list[i]; 
						Fance.SetActive(true);
						Fance1.GetComponent<SpriteRenderer>().sprite=fance_list[i]; 
						Fance1.SetActive(true);
						
						
						Debug.Log(Fance.GetComponent<SpriteRenderer>().sprite.name);
					}
				}
			}
		}
		
		//roof
		
		if(PlayerPrefs.GetInt("roof_icon") == 1)
		{
			Helper.Instance.enable_disable_objects(Roof_sign,false,0);
			Helper.Instance.enable_disable_objects(Window_sign,true,0);

			Roof.GetComponent<BoxCollider>().enabled = true;
			
			if (PlayerPrefs.GetString("roof_change")!=null)
			{
				for(int i=1;i<roof_list.Length;i++)
				{
					if(PlayerPrefs.GetString("roof_change")== roof_list[i].name)  
					{
						Roof.GetComponent<SpriteRenderer>().sprite=roof_list[i];
						Roof.SetActive(true);
						
						Debug.Log(Roof.GetComponent<SpriteRenderer>().sprite.name);
					}
				}
			}
		}
		
	





		// Window is last in the chain, so no next sign is shown. The saved sprite goes to all four
		// windows, but only Window is activated here.
		if(PlayerPrefs.GetInt("window_icon2") == 1)
		{

			Helper.Instance.enable_disable_objects(Window_sign,false,0);


			Window.GetComponent<BoxCollider>().enabled = true;
			
			if (PlayerPrefs.GetString("window_change2")!=null)
			{
				for(int i=1;i<window_list.Length;i++)
				{
					if(PlayerPrefs.GetString("window_change2")== window_list[i].name)  
					{
						Window.GetComponent<SpriteRenderer>().sprite=window_list[i];
						Window1.GetComponent<SpriteRenderer>().sprite=window_list[i];
						Window2.GetComponent<SpriteRenderer>().sprite=window_list[i];
						Window3.GetComponent<SpriteRenderer>().sprite=window_list[i];

						Window.SetActive(true);
						
						Debug.Log(Window.GetComponent<SpriteRenderer>().sprite.name);
					}
				}
			}
		}
		
	// Started by name. Its 0.2 second wait lets the restore steps above run before the lock
	// overlays are updated.
	StartCoroutine("locks");
	
	}
	
	
	IEnumerator locks()
	{
		yield return new WaitForSeconds(0.2f);
		
		
		// Example: if "lockIcon_fr3" holds 1 (set by Coin after a purchase), Sign[3]'s overlay
		// child loses its button, renderer and collider, and Sign[3]'s own button is enabled.
		for(int i=0;i<Sign.Length;i++)
		{
			
			if(PlayerPrefs.GetInt("lockIcon_fr"+i)==1)
			{
				Sign[i].transform.GetChild(2).GetComponent<tk2dButton>().enabled=false;
				Sign[i].transform.GetChild(2).GetComponent<SpriteRenderer>().enabled=false;
				Sign[i].transform.GetChild(2).GetComponent<BoxCollider>().enabled = false;
				// GetChild(2).parent is Sign[i] itself, so this enables the sign's own button once
				// its overlay is off.
				Sign[i].transform.GetChild(2).parent.GetComponent<tk2dButton>().enabled=true;
				
			}
			
		} 
		
		
	}
	
	
	
	
	
	
	
	IEnumerator ok()
	{
		yield return new WaitForSeconds(0.2f);
		Wall_sign.GetComponent<tk2dButton>().enabled = true;
		Wall.GetComponent<BoxCollider>().enabled = true;
		girl.SetActive(false);
		text1.SetActive(false);
	}



	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("selection");
		}
	}
	/// <summary>
	/// Opens or closes the panel for a part: 1 wall, 2 door, 3 door top, 4 plant, 5 fence, 6 roof,
	/// 7 window; any other value does nothing. The parameter a hides the field a used by Ok. When
	/// the flag is already set, any code closes only its own panel and clears the flag, without
	/// turning the colliders back on.
	/// </summary>
	public void panel_open(int a)
	{
	

		if(a==1)
		{
			
			if (list_on_check==false)
			{
				
				Debug.Log(list_on_check);
				list_on_check=true;
				
				// Closing every panel and collider first keeps one panel open at a time and stops
				// taps on the parts from reaching them behind it.
				close_all_panel();
				
				
				close_all_colider();
				wall_panel.SetActive(true);
				
			}
			
			else
				
			{
				list_on_check=false;
				
				wall_panel.SetActive(false);
			}

		}
		
		else if(a==2)
		{
			if (list_on_check==false)
			{
				
				Debug.Log(list_on_check);
				list_on_check=true;
				
				close_all_panel();
				
				
				close_all_colider();
				door_panel.SetActive(true);
				
			}
			
			else
				
			{
				list_on_check=false;
				
				door_panel.SetActive(false);
			}
			
		}

		
		else if(a==3)
		{
			if (list_on_check==false)
			{
				
				Debug.Log(list_on_check);
				list_on_check=true;
				
				close_all_panel();
				
				
				close_all_colider();
				DoorTop_panel.SetActive(true);
				
			}
			
			else
				
			{
				list_on_check=false;
				
				DoorTop_panel.SetActive(false);
			}
			
		}
		else if(a==4)
		{
			if (list_on_check==false)
			{
				
				Debug.Log(list_on_check);
				list_on_check=true;
				
				close_all_panel();
				
				
				close_all_colider();
				Plant_panel.SetActive(true);
				
			}
			
			else
				
			{
				list_on_check=false;
				
				Plant_panel.SetActive(false);
			}
			
		}
		else if(a==5)
		{
			if (list_on_check==false)
			{
				
				Debug.Log(list_on_check);
				list_on_check=true;
				
				close_all_panel();
				
				
				close_all_colider();
				fance_panel.SetActive(true);
				
			}
			
			else
				
			{
				list_on_check=false;
				
				fance_panel.SetActive(false);
			}
			
		}
		
		
		else if(a==6)
		{
			if (list_on_check==false)
			{
				
				Debug.Log(list_on_check);
				list_on_check=true;
				
				close_all_panel();
				
				
				close_all_colider();
				roof_panel.SetActive(true);
				
			}
			
			else
				
			{
				list_on_check=false;
				
				roof_panel.SetActive(false);
			}
			
		}
		
		
		else if(a==7)
		{
			if (list_on_check==false)
			{
				
				Debug.Log(list_on_check);
				list_on_check=true;
				
				close_all_panel();
				
				
				close_all_colider();
				window_panel.SetActive(true);
				
			}
			
			else
				
			{
				list_on_check=false;
				
				window_panel.SetActive(false);
			}
			
		}
	}
	
	
	
	/// <summary>
	/// Plays the next of three praise sounds and then restores the parts. Example: on the first
	/// call a goes from 0 to 1 and plays "amazing (1)"; on the third call it plays "perfect_02 (1)"
	/// and resets a to 0. Colliders are turned on at once, but the flag is cleared and the panels
	/// are closed only after 0.2 seconds.
	/// </summary>
	IEnumerator Ok()
	{
		a=a+1;
		
		if(a==1)
		{
			
			GameObject.Find("amazing (1)").GetComponent<AudioSource>().Play();
			
			
		}
		
		if(a==2)
		{
			
			GameObject.Find("cool (1)").GetComponent<AudioSource>().Play();
			
		}
		
		if(a==3)
		{
			
			GameObject.Find("perfect_02 (1)").GetComponent<AudioSource>().Play();
			a=0;
		}
		
		
		
		
		Wall.GetComponent<BoxCollider>().enabled = true;
		Door.GetComponent<BoxCollider>().enabled = true;
		
		
		
		DoorTop.GetComponent<BoxCollider>().enabled = true;
		
		Plant.GetComponent<BoxCollider>().enabled = true;
		
		
		Fance.GetComponent<BoxCollider>().enabled = true;
		
		
		Roof.GetComponent<BoxCollider>().enabled = true;
		
		
		Window.GetComponent<BoxCollider>().enabled = true;
		
		
		
		
		yield return new WaitForSeconds(0.2f);
		list_on_check=false; 
		
		
		
		close_all_panel();
		
		
		
		
		
		
		
	}
	
	
	
	
	/// <summary>
	/// The panel-closing half of the reset that panel_open, Ok, LockIcon and ok1 perform.
	/// </summary>
	void close_all_panel()
	{
		
		wall_panel.SetActive(false);
		door_panel.SetActive(false);
		DoorTop_panel.SetActive(false);
		Plant_panel.SetActive(false);
		
		fance_panel.SetActive(false);
		roof_panel.SetActive(false);
		window_panel.SetActive(false);
		
	}
	
	/// <summary>
	/// Turns off the colliders of the seven parts. Only Ok and ok1 turn them all back on.
	/// </summary>
	void close_all_colider()
	{
		Wall.GetComponent<BoxCollider>().enabled = false;
		Door.GetComponent<BoxCollider>().enabled = false;
		
		
		
		DoorTop.GetComponent<BoxCollider>().enabled = false;
		
		Plant.GetComponent<BoxCollider>().enabled = false;
		
		
		Fance.GetComponent<BoxCollider>().enabled = false;
		
		
		Roof.GetComponent<BoxCollider>().enabled = false;
		
		
		Window.GetComponent<BoxCollider>().enabled = false;
		
		
	}
	
	/// <summary>
	/// Applies wall_list[i]; i must be a valid index into that array. Random.Range with ints
	/// excludes the upper bound, so r is 1, 2 or 3, picking one of three start offsets from which
	/// the wall tweens to its fixed spot over 0.5 seconds. The flag and sprite name are saved for
	/// Start to restore.
	/// </summary>
	public void Wall_list(int i)
	{
		int r = UnityEngine.Random.Range(1, 4);
		wall_panel.SetActive(true);
		Wall_sign.SetActive(false);
		
		
		if(r==1)
		{
			Wall.transform.localPosition= new Vector2(-10,0);
		}
		if(r==2)
		{
			Wall.transform.localPosition= new Vector2(-0.2887959f,2);
		}
		if(r==3)
		{
			Wall.transform.localPosition= new Vector2(10,0);
		}
		
		Wall.transform.DOLocalMove(new Vector2(1.24f, -1.28f),0.5f);
		
		
		// The saved name is read back from the renderer after assignment, so it is the name Start
		// later compares against wall_list.
		Wall.GetComponent<SpriteRenderer>().sprite=wall_list[i];
		PlayerPrefs.SetInt("wall_icon2",1);
		
		
		PlayerPrefs.SetString("wall_change2",Wall.GetComponent<SpriteRenderer>().sprite.name);
		Debug.Log(Wall.GetComponent<SpriteRenderer>().sprite.name);
		
		
		GameObject.Find("wall_sparkle").GetComponent<ParticleSystem>().Play();
		// The door sign is shown only if no door sprite has been chosen yet, with 1.5f passed to
		// Helper as its third argument.
		if (Door.GetComponent<SpriteRenderer>().sprite==null)
		{
			Helper.Instance.enable_disable_objects(Door_sign,true,1.5f);
		}


		
	}
	
	/// <summary>
	/// Same pattern as Wall_list, with door_list, the door's own offsets and target, the door keys,
	/// and the plant sign as the next step.
	/// </summary>
	public void Door_list(int i)
	{
		int r = UnityEngine.Random.Range(1, 4);
		door_panel.SetActive(true);
		Door_sign.SetActive(false);
		
		
		
		
		if(r==1)
		{
			Door.transform.localPosition= new Vector2(-10,0);
		}
		if(r==2)
		{Door.transform.localPosition= new Vector2(0, -12);
		}
		if(r==3)
		{Door.transform.localPosition= new Vector2(10,0);
		}
		Door.transform.DOLocalMove(new Vector2(1.22f, -2.435f),0.5f);
	
		
		Door.GetComponent<SpriteRenderer>().sprite=door_list[i];
		
		PlayerPrefs.SetInt("door_icon",1);
		PlayerPrefs.SetString("door_change",Door.GetComponent<SpriteRenderer>().sprite.name);

		Debug.Log(Door.GetComponent<SpriteRenderer>().sprite.name);
		
		
		GameObject.Find("door_sparkle").GetComponent<ParticleSystem>().Play();
		if (Plant.GetComponent<SpriteRenderer>().sprite==null)
		{
			Helper.Instance.enable_disable_objects(Plant_sign,true,1.5f);
		}

		
		
		
		
	}
	
	
	
	/// <summary>
	/// Applies and tweens the door-top sprite like the other parts, but it writes no PlayerPrefs
	/// and reveals no next sign, so the choice is not restored by Start.
	/// </summary>
	public void DoorTop_list1(int i)
	{
		int r = UnityEngine.Random.Range(1, 4);
		DoorTop_panel.SetActive(true);
		Doortop_sign.SetActive(false);
		
		
		
		if(r==1)
		{
			DoorTop.transform.localPosition= new Vector2(-10,0);
		}
		if(r==2)
		{DoorTop.transform.localPosition= new Vector2(0, -12);
		}
		if(r==3)
		{
			DoorTop.transform.localPosition= new Vector2(0,10);
		}
			
		
		DoorTop.transform.DOLocalMove(new Vector2(1.22f, -1.88f),0.5f);
		
		
		DoorTop.GetComponent<SpriteRenderer>().sprite=DoorTop_list[i];
		
		

		GameObject.Find("Doortop_sparkle").GetComponent<ParticleSystem>().Play();
		
		
		
		
		
	}
	
	
	/// <summary>
	/// Same pattern as Wall_list for the plant. It saves under the plant keys and reveals the fence
	/// sign if no fence sprite is set yet.
	/// </summary>
	public void Plant_list1(int i)
	{
		int r = UnityEngine.Random.Range(1, 4);
		Plant_panel.SetActive(true);
		Plant_sign.SetActive(false);
		
		
		if(r==1)
		{
			Plant.transform.localPosition= new Vector2(-10,0);
		}
		if(r==2)
		{
			Plant.transform.localPosition= new Vector2(0, -12);
		}
		if(r==3)
		{
			Plant.transform.localPosition= new Vector2(0,10);
		}
		
		
		Plant.transform.DOLocalMove(new Vector2(0.64f, -2.79f),0.5f);
		
		
		Plant.GetComponent<SpriteRenderer>().sprite=Plant_list[i];
		
		PlayerPrefs.SetInt("plant_icon",1);
		PlayerPrefs.SetString("plant_change",Plant.GetComponent<SpriteRenderer>().sprite.name);

		Debug.Log(Plant.GetComponent<SpriteRenderer>().sprite.name);
		
		
		GameObject.Find("plant_sparkle").GetComponent<ParticleSystem>().Play();
		if (Fance.GetComponent<SpriteRenderer>().sprite==null)
		{
			Helper.Instance.enable_disable_objects(Fance_sign,true,1.5f);
		}
		
		
		
		
		
		
	}
	
	
	
	
	
	/// <summary>
	/// Both fence pieces use the same random r, so they enter from the same side and then tween to
	/// separate targets. Only Fance's sprite name is saved; Start applies it to both pieces.
	/// </summary>
	public void Fance_list1(int i)
	{
		int r = UnityEngine.Random.Range(1, 4);
		fance_panel.SetActive(true);
		Fance_sign.SetActive(false);
		
		
		if(r==1)
		{
			Fance.transform.localPosition= new Vector2(-10,0);
		}
		if(r==2)
		{
			Fance.transform.localPosition= new Vector2(0, -12);
		}
		if(r==3)
		{
			Fance.transform.localPosition= new Vector2(0,10);
		}
		
		Fance.transform.DOLocalMove(new Vector2(-2.1f, -3),0.5f);
		
		
		Fance.GetComponent<SpriteRenderer>().sprite=fance_list[i];
	


		GameObject.Find("fance_sparkle").GetComponent<ParticleSystem>().Play();
		
		if(r==1)
		{
			Fance1.transform.localPosition= new Vector2(-10,0);
		}
		if(r==2)
		{
			Fance1.transform.localPosition= new Vector2(0, -12);
		}
		if(r==3)
		{
			Fance1.transform.localPosition= new Vector2(0,10);
		}
		
		Fance1.transform.DOLocalMove(new Vector2(4.29f, -3),0.5f);
		
		
		Fance1.GetComponent<SpriteRenderer>().sprite=fance_list[i];
		
		PlayerPrefs.SetInt("fance_icon",1);
		PlayerPrefs.SetString("fance_change",Fance.GetComponent<SpriteRenderer>().sprite.name);

		Debug.Log(Fance.GetComponent<SpriteRenderer>().sprite.name);
		
		
		GameObject.Find("fance1_sparkle").GetComponent<ParticleSystem>().Play();
		
		if (Roof.GetComponent<SpriteRenderer>().sprite==null)
		{
			Helper.Instance.enable_disable_objects(Roof_sign,true,1.5f);
		}
		
		
		
		
		
		
		
	}

	
	/// <summary>
	/// Same pattern as Wall_list for the roof. It reveals the window sign if Window has no sprite
	/// yet.
	/// </summary>
	public void Roof_list1(int i)
	{
		int r = UnityEngine.Random.Range(1, 4);
		roof_panel.SetActive(true);
		Roof_sign.SetActive(false);
		
		
		
		if(r==1)
		{
			Roof.transform.localPosition= new Vector2(-10,0);
		}
		if(r==2)
		{
			Roof.transform.localPosition= new Vector2(0, -12);
		}
		if(r==3)
		{
			Roof.transform.localPosition= new Vector2(0,10);
		}
		
		Roof.transform.DOLocalMove(new Vector2(1.22f, 1.41f),0.5f);
		
		
		Roof.GetComponent<SpriteRenderer>().sprite=roof_list[i];
		
		PlayerPrefs.SetInt("roof_icon",1);
		PlayerPrefs.SetString("roof_change",Roof.GetComponent<SpriteRenderer>().sprite.name);
		Debug.Log(Roof.GetComponent<SpriteRenderer>().sprite.name);
		
		
		GameObject.Find("roof_sparkle").GetComponent<ParticleSystem>().Play();
		if (Window.GetComponent<SpriteRenderer>().sprite==null)
		{
			Helper.Instance.enable_disable_objects(Window_sign,true,1.5f);
		}
		
		
		
		
		
		
		
		
		
		
	}
	
	
	/// <summary>
	/// All four windows start from the same random offset and each tweens to its own target. Only
	/// Window's sprite name is stored, and Start copies it to all four windows.
	/// </summary>
	public void Window_list1(int i)
	{
		int r = UnityEngine.Random.Range(1, 4);
		window_panel.SetActive(true);
		Window_sign.SetActive(false);
		
		
		
		if(r==1)
		{
			Window.transform.localPosition= new Vector2(-10,0);
			Window1.transform.localPosition= new Vector2(-10,0);
			Window2.transform.localPosition= new Vector2(-10,0);
			Window3.transform.localPosition= new Vector2(-10,0);
		}
		if(r==2)
		{
			Window.transform.localPosition= new Vector2(0, -12);
			Window1.transform.localPosition= new Vector2(0, -12);
			Window2.transform.localPosition= new Vector2(0, -12);
			Window3.transform.localPosition= new Vector2(0, -12);
		}
		if(r==3)
		{
			Window.transform.localPosition= new Vector2(0,10);
			Window1.transform.localPosition= new Vector2(0,10);
			Window2.transform.localPosition= new Vector2(0,10);
			Window3.transform.localPosition= new Vector2(0,10);
		}
		
		Window.transform.DOLocalMove(new Vector2(-0.62f, -2.15f),0.5f);
		Window1.transform.DOLocalMove(new Vector2(3.73f,0.02f),0.5f);
		Window2.transform.DOLocalMove(new Vector2(3.73f,1.91f),0.5f);
		Window3.transform.DOLocalMove(new Vector2(0.04f,1.91f),0.5f);
		
		
		Window.GetComponent<SpriteRenderer>().sprite=window_list[i];
		Window1.GetComponent<SpriteRenderer>().sprite=window_list[i];
		Window2.GetComponent<SpriteRenderer>().sprite=window_list[i];
		Window3.GetComponent<SpriteRenderer>().sprite=window_list[i];
		
		PlayerPrefs.SetInt("window_icon2",1);
		PlayerPrefs.SetString("window_change2",Window.GetComponent<SpriteRenderer>().sprite.name);

		Debug.Log(Window.GetComponent<SpriteRenderer>().sprite.name);
		
		
		GameObject.Find("window_sparkle").GetComponent<ParticleSystem>().Play();
	}

	/// <summary>
	/// Writes the integer 0 under every key in prefnames, which turns off the icon flags so that
	/// Start skips restoring those parts.
	/// </summary>
	private void restat()
	{
		for(int i=0;i<prefnames.Length;i++)
		{
			
			PlayerPrefs.SetInt(prefnames[i],0);
			
			Debug.Log(PlayerPrefs.GetInt(prefnames[i]));
			
			Debug.Log(PlayerPrefs.GetString(prefnames[i]+"player pref name"));
			
		}
		
		
	}

	/// <summary>
	/// Hides the purchase panel after 0.3 seconds and turns back on the lock icon's button and
	/// collider that LockIcon disabled.
	/// </summary>
	IEnumerator Close()
	{
		yield return new WaitForSeconds(0.3f);
		Purchaze_Pannel.SetActive(false);
		GameObject.Find(GetName._currentObj).GetComponent<tk2dButton>().enabled=true;
		GameObject.Find(GetName._currentObj).GetComponent<BoxCollider>().enabled=true;
	}

	/// <summary>
	/// Buys the lock icon named by GetName._currentObj at the price LockIcon wrote into
	/// Coin_purchazed. Both checks read the balance afresh, but the second can be true only when
	/// the first was false, because the first branch changes no balance. Example: with a balance of
	/// 1000000 and a price of 1000, the balance becomes 999000 and the key of the icon's name is
	/// set to 1.
	/// </summary>
	IEnumerator Coin()
	{
		if(PlayerPrefs.GetInt("revenue")<int.Parse(Coin_purchazed.GetComponent<tk2dTextMesh>().text))
		{
			yield return new WaitForSeconds(0.3f);
			Purchaze_Pannel.SetActive(false);
			
			Not_Purched.SetActive(true);
			
			
			
		}
		if(PlayerPrefs.GetInt("revenue")>=int.Parse(Coin_purchazed.GetComponent<tk2dTextMesh>().text))
		{
			PlayerPrefs.SetInt("revenue",PlayerPrefs.GetInt("revenue")-int.Parse(Coin_purchazed.GetComponent<tk2dTextMesh>().text));
			Coin_text.GetComponent<tk2dTextMesh>().text=PlayerPrefs.GetInt("revenue").ToString();
			
			
			
			// The icon's name is its own PlayerPrefs key, matching the "lockIcon_fr"+i keys that
			// locks checks on later starts.
			PlayerPrefs.SetInt(GetName._currentObj,1);
			
			
			
			// The parent's button must be enabled before the icon is deactivated, because
			// GameObject.Find does not return inactive objects.
			GameObject.Find(GetName._currentObj).transform.parent.GetComponent<tk2dButton>().enabled=true;
			
			GameObject.Find(GetName._currentObj).SetActive(false);
			
			
			yield return new WaitForSeconds(0.3f);
			
			Purchaze_Pannel.SetActive(false);
			
			
			GameObject.Find("done").GetComponent<AudioSource>().Play();
			
			
			
			
			
			
			
		}
		yield return new WaitForSeconds(0.3f);
		
		
	}
	
	/// <summary>
	/// Waits 0.3 seconds and does nothing else.
	/// </summary>
	IEnumerator Video()
	{
		
		
		yield return new WaitForSeconds(0.3f);
		
		
		
		
	}

	/// <summary>
	/// Records this scene's name in GameManager before loading "main". Start unmutes the background
	/// sound that is muted here.
	/// </summary>
	IEnumerator Miniegame()
	{
		GameManager.Instance.Scene_mini="FrontDesign";
		yield return new WaitForSeconds(0.3f);
		
		Application.LoadLevel("main");
		GameObject.Find("bg_sound").GetComponent<AudioSource>().mute=true;
	}
	
	/// <summary>
	/// Shows the purchase prompt for the tapped lock icon. Panels and colliders are closed first.
	/// Then the price is set by name: 200 coins for lockIcon_fr1 and 1000 for fr2 to fr8. The
	/// icon's own button and collider are disabled so it cannot be tapped again while the prompt is
	/// open. Any other name leaves the colliders off and shows no prompt.
	/// </summary>
	IEnumerator LockIcon()
	{
		close_all_panel();
		close_all_colider();
		
		
		if(GetName._currentObj=="lockIcon_fr1")
		{
			Coin_purchazed.GetComponent<tk2dTextMesh>().text="200";
			yield return new WaitForSeconds(0.3f);
			
			Purchaze_Pannel.SetActive(true);

			GameObject.Find(GetName._currentObj).GetComponent<tk2dButton>().enabled=false;
			GameObject.Find(GetName._currentObj).GetComponent<BoxCollider>().enabled=false;
			
		}
		if(GetName._currentObj=="lockIcon_fr2")
		{
			Coin_purchazed.GetComponent<tk2dTextMesh>().text="1000";
			yield return new WaitForSeconds(0.3f);
			
			Purchaze_Pannel.SetActive(true);


			GameObject.Find(GetName._currentObj).GetComponent<tk2dButton>().enabled=false;
			GameObject.Find(GetName._currentObj).GetComponent<BoxCollider>().enabled=false;
			
		}
		
		if(GetName._currentObj=="lockIcon_fr3")
		{
			Coin_purchazed.GetComponent<tk2dTextMesh>().text="1000";
			yield return new WaitForSeconds(0.3f);
			
			Purchaze_Pannel.SetActive(true);

			GameObject.Find(GetName._currentObj).GetComponent<tk2dButton>().enabled=false;
			GameObject.Find(GetName._currentObj).GetComponent<BoxCollider>().enabled=false;
			
		}
		
		if(GetName._currentObj=="lockIcon_fr4")
		{
			Coin_purchazed.GetComponent<tk2dTextMesh>().text="1000";
			yield return new WaitForSeconds(0.3f);
			
			Purchaze_Pannel.SetActive(true);


			GameObject.Find(GetName._currentObj).GetComponent<tk2dButton>().enabled=false;
			GameObject.Find(GetName._currentObj).GetComponent<BoxCollider>().enabled=false;
			
		}
		
		if(GetName._currentObj=="lockIcon_fr5")
		{
			Coin_purchazed.GetComponent<tk2dTextMesh>().text="1000";
			yield return new WaitForSeconds(0.3f);
			
			Purchaze_Pannel.SetActive(true);


			GameObject.Find(GetName._currentObj).GetComponent<tk2dButton>().enabled=false;
			GameObject.Find(GetName._currentObj).GetComponent<BoxCollider>().enabled=false;
			
		}
		
		if(GetName._currentObj=="lockIcon_fr6")
		{
			Coin_purchazed.GetComponent<tk2dTextMesh>().text="1000";
			yield return new WaitForSeconds(0.3f);
			
			Purchaze_Pannel.SetActive(true);

			GameObject.Find(GetName._currentObj).GetComponent<tk2dButton>().enabled=false;
			GameObject.Find(GetName._currentObj).GetComponent<BoxCollider>().enabled=false;
			
		}
		
		if(GetName._currentObj=="lockIcon_fr7")
		{
			Coin_purchazed.GetComponent<tk2dTextMesh>().text="1000";
			yield return new WaitForSeconds(0.3f);
			
			Purchaze_Pannel.SetActive(true);

			GameObject.Find(GetName._currentObj).GetComponent<tk2dButton>().enabled=false;
			GameObject.Find(GetName._currentObj).GetComponent<BoxCollider>().enabled=false;
			
		}
		
		if(GetName._currentObj=="lockIcon_fr8")
		{
			Coin_purchazed.GetComponent<tk2dTextMesh>().text="1000";
			yield return new WaitForSeconds(0.3f);
			
			Purchaze_Pannel.SetActive(true);

			GameObject.Find(GetName._currentObj).GetComponent<tk2dButton>().enabled=false;
			GameObject.Find(GetName._currentObj).GetComponent<BoxCollider>().enabled=false;
			
		}
		
		
	}
	
	/// <summary>
	/// Follows a failed purchase: after 0.2 seconds it hides Not_Purched, after 0.5 seconds more it
	/// restores the part colliders, and after a further 0.2 seconds it clears the panel flag,
	/// closes the panels and re-enables the lock icon that LockIcon disabled.
	/// </summary>
	IEnumerator ok1()
	{
		yield return new WaitForSeconds(0.2f);
		Not_Purched.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		Wall.GetComponent<BoxCollider>().enabled = true;
		Wall.GetComponent<BoxCollider>().enabled = true;
		Door.GetComponent<BoxCollider>().enabled = true;
		
		
		
		DoorTop.GetComponent<BoxCollider>().enabled = true;
		
		Plant.GetComponent<BoxCollider>().enabled = true;
		
		
		Fance.GetComponent<BoxCollider>().enabled = true;
		
		
		Roof.GetComponent<BoxCollider>().enabled = true;
		
		
		Window.GetComponent<BoxCollider>().enabled = true;
		yield return new WaitForSeconds(0.2f);
		list_on_check=false; 
		
		
		
		close_all_panel();
		
		GameObject.Find(GetName._currentObj).GetComponent<tk2dButton>().enabled=true;
		
		GameObject.Find(GetName._currentObj).GetComponent<BoxCollider>().enabled=true;
		
		
	}

}
