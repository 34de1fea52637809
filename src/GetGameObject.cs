/*
 * Stores whichever object with this component was clicked last in one shared static field.
 */
using UnityEngine;

public class GetGameObject : MonoBehaviour {
	public static GameObject go;
	void Start () {
	
	}

	void OnMouseDown(){
		go = gameObject;
	}
}
