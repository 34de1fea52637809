/*
 * Each pause-menu button carries this script. A click on its collider is sent, by the GameObject's
 * exact name, to the matching Pause_Menu_New method. Names that match none of the cases do
 * nothing.
 */
using UnityEngine;
using DG.Tweening;
using Random = UnityEngine.Random;

public class Pause_Menu_Get_Name : MonoBehaviour {
    [HideInInspector]
    public string name;

    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// OnMouseDown fires only if the object has a collider, which is why Pause_Menu_New turns these
	/// colliders on and off. Each match looks up the first Pause_Menu_New in the scene.
	/// </summary>
	void OnMouseDown() {
		name = gameObject.name;
        if (name == "PauseBtn")
        {
            FindObjectOfType<Pause_Menu_New>().pause();
        }
        if (name == "close")
        {
            FindObjectOfType<Pause_Menu_New>().close();
        }
        if (name == "home")
        {
            FindObjectOfType<Pause_Menu_New>().home();
        }
        if (name == "restart")
        {
            FindObjectOfType<Pause_Menu_New>().restart();
        }
        if (name == "back")
        {
            FindObjectOfType<Pause_Menu_New>().back();
        }
        if (name == "rate")
        {
            FindObjectOfType<Pause_Menu_New>().rate();
        }
        // The button named "fb" calls facebook().
        if (name == "fb")
        {
            FindObjectOfType<Pause_Menu_New>().facebook();
        }
	}
}
