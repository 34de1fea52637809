/*
 * Logs a line for each of the keys factory_1 to factory_5 whose saved value is exactly 1; missing
 * keys read as 0, so nothing is logged for factories never saved.
 */
using UnityEngine;

public class FactoryController : MonoBehaviour 
{
	// Use this for initialization
	void Start () {
	
		if(PlayerPrefs.GetInt("factory_1")==1)
		{
			print ("{facctory 1 is now working }");
		}
		if(PlayerPrefs.GetInt("factory_2")==1)
		{
			print ("{facctory 2 is now working }");
		}
		if(PlayerPrefs.GetInt("factory_3")==1)
		{
			print ("{facctory 3 is now working }");
		}
		if(PlayerPrefs.GetInt("factory_4")==1)
		{
			print ("{facctory 4 is now working }");
		}
		if(PlayerPrefs.GetInt("factory_5")==1)
		{
			print ("{facctory 5 is now working }");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
