/*
 * Swings the object about z between -rotationvalue and +rotationvalue. Example: with rotationvalue
 * 10 the object first turns -10 degrees, then rotates linearly to +10 over time seconds and back,
 * forever.
 */
using UnityEngine;

public class Rotstion : MonoBehaviour {
	public float rotationvalue = 0f;
	public float time = 0.5f;

	// Use this for initialization
	void Start () {

		// Turning to the negative side first makes the ping-pong centred on the starting angle.
		float x = rotationvalue * -1f;
		this.gameObject.transform.Rotate (new Vector3 (0f, 0f, x));
		iTween.RotateTo (this.gameObject, iTween.Hash ("z", rotationvalue , "time",time,"looptype","pingpong", "easetype", iTween.EaseType.linear));
	}

	// Update is called once per frame
	void Update () {

	}
}
