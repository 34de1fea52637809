/*
 * Records the clicked object's name in the static _currentObj and in GameManager2.selection_name.
 * Because these are shared, the most recent click wins. The "s_up" sound plays only in the
 * "CardGame" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GetName: MonoBehaviour {
	public static string _currentObj;
	public static string _currentObj2;
	public static int counter = 0;

	void OnMouseDown()
	{
		_currentObj = this.gameObject.transform.name;
		 
		GameManager2.Instance.selection_name = this.gameObject.name;
		print(_currentObj+ string.Empty);
		if (SceneManager.GetActiveScene ().name == "CardGame") {
			Helper.Instance.PlaySound ("s_up", 0f);
		} 
	}
}
