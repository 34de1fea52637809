/*
 * Loading screen that slides DepthMask to x 3.15 over three seconds after a one-second delay. Four
 * seconds after start, it asynchronously loads the scene named in GetName._currentObj, or the
 * selection scene when that name is empty.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
public class Loading : MonoBehaviour
{
	void Start()
	{
		GameObject.Find("DepthMask").transform.DOMoveX(3.15f, 3f).SetEase(Ease.Linear).SetDelay(1);
		print(GetName._currentObj);
		StartCoroutine(Load());
	}

	IEnumerator Load()
	{
		// The two waits total four seconds, matching the end of the DepthMask slide.
		yield return new WaitForSeconds(3f);
		yield return new WaitForSeconds(1);

		// Only the listed names load a scene; any other non-empty value leaves the loading screen
		// showing.
		if (GetName._currentObj == string.Empty || GetName._currentObj == null) {
			SceneManager.LoadSceneAsync ("2_selection");
		} 
		if (GetName._currentObj == "3_GamePlay_Factory_1") {
			SceneManager.LoadSceneAsync ("3_GamePlay_Factory_1");

		}
		if (GetName._currentObj == "3_GamePlay_Factory_2") {
			SceneManager.LoadSceneAsync ("3_GamePlay_Factory_2");
		} 
		if (GetName._currentObj == "3_GamePlay_Factory_3") {
			SceneManager.LoadSceneAsync ("3_GamePlay_Factory_3");
		} 
		if (GetName._currentObj == "3_GamePlay_Factory_4") {
			SceneManager.LoadSceneAsync ("3_GamePlay_Factory_4");
		} 
		if(GetName._currentObj == "3_GamePlay_Factory_5") {
			SceneManager.LoadSceneAsync ("3_GamePlay_Factory_5");
		}
		if(GetName._currentObj == "3_0_DesignGamePlay") {
			SceneManager.LoadSceneAsync ("3_0_DesignGamePlay");
		}

	}
}
