/*
 * Logs a line for each of the keys f1 to f5 whose saved value is exactly 1 (SelectionManager sets
 * them when a factory is first opened); missing keys read as 0, so nothing is logged for factories
 * never opened.
 */
using UnityEngine;

public class FactoryController : MonoBehaviour 
{
	// Use this for initialization
	void Start () {
	
		if(PlayerPrefs.GetInt("f1")==1)
		{
			print ("{facctory 1 is now working }");
		}
		if(PlayerPrefs.GetInt("f2")==1)
		{
			print ("{facctory 2 is now working }");
		}
		if(PlayerPrefs.GetInt("f3")==1)
		{
			print ("{facctory 3 is now working }");
		}
		if(PlayerPrefs.GetInt("f4")==1)
		{
			print ("{facctory 4 is now working }");
		}
		if(PlayerPrefs.GetInt("f5")==1)
		{
			print ("{facctory 5 is now working }");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
