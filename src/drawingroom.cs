/*
 * Runs a room-decorating scene. The player picks sprites for the room's furniture from picker
 * panels, and locked picker icons are bought with a saved coin balance. Start restores earlier
 * choices from PlayerPrefs: each "<item>_icon1" flag set to 1 hides that item's sign and shows the
 * next sign in a fixed chain (wall, floor, window, bookshelf, painting, clock, vase, couch,
 * table). Each "<item>_change1" string is matched by name against that item's sprite array. The
 * *_list methods write those same keys when a sprite is picked, so the next Start rebuilds the
 * room from them. Buying a lock relies on GetName._currentObj holding the name of the tapped lock
 * object: LockIcon sets the price and opens the purchase panel, Coin spends "revenue" or shows the
 * not-purchased panel, and Close or ok1 re-enable the lock's button and collider.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class drawingroom : MonoBehaviour 
{
	/// <summary>
	/// Purchase dialog shown by LockIcon and hidden by Coin or Close after a 0.3 s delay.
	/// </summary>
	public GameObject Purchaze_Pannel;
	/// <summary>
	/// Text mesh whose text is the price; LockIcon writes it and Coin parses it with int.Parse, so
	/// it must stay a plain integer string.
	/// </summary>
	public GameObject Coin_purchazed;
	/// <summary>
	/// Shown by Coin when the balance is below the price; ok1 hides it again.
	/// </summary>
	public GameObject Not_Purched;
	public GameObject Purched_text;
	/// <summary>
	/// True while a picker panel opened through panel_open is showing; panel_open toggles it, and
	/// Ok and ok1 clear it.
	/// </summary>
	bool list_on_check;
	/// <summary>
	/// Sprite arrays per item: *_list methods index them with their argument, and Start matches
	/// saved sprite names against their elements' names.
	/// </summary>
	public Sprite[] couch_list;
	public Sprite[] window_list;
	public Sprite[] table_list;
	public Sprite[] bookshelf_list;
	public Sprite[] clock_list;
	public Sprite[] floor_list;
	public Sprite[] wall_list;
	public Sprite[] light_list;
	public Sprite[] vase_list;
	public Sprite[] painting_list;
	
	/// <summary>
	/// Shows the "revenue" balance; refreshed in Start and after a successful purchase.
	/// </summary>
	public GameObject Coin_text;
	/// <summary>
	/// Picker panels, one per item; close_all_panel hides all of them except light_panel.
	/// </summary>
	public GameObject couch_panel,window_panel,
						table_panel,bookshelf_panel,clock_panel,floor_panel,
						wall_panel,light_panel,vase_panel,painting_panel;
	/// <summary>
	/// Per-item sign objects; Start and the *_list methods show the sign of the next item in the
	/// chain once the current one has a sprite.
	/// </summary>
	public GameObject Wall_sign,Floor_sign,
						Window_sign,Book_sign,Painting_sign,Clock_sign,Vase_sign,
						Couch_sign,Table_sign,Light_sign;
	
	/// <summary>
	/// Room objects whose SpriteRenderer shows the chosen sprite and whose BoxCollider is switched
	/// off while a panel is open, so taps don't reach the room underneath.
	/// </summary>
	public GameObject Wall,Floor,
					Window,Book,Painting,Clock,Vase,
					Couch,Table,Light;
	
	/// <summary>
	/// Tutorial objects shown by Start while no wall has been chosen; ok hides girl and text1.
	/// </summary>
	public GameObject girl,pop,text,text1;
	/// <summary>
	/// Rotating counter for Ok's praise sounds; it goes 1, 2, 3 and then resets to 0.
	/// </summary>
	private int a;
	/// <summary>
	/// Sign[i] pairs with PlayerPrefs key "lockIcon_dr" + i in locks, so the array order must match
	/// the lock numbering.
	/// </summary>
	public GameObject[] Sign;
	
	/// <summary>
	/// Eighteen keys alternating icon flag and change name for nine items (light is not listed),
	/// used only by restat.
	/// </summary>
	private string[] prefnames = new string[18] { "wall_icon1", "wall_change1", "floor_icon1", "floor_change1", "window_icon1", "window_change1", "book_icon1", "book_change1", "painting_icon1", "painting_change1", "clock_icon1", "clock_change1", "vase_icon1", "vase_change1", "couch_icon1", "couch_change1", "table_icon1", "table_change1" };
	private void Start ()
	{	
		// Unmutes the background music, which Miniegame mutes when leaving for the "main" scene.
		GameObject.Find ("bg_sound").GetComponent<AudioSource> ().mute = false;
		// PlayerPrefs.GetInt returns 0 when "revenue" was never saved, so a new player sees 0.
		Coin_text.GetComponent<tk2dTextMesh> ().text = PlayerPrefs.GetInt ("revenue").ToString ();
		// Lock 0 is marked owned on every start, so locks always unlocks Sign[0].
		PlayerPrefs.SetInt ("lockIcon_dr0", 1);
		// First visit with no wall chosen: the wall sign button and collider are disabled and the
		// tutorial is shown; the ok coroutine later re-enables them.
		if (PlayerPrefs.GetInt ("wall_icon1") != 1) {
			Wall_sign.GetComponent<tk2dButton> ().enabled = false;
			Wall.GetComponent<BoxCollider> ().enabled = false;
			girl.transform.DOLocalMove (new Vector2 (-2.29f, -1.23f), 0.2f);
			pop.SetActive (true);
			text.SetActive (true);
			text1.SetActive (true);
		}
		
		// Each block below restores one item: hide its sign, show the next sign, enable its
		// collider and reapply the saved sprite. The blocks run in chain order, so a later block
		// hides the sign an earlier block just showed. Example: with wall and floor both saved,
		// Floor_sign is shown by the wall block, then hidden by the floor block, leaving
		// Window_sign visible.
		if (PlayerPrefs.GetInt ("wall_icon1") == 1) {
			Helper.Instance.enable_disable_objects (Wall_sign, false, 0);
			Helper.Instance.enable_disable_objects (Floor_sign, true, 0);
			Wall.GetComponent<BoxCollider> ().enabled = true;
			// Compares the saved name with each sprite's name from index 1 upward; a match assigns
			// the sprite and activates the object.
			if (PlayerPrefs.GetString ("wall_change1") != null) {
				for (int i = 1; i < wall_list.Length; i++) {
					if (PlayerPrefs.GetString ("wall_change1") == wall_list [i].name) {
						Wall.GetComponent<SpriteRenderer> ().sprite = wall_list [i];
						Wall.SetActive (true);
						Debug.Log (Wall.GetComponent<SpriteRenderer> ().sprite.name);
					}
				}
			}
		}
		// Floor restore; shows Window_sign as the next step in the chain.
		if (PlayerPrefs.GetInt ("floor_icon1") == 1) {
			Helper.Instance.enable_disable_objects (Floor_sign, false, 0);
			Helper.Instance.enable_disable_objects (Window_sign, true, 0);
			Floor.GetComponent<BoxCollider> ().enabled = true;
			if (PlayerPrefs.GetString ("floor_change1") != null) {
				for (int i = 1; i < floor_list.Length; i++) {
					if (PlayerPrefs.GetString ("floor_change1") == floor_list [i].name) {
						Floor.GetComponent<SpriteRenderer> ().sprite = floor_list [i];
						Floor.SetActive (true);
						Debug.Log (Floor.GetComponent<SpriteRenderer> ().sprite.name);
					}
				}
			}
		}
		// Window restore; shows Book_sign next.
		if (PlayerPrefs.GetInt ("window_icon1") == 1) {
			Helper.Instance.enable_disable_objects (Window_sign, false, 0);
			Helper.Instance.enable_disable_objects (Book_sign, true, 0);
			Window.GetComponent<BoxCollider> ().enabled = true;
			if (PlayerPrefs.GetString ("window_change1") != null) {
				for (int i = 1; i < window_list.Length; i++) {
					if (PlayerPrefs.GetString ("window_change1") == window_list [i].name) {
						Window.GetComponent<SpriteRenderer> ().sprite = window_list [i];
						Window.SetActive (true);
						Debug.Log (Window.GetComponent<SpriteRenderer> ().sprite.name);
					}
				}
			}
		}
		// Bookshelf restore, keyed "book_*"; shows Painting_sign next.
		if (PlayerPrefs.GetInt ("book_icon1") == 1) {
			Helper.Instance.enable_disable_objects (Book_sign, false, 0);
			Helper.Instance.enable_disable_objects (Painting_sign, true, 0);
			Book.GetComponent<BoxCollider> ().enabled = true;
			if (PlayerPrefs.GetString ("book_change1") != null) {
				for (int i = 1; i < bookshelf_list.Length; i++) {
					if (PlayerPrefs.GetString ("book_change1") == bookshelf_list [i].name) {
						Book.GetComponent<SpriteRenderer> ().sprite = bookshelf_list [i];
						Book.SetActive (true);
						Debug.Log (Book.GetComponent<SpriteRenderer> ().sprite.name);
					}
				}
			}
		}
		// Painting restore; shows Clock_sign next.
		if (PlayerPrefs.GetInt ("painting_icon1") == 1) {
			Helper.Instance.enable_disable_objects (Painting_sign, false, 0);
			Helper.Instance.enable_disable_objects (Clock_sign, true, 0);
			Painting.GetComponent<BoxCollider> ().enabled = true;
			if (PlayerPrefs.GetString ("painting_change1") != null) {
				for (int i = 1; i < painting_list.Length; i++) {
					if (PlayerPrefs.GetString ("painting_change1") == painting_list [i].name) {
						Painting.GetComponent<SpriteRenderer> ().sprite = painting_list [i];
						Painting.SetActive (true);
						Debug.Log (Painting.GetComponent<SpriteRenderer> ().sprite.name);
					}
				}
			}
		}
		// Clock restore; shows Vase_sign next.
		if (PlayerPrefs.GetInt ("clock_icon1") == 1) {
			Helper.Instance.enable_disable_objects (Clock_sign, false, 0);
			Helper.Instance.enable_disable_objects (Vase_sign, true, 0);
			Clock.GetComponent<BoxCollider> ().enabled = true;
			if (PlayerPrefs.GetString ("clock_change1") != null) {
				for (int i = 1; i < clock_list.Length; i++) {
					if (PlayerPrefs.GetString ("clock_change1") == clock_list [i].name) {
						Clock.GetComponent<SpriteRenderer> ().sprite = clock_list [i];
						Clock.SetActive (true);
						Debug.Log (Clock.GetComponent<SpriteRenderer> ().sprite.name);
					}
				}
			}
		}
		// Vase restore; shows Couch_sign next.
		if (PlayerPrefs.GetInt ("vase_icon1") == 1) {
			Helper.Instance.enable_disable_objects (Vase_sign, false, 0);
			Helper.Instance.enable_disable_objects (Couch_sign, true, 0);
			Vase.GetComponent<BoxCollider> ().enabled = true;
			if (PlayerPrefs.GetString ("vase_change1") != null) {
				for (int i = 1; i < vase_list.Length; i++) {
					if (PlayerPrefs.GetString ("vase_change1") == vase_list [i].name) {
						Vase.GetComponent<SpriteRenderer> ().sprite = vase_list [i];
						Vase.SetActive (true);
						Debug.Log (Vase.GetComponent<SpriteRenderer> ().sprite.name);
					}
				}
			}
		}
		// Couch restore; shows Table_sign next.
		if (PlayerPrefs.GetInt ("couch_icon1") == 1) {
			Helper.Instance.enable_disable_objects (Couch_sign, false, 0);
			Helper.Instance.enable_disable_objects (Table_sign, true, 0);
			Couch.GetComponent<BoxCollider> ().enabled = true;
			if (PlayerPrefs.GetString ("couch_change1") != null) {
				for (int i = 1; i < couch_list.Length; i++) {
					if (PlayerPrefs.GetString ("couch_change1") == couch_list [i].name) {
						Couch.GetComponent<SpriteRenderer> ().sprite = couch_list [i];
						Couch.SetActive (true);
						Debug.Log (Couch.GetComponent<SpriteRenderer> ().sprite.name);
					}
				}
			}
		}
		// Table is the last link in the chain, so no further sign is shown.
		if (PlayerPrefs.GetInt ("table_icon1") == 1) {
			Helper.Instance.enable_disable_objects (Table_sign, false, 0);
			Table.GetComponent<BoxCollider> ().enabled = true;
			if (PlayerPrefs.GetString ("table_change1") != null) {
				for (int i = 1; i < table_list.Length; i++) {
					if (PlayerPrefs.GetString ("table_change1") == table_list [i].name) {
						Table.GetComponent<SpriteRenderer> ().sprite = table_list [i];
						Table.SetActive (true);
						Debug.Log (Table.GetComponent<SpriteRenderer> ().sprite.name);
					}
				}
			}
		}
		// Light sits outside the chain: it hides only its own sign and does not touch its
		// collider.
		if (PlayerPrefs.GetInt ("light_icon1") == 1) {
			Helper.Instance.enable_disable_objects (Light_sign, false, 0);
			
			if (PlayerPrefs.GetString ("light_change1") != null) {
				for (int i = 1; i < light_list.Length; i++) {
					if (PlayerPrefs.GetString ("light_change1") == light_list [i].name) {
						Light.GetComponent<SpriteRenderer> ().sprite = light_list [i];
						Light.SetActive (true);
						Debug.Log (Light.GetComponent<SpriteRenderer> ().sprite.name);
					}
				}
			}
		}
		// Started by name, so renaming the locks coroutine would break this call without a compile
		// error.
		StartCoroutine ("locks");
	}
	/// <summary>
	/// After 0.1 s, undoes the first-visit lock from Start by re-enabling the wall sign button and
	/// the wall collider, and hides girl and text1.
	/// </summary>
	IEnumerator ok ()
	{
		
		yield return new WaitForSeconds (0.1f);
		Wall_sign.GetComponent<tk2dButton> ().enabled = true;
		Wall.GetComponent<BoxCollider> ().enabled = true;
		girl.SetActive (false);
		text1.SetActive (false);
	}
	/// <summary>
	/// Waits 0.2 s, then for each Sign whose "lockIcon_dr" + i key is 1, disables the lock overlay
	/// and enables the sign's own button. The lock overlay is the child at index 2, so each Sign
	/// needs at least three children. Example: "lockIcon_dr3" == 1 unlocks Sign[3].
	/// </summary>
	IEnumerator locks ()
	{
		
		yield return new WaitForSeconds (0.2f);
		for (int i = 0; i < Sign.Length; i++) {
			if (PlayerPrefs.GetInt ("lockIcon_dr" + i) == 1) {
				// The button, sprite and collider of the lock child are switched off separately,
				// so the lock neither shows nor catches taps.
				Sign [i].transform.GetChild (2).GetComponent<tk2dButton> ().enabled = false;
				Sign [i].transform.GetChild (2).GetComponent<SpriteRenderer> ().enabled = false;
				Sign [i].transform.GetChild (2).GetComponent<BoxCollider> ().enabled = false;
				// The lock child's parent is Sign[i] itself, whose button is enabled so the icon
				// becomes usable.
				Sign [i].transform.GetChild (2).transform.parent.GetComponent<tk2dButton> ().enabled = true;
			}
		}
	}
	/// <summary>
	/// Escape, which is also the Android back button, returns to the "selection" scene.
	/// </summary>
	void Update ()
	{	
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("selection");
		}
	}

	/// <summary>
	/// Opens or closes a picker panel chosen by a: 1 wall, 2 floor, 3 window, 4 bookshelf, 5
	/// painting, 6 clock, 7 vase, 8 couch, 9 table; any other value does nothing. When no panel is
	/// flagged open, it hides every panel, disables all room colliders, opens the requested one and
	/// sets list_on_check. Otherwise it clears the flag and hides the requested panel.
	/// </summary>
	public void panel_open(int a)
	{
		if (a == 1) {
			if (!list_on_check) {
				Debug.Log (list_on_check);
				list_on_check = true;
				// close_all_panel runs before the requested panel is activated, so only one picker
				// is ever opened by this path.
				close_all_panel ();
				// Room colliders stay off until Ok or ok1 turns them back on.
				close_all_colider ();
				wall_panel.SetActive (true);
			} else {
				list_on_check = false;
				wall_panel.SetActive (false);
			}
		}
		if (a == 2) {
			if (!list_on_check) {
				Debug.Log (list_on_check);
				list_on_check = true;
				close_all_panel ();
				close_all_colider ();
				floor_panel.SetActive (true);
			} else {
				list_on_check = false;
				floor_panel.SetActive (false);
			}
		}
		if (a == 3) {
			if (!list_on_check) {
				Debug.Log (list_on_check);
				list_on_check = true;
				close_all_panel ();
				close_all_colider ();
				window_panel.SetActive (true);
			} else {
				list_on_check = false;
				window_panel.SetActive (false);
			}
		}
		if (a == 4) {
			if (!list_on_check) {
				Debug.Log (list_on_check);
				list_on_check = true;
				close_all_panel ();
				close_all_colider ();
				bookshelf_panel.SetActive (true);
			} else {
				list_on_check = false;
				bookshelf_panel.SetActive (false);
			}
		}
		if (a == 5) {
			if (!list_on_check) {
				Debug.Log (list_on_check);
				list_on_check = true;
				close_all_panel ();
				close_all_colider ();
				painting_panel.SetActive (true);
			} else {
				list_on_check = false;
				painting_panel.SetActive (false);
			}
		}
		if (a == 6) {
			if (!list_on_check) {
				Debug.Log (list_on_check);
				list_on_check = true;
				close_all_panel ();
				close_all_colider ();
				clock_panel.SetActive (true);
			} else {
				list_on_check = false;
				clock_panel.SetActive (false);
			}
		}
		if (a == 7) {
			if (!list_on_check) {
				Debug.Log (list_on_check);
				list_on_check = true;
				close_all_panel ();
				close_all_colider ();
				vase_panel.SetActive (true);
			} else {
				list_on_check = false;
				vase_panel.SetActive (false);
			}
		}
		if (a == 8) {
			if (!list_on_check) {
				Debug.Log (list_on_check);
				list_on_check = true;
				close_all_panel ();
				close_all_colider ();
				couch_panel.SetActive (true);
			} else {
				list_on_check = false;
				couch_panel.SetActive (false);
			}
		}
		if (a == 9) {
			if (!list_on_check) {
				Debug.Log (list_on_check);
				list_on_check = true;
				close_all_panel ();
				close_all_colider ();
				table_panel.SetActive (true);
			} else {
				list_on_check = false;
				table_panel.SetActive (false);
			}
		}
	}
	/// <summary>
	/// Plays one of three praise sounds in rotation. Example: successive calls play "amazing (1)",
	/// "cool (1)", "perfect_02 (1)", then "amazing (1)" again, because a is reset to 0 after 3. It
	/// then re-enables the nine room colliders turned off by close_all_colider, and after 0.2 s
	/// clears list_on_check and hides all panels.
	/// </summary>
	IEnumerator Ok()
	{
		a++;
		if (a == 1) {
			GameObject.Find ("amazing (1)").GetComponent<AudioSource> ().Play ();
		}
		if (a == 2) {
			GameObject.Find ("cool (1)").GetComponent<AudioSource> ().Play ();
		}
		if (a == 3) {
			GameObject.Find ("perfect_02 (1)").GetComponent<AudioSource> ().Play ();
			a = 0;
		}
		// Light's collider is not part of this set, matching close_all_colider.
		Wall.GetComponent<BoxCollider> ().enabled = true;
		Floor.GetComponent<BoxCollider> ().enabled = true;
		Window.GetComponent<BoxCollider> ().enabled = true; 
		Book.GetComponent<BoxCollider> ().enabled = true;
		Painting.GetComponent<BoxCollider> ().enabled = true;
		Clock.GetComponent<BoxCollider> ().enabled = true;
		Vase.GetComponent<BoxCollider> ().enabled = true;
		Couch.GetComponent<BoxCollider> ().enabled = true;
		Table.GetComponent<BoxCollider> ().enabled = true;
		// The delay lets the tap that ran this coroutine finish before the panels close.
		yield return new WaitForSeconds (0.2f);
		list_on_check = false;
		close_all_panel ();
	}
	/// <summary>
	/// Hides the nine panels reachable from panel_open; light_panel is not included.
	/// </summary>
	void close_all_panel()
	{
		wall_panel.SetActive (false);
		floor_panel.SetActive (false);
		window_panel.SetActive (false);
		bookshelf_panel.SetActive (false);
		painting_panel.SetActive (false);
		clock_panel.SetActive (false);
		vase_panel.SetActive (false);
		couch_panel.SetActive (false);
		table_panel.SetActive (false);
	}
	/// <summary>
	/// Disables the room colliders so taps on an open panel don't also hit furniture behind it.
	/// </summary>
	void close_all_colider()
	{
		Wall.GetComponent<BoxCollider> ().enabled = false;
		Floor.GetComponent<BoxCollider> ().enabled = false;
		Window.GetComponent<BoxCollider> ().enabled = false;
		Book.GetComponent<BoxCollider> ().enabled = false;
		Painting.GetComponent<BoxCollider> ().enabled = false;
		Clock.GetComponent<BoxCollider> ().enabled = false;
		Vase.GetComponent<BoxCollider> ().enabled = false;
		Couch.GetComponent<BoxCollider> ().enabled = false;
		Table.GetComponent<BoxCollider> ().enabled = false;
	}
	/// <summary>
	/// Applies wall_list[i] to the wall; an i outside the array throws. Random.Range(1, 4) with int
	/// arguments excludes 4, so r is 1, 2 or 3 and picks one of three off-screen start points.
	/// DOTween then moves the wall to its fixed place over 0.5 s. The saved flag and sprite name
	/// are what Start restores from. Floor_sign is shown after 1.5 s only if the floor has no
	/// sprite yet, so re-picking a wall later does not bring back an old sign.
	/// </summary>
	public void Wall_list (int i)
	{
		int r = Random.Range (1, 4);
		// Keeps the picker open so several sprites can be tried in a row.
		wall_panel.SetActive (true);
		Wall_sign.SetActive (false);
		if (r == 1) {
			Wall.transform.localPosition = new Vector2 (-10f, 0);
		}
		if (r == 2) {
			Wall.transform.localPosition = new Vector2 (-0.2887959f, 2);
		}
		if (r == 3) {
			Wall.transform.localPosition = new Vector2 (10f, 0);
		}
		Wall.transform.DOLocalMove (new Vector2 (1.23679f, -0.34f), 0.5f);
		Wall.GetComponent<SpriteRenderer> ().sprite = wall_list [i];
		PlayerPrefs.SetInt ("wall_icon1", 1);
		// The name is read back from the renderer just assigned, so it equals wall_list[i].name
		// and Start can match it.
		PlayerPrefs.SetString ("wall_change1", Wall.GetComponent<SpriteRenderer> ().sprite.name);
		Debug.Log (Wall.GetComponent<SpriteRenderer> ().sprite.name);
		GameObject.Find ("wall_sparkle").GetComponent<ParticleSystem> ().Play ();
		if (Floor.GetComponent<SpriteRenderer> ().sprite == null) {
			Helper.Instance.enable_disable_objects (Floor_sign, true, 1.5f);
		}
	}
	/// <summary>
	/// Same flow as Wall_list for the floor. It enters from the left, bottom or right, saves the
	/// "floor_*" keys, plays "wall_sparkle", and shows Window_sign if the window is still empty.
	/// </summary>
	public void Floor_list (int i)
	{
		int r = Random.Range (1, 4);
		floor_panel.SetActive (true);
		Floor_sign.SetActive (false);
		if (r == 1) {
			Floor.transform.localPosition = new Vector2 (-10f, 0);
		}
		if (r == 2) {
			Floor.transform.localPosition = new Vector2 (0, -12f);
		}
		if (r == 3) {
			Floor.transform.localPosition = new Vector2 (10f, 0);
		}
		Floor.transform.DOLocalMove (new Vector2 (1.22f, -2.66f), 0.5f);
		Floor.GetComponent<SpriteRenderer> ().sprite = floor_list [i];
		PlayerPrefs.SetInt ("floor_icon1", 1);
		PlayerPrefs.SetString ("floor_change1", Floor.GetComponent<SpriteRenderer> ().sprite.name);
		Debug.Log (Floor.GetComponent<SpriteRenderer> ().sprite.name);
		GameObject.Find ("wall_sparkle").GetComponent<ParticleSystem> ().Play ();
		if (Window.GetComponent<SpriteRenderer> ().sprite == null) {
			Helper.Instance.enable_disable_objects (Window_sign, true, 1.5f);
		}
	}
	/// <summary>
	/// Same flow for the window. It enters from the left, bottom or top, saves the "window_*" keys,
	/// and shows Book_sign if the bookshelf is still empty.
	/// </summary>
	public void Window_list (int i)
	{
		int r = Random.Range (1, 4);
		window_panel.SetActive (true);
		Window_sign.SetActive (false);
		if (r == 1) {
			Window.transform.localPosition = new Vector2 (-10f, 0);
		}
		if (r == 2) {
			Window.transform.localPosition = new Vector2 (0, -12f);
		}
		if (r == 3) {
			Window.transform.localPosition = new Vector2 (0, 10f);
		}
		Window.transform.DOLocalMove (new Vector2 (-2.79f, -0.3723525f), 0.5f);
		Window.GetComponent<SpriteRenderer> ().sprite = window_list [i];
		PlayerPrefs.SetInt ("window_icon1", 1);
		PlayerPrefs.SetString ("window_change1", Window.GetComponent<SpriteRenderer> ().sprite.name);
		Debug.Log (Window.GetComponent<SpriteRenderer> ().sprite.name);
		GameObject.Find ("window_sparkle").GetComponent<ParticleSystem> ().Play ();
		if (Book.GetComponent<SpriteRenderer> ().sprite == null) {
			Helper.Instance.enable_disable_objects (Book_sign, true, 1.5f);
		}
	}
	/// <summary>
	/// Same flow for the bookshelf, using bookshelf_list and the "book_*" keys, and shows
	/// Painting_sign if the painting is still empty.
	/// </summary>
	public void Book_list (int i)
	{
		int r = Random.Range (1, 4);
		bookshelf_panel.SetActive (true);
		Book_sign.SetActive (false);
		if (r == 1) {
			Book.transform.localPosition = new Vector2 (-10f, 0);
		}
		if (r == 2) {
			Book.transform.localPosition = new Vector2 (0, -12f);
		}
		if (r == 3) {
			Book.transform.localPosition = new Vector2 (0, 10f);
		}
		Book.transform.DOLocalMove (new Vector2 (1.53679f, 1.02f), 0.5f);
		Book.GetComponent<SpriteRenderer> ().sprite = bookshelf_list [i];
		PlayerPrefs.SetInt ("book_icon1", 1);
		PlayerPrefs.SetString ("book_change1", Book.GetComponent<SpriteRenderer> ().sprite.name);
		Debug.Log (Book.GetComponent<SpriteRenderer> ().sprite.name);
		GameObject.Find ("bookshelf_sparkle").GetComponent<ParticleSystem> ().Play ();
		if (Painting.GetComponent<SpriteRenderer> ().sprite == null) {
			Helper.Instance.enable_disable_objects (Painting_sign, true, 1.5f);
		}
	}
	/// <summary>
	/// Same flow for the painting. It saves the "painting_*" keys and shows Clock_sign if the clock
	/// is still empty.
	/// </summary>
	public void Painting_list (int i)
	{
		int r = Random.Range (1, 4);
		painting_panel.SetActive (true);
		Painting_sign.SetActive (false);
		if (r == 1) {
			Painting.transform.localPosition = new Vector2 (-10f, 0);
		}
		if (r == 2) {
			Painting.transform.localPosition = new Vector2 (0, -12f);
		}
		if (r == 3) {
			Painting.transform.localPosition = new Vector2 (0, 10f);
		}
		Painting.transform.DOLocalMove (new Vector2 (1.53679f, 1.03f), 0.5f);
		Painting.GetComponent<SpriteRenderer> ().sprite = painting_list [i];
		PlayerPrefs.SetInt ("painting_icon1", 1);
		PlayerPrefs.SetString ("painting_change1", Painting.GetComponent<SpriteRenderer> ().sprite.name);
		Debug.Log (Painting.GetComponent<SpriteRenderer> ().sprite.name);
		GameObject.Find ("painting_sparkle").GetComponent<ParticleSystem> ().Play ();
		if (Clock.GetComponent<SpriteRenderer> ().sprite == null) {
			Helper.Instance.enable_disable_objects (Clock_sign, true, 1.5f);
		}
	}
	/// <summary>
	/// Same flow for the clock. It saves the "clock_*" keys and shows Vase_sign if the vase is
	/// still empty.
	/// </summary>
	public void Clock_list (int i)
	{
		int r = Random.Range (1, 4);
		clock_panel.SetActive (true);
		Clock_sign.SetActive (false);
		if (r == 1) {
			Clock.transform.localPosition = new Vector2 (-10f, 0);
		}
		if (r == 2) {
			Clock.transform.localPosition = new Vector2 (0, -12f);
		}
		if (r == 3) {
			Clock.transform.localPosition = new Vector2 (0, 10f);
		}
		Clock.transform.DOLocalMove (new Vector2 (5.45679f, 1.767648f), 0.5f);
		Clock.GetComponent<SpriteRenderer> ().sprite = clock_list [i];
		PlayerPrefs.SetInt ("clock_icon1", 1);
		PlayerPrefs.SetString ("clock_change1", Clock.GetComponent<SpriteRenderer> ().sprite.name);
		Debug.Log (Clock.GetComponent<SpriteRenderer> ().sprite.name);
		GameObject.Find ("clock_sparkle").GetComponent<ParticleSystem> ().Play ();
		if (Vase.GetComponent<SpriteRenderer> ().sprite == null) {
			Helper.Instance.enable_disable_objects (Vase_sign, true, 1.5f);
		}
	}
	/// <summary>
	/// Same flow for the vase. It saves the "vase_*" keys and shows Couch_sign if the couch is
	/// still empty.
	/// </summary>
	public void Vase_list (int i)
	{
		int r = Random.Range (1, 4);
		vase_panel.SetActive (true);
		Vase_sign.SetActive (false);
		if (r == 1) {
			Vase.transform.localPosition = new Vector2 (-10f, 0);
		}
		if (r == 2) {
			Vase.transform.localPosition = new Vector2 (0, -12f);
		}
		if (r == 3) {
			Vase.transform.localPosition = new Vector2 (0, 10f);
		}
		Vase.transform.DOLocalMove (new Vector2 (1.18f, -0.53f), 0.5f);
		Vase.GetComponent<SpriteRenderer> ().sprite = vase_list [i];
		PlayerPrefs.SetInt ("vase_icon1", 1);
		PlayerPrefs.SetString ("vase_change1", Vase.GetComponent<SpriteRenderer> ().sprite.name);
		Debug.Log (Vase.GetComponent<SpriteRenderer> ().sprite.name);
		GameObject.Find ("vase_sparkle").GetComponent<ParticleSystem> ().Play ();
		if (Couch.GetComponent<SpriteRenderer> ().sprite == null) {
			Helper.Instance.enable_disable_objects (Couch_sign, true, 1.5f);
		}
	}
	/// <summary>
	/// Same flow for the couch. It saves the "couch_*" keys and shows Table_sign if the table is
	/// still empty.
	/// </summary>
	public void Couch_list (int i)
	{
		int r = Random.Range (1, 4);
		couch_panel.SetActive (true);
		Couch_sign.SetActive (false);
		if (r == 1) {
			Couch.transform.localPosition = new Vector2 (-10f, 0);
		}
		if (r == 2) {
			Couch.transform.localPosition = new Vector2 (0, -12f);
		}
		if (r == 3) {
			Couch.transform.localPosition = new Vector2 (0, 10f);
		}
		Couch.transform.DOLocalMove (new Vector2 (1.12f, -0.3f), 0.5f);
		Couch.GetComponent<SpriteRenderer> ().sprite = couch_list [i];
		PlayerPrefs.SetInt ("couch_icon1", 1);
		PlayerPrefs.SetString ("couch_change1", Couch.GetComponent<SpriteRenderer> ().sprite.name);
		Debug.Log (Couch.GetComponent<SpriteRenderer> ().sprite.name);
		GameObject.Find ("couch_sparkle").GetComponent<ParticleSystem> ().Play ();
		if (Table.GetComponent<SpriteRenderer> ().sprite == null) {
			Helper.Instance.enable_disable_objects (Table_sign, true, 1.5f);
		}
	}
	/// <summary>
	/// Same flow for the table; as the end of the chain it shows no next sign.
	/// </summary>
	public void Table_list (int i)
	{
		int r = Random.Range (1, 4);
		table_panel.SetActive (true);
		Table_sign.SetActive (false);
		if (r == 1) {
			Table.transform.localPosition = new Vector2 (-10f, 0);
		}
		if (r == 2) {
			Table.transform.localPosition = new Vector2 (0, -12f);
		}
		if (r == 3) {
			Table.transform.localPosition = new Vector2 (0, 10f);
		}
		Table.transform.DOLocalMove (new Vector2 (1.66f, -0.25f), 0.5f);
		Table.GetComponent<SpriteRenderer> ().sprite = table_list [i];
		PlayerPrefs.SetInt ("table_icon1", 1);
		PlayerPrefs.SetString ("table_change1", Table.GetComponent<SpriteRenderer> ().sprite.name);
		Debug.Log (Table.GetComponent<SpriteRenderer> ().sprite.name);
		GameObject.Find ("table_sparkle").GetComponent<ParticleSystem> ().Play ();
	}
	/// <summary>
	/// Same flow for the light, saved under the "light_*" keys; it reveals no other sign.
	/// </summary>
	public void Light_list (int i)
	{
		int r = Random.Range (1, 4);
		light_panel.SetActive (true);
		Light_sign.SetActive (false);
		if (r == 1) {
			Light.transform.localPosition = new Vector2 (-10f, 0);
		}
		if (r == 2) {
			Light.transform.localPosition = new Vector2 (0, -12f);
		}
		if (r == 3) {
			Light.transform.localPosition = new Vector2 (0, 10f);
		}
		Light.transform.DOLocalMove (new Vector2 (1.35f, -0.34f), 0.5f);
		Light.GetComponent<SpriteRenderer> ().sprite = light_list [i];
		PlayerPrefs.SetInt ("light_icon1", 1);
		PlayerPrefs.SetString ("light_change1", Light.GetComponent<SpriteRenderer> ().sprite.name);
		Debug.Log (Light.GetComponent<SpriteRenderer> ().sprite.name);
		GameObject.Find ("light_sparkle").GetComponent<ParticleSystem> ().Play ();
	}
	
	/// <summary>
	/// Writes int 0 to every key in prefnames, so the icon flags no longer equal 1 and Start treats
	/// those nine items as not chosen. Light's keys are untouched.
	/// </summary>
	void restat ()
	{
		for (int i = 0; i < prefnames.Length; i++) {
			PlayerPrefs.SetInt (prefnames [i], 0);
			Debug.Log (PlayerPrefs.GetInt (prefnames [i]));
			Debug.Log (PlayerPrefs.GetString (prefnames [i] + "player pref name"));
		}
	}
	/// <summary>
	/// After 0.3 s, hides the purchase dialog and re-enables the lock object's button and collider
	/// that LockIcon disabled. GameObject.Find only finds active objects, so the lock must still be
	/// active here.
	/// </summary>
	IEnumerator Close()
	{
		yield return new WaitForSeconds (0.3f);
		Purchaze_Pannel.SetActive (false);
		GameObject.Find (GetName._currentObj).GetComponent<tk2dButton> ().enabled = true; 
		GameObject.Find (GetName._currentObj).GetComponent<BoxCollider> ().enabled = true; 
	} 
	/// <summary>
	/// Buys the lock named by GetName._currentObj at the price shown in Coin_purchazed. Example:
	/// revenue 1500 and price "1000" take the second branch, leaving 500; revenue 150 and price
	/// "200" show the not-purchased panel instead. Revenue does not change inside the first branch,
	/// so at most one branch runs.
	/// </summary>
	IEnumerator Coin()
	{
		if (PlayerPrefs.GetInt ("revenue") < int.Parse (Coin_purchazed.GetComponent<tk2dTextMesh> ().text)) {
			yield return new WaitForSeconds (0.3f);
			Purchaze_Pannel.SetActive (false);
			Not_Purched.SetActive (true);
		}
		
		if (PlayerPrefs.GetInt ("revenue") >= int.Parse (Coin_purchazed.GetComponent<tk2dTextMesh> ().text)) {
			// Revenue is read three times here; nothing between those reads changes it, so the
			// subtraction uses the same balance the check passed.
			PlayerPrefs.SetInt ("revenue", PlayerPrefs.GetInt ("revenue") - int.Parse (Coin_purchazed.GetComponent<tk2dTextMesh> ().text));
			Coin_text.GetComponent<tk2dTextMesh> ().text = PlayerPrefs.GetInt ("revenue").ToString ();
			// Saving the lock name as a key set to 1 is what locks reads on the next Start, as
			// "lockIcon_dr" + i.
			PlayerPrefs.SetInt (GetName._currentObj, 1);
			// The parent button is enabled before the lock object is deactivated, because Find
			// cannot locate the object once it is inactive.
			GameObject.Find (GetName._currentObj).transform.parent.GetComponent<tk2dButton> ().enabled = true;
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
	IEnumerator Video()
	{
		yield return new WaitForSeconds (0.3f);
		
	}
	/// <summary>
	/// Stores this scene's name in GameManager.Instance.Scene_mini, then loads "main" after 0.3 s.
	/// </summary>
	IEnumerator Miniegame()
	{
		GameManager.Instance.Scene_mini = "drawingroom"; 
		yield return new WaitForSeconds (0.3f);
		Application.LoadLevel ("main");
		GameObject.Find ("bg_sound").GetComponent<AudioSource> ().mute = true;
	}
	/// <summary>
	/// Sets the price for the lock named by GetName._currentObj: "200" for lockIcon_dr1 and "1000"
	/// for lockIcon_dr2 to lockIcon_dr9. After 0.3 s it shows the purchase dialog and disables that
	/// lock's button and collider so it can't be tapped again while the dialog is open. For any
	/// other name, it only closes the panels and room colliders.
	/// </summary>
	IEnumerator LockIcon()
	{
		// Room colliders stay disabled until Ok or ok1 runs, so the purchase flow must end in one
		// of them.
		close_all_panel ();
		close_all_colider ();
		if (GetName._currentObj == "lockIcon_dr1") {
			Coin_purchazed.GetComponent<tk2dTextMesh> ().text = "200";
			yield return new WaitForSeconds (0.3f);
			Purchaze_Pannel.SetActive (true);
			GameObject.Find (GetName._currentObj).GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find (GetName._currentObj).GetComponent<BoxCollider> ().enabled = false;
		}
		if (GetName._currentObj == "lockIcon_dr2") {
			Coin_purchazed.GetComponent<tk2dTextMesh> ().text = "1000";
			yield return new WaitForSeconds (0.3f);
			Purchaze_Pannel.SetActive (true);
			GameObject.Find (GetName._currentObj).GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find (GetName._currentObj).GetComponent<BoxCollider> ().enabled = false;
		}
		if (GetName._currentObj == "lockIcon_dr3") {
			Coin_purchazed.GetComponent<tk2dTextMesh> ().text = "1000";
			yield return new WaitForSeconds (0.3f);
			Purchaze_Pannel.SetActive (true);
			GameObject.Find (GetName._currentObj).GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find (GetName._currentObj).GetComponent<BoxCollider> ().enabled = false;
		}
		if (GetName._currentObj == "lockIcon_dr4") {
			Coin_purchazed.GetComponent<tk2dTextMesh> ().text = "1000";
			yield return new WaitForSeconds (0.3f);
			Purchaze_Pannel.SetActive (true);
			GameObject.Find (GetName._currentObj).GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find (GetName._currentObj).GetComponent<BoxCollider> ().enabled = false;
		}
		if (GetName._currentObj == "lockIcon_dr5") {
			Coin_purchazed.GetComponent<tk2dTextMesh> ().text = "1000";
			yield return new WaitForSeconds (0.3f);
			Purchaze_Pannel.SetActive (true);
			GameObject.Find (GetName._currentObj).GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find (GetName._currentObj).GetComponent<BoxCollider> ().enabled = false;
		}
		if (GetName._currentObj == "lockIcon_dr6") {
			Coin_purchazed.GetComponent<tk2dTextMesh> ().text = "1000";
			yield return new WaitForSeconds (0.3f);
			Purchaze_Pannel.SetActive (true);
			GameObject.Find (GetName._currentObj).GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find (GetName._currentObj).GetComponent<BoxCollider> ().enabled = false;
		}
		if (GetName._currentObj == "lockIcon_dr7") {
			Coin_purchazed.GetComponent<tk2dTextMesh> ().text = "1000";
			yield return new WaitForSeconds (0.3f);
			Purchaze_Pannel.SetActive (true);
			GameObject.Find (GetName._currentObj).GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find (GetName._currentObj).GetComponent<BoxCollider> ().enabled = false;
		}
		if (GetName._currentObj == "lockIcon_dr8") {
			Coin_purchazed.GetComponent<tk2dTextMesh> ().text = "1000";
			yield return new WaitForSeconds (0.3f);
			Purchaze_Pannel.SetActive (true);
			GameObject.Find (GetName._currentObj).GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find (GetName._currentObj).GetComponent<BoxCollider> ().enabled = false;
		}
		if (GetName._currentObj == "lockIcon_dr9") {
			Coin_purchazed.GetComponent<tk2dTextMesh> ().text = "1000";
			yield return new WaitForSeconds (0.3f);
			Purchaze_Pannel.SetActive (true);
			GameObject.Find (GetName._currentObj).GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find (GetName._currentObj).GetComponent<BoxCollider> ().enabled = false;
		}
	} 
	/// <summary>
	/// Dismisses the not-purchased panel after 0.2 s. After another 0.5 s it re-enables the room
	/// colliders, and 0.2 s later it clears list_on_check, hides all panels and re-enables the
	/// lock's button and collider, 0.9 s in all.
	/// </summary>
	IEnumerator ok1()
	{
		yield return new WaitForSeconds (0.2f);
		Not_Purched.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		Wall.GetComponent<BoxCollider> ().enabled = true;
		Floor.GetComponent<BoxCollider> ().enabled = true;
		Window.GetComponent<BoxCollider> ().enabled = true; 
		Book.GetComponent<BoxCollider> ().enabled = true;
		Painting.GetComponent<BoxCollider> ().enabled = true;
		Clock.GetComponent<BoxCollider> ().enabled = true;
		Vase.GetComponent<BoxCollider> ().enabled = true;
		Couch.GetComponent<BoxCollider> ().enabled = true;
		Table.GetComponent<BoxCollider> ().enabled = true;
		yield return new WaitForSeconds (0.2f);
		
		list_on_check = false;
		close_all_panel ();
		// Like Close, this needs the lock object named by GetName._currentObj to still be active,
		// which holds after a failed purchase because Coin only deactivates it on success.
		GameObject.Find (GetName._currentObj).GetComponent<tk2dButton> ().enabled = true; 
		GameObject.Find (GetName._currentObj).GetComponent<BoxCollider> ().enabled = true;
	}
}
