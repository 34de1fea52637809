/*
 * Runs the pause menu. pause asks the Android activity for an ad, tweens the menu buttons out and
 * enables their colliders, and disables the tk2dButtons under "Things" so play input stops. close
 * reverses this: it disables the colliders, tweens the buttons back onto PauseBtn, and re-enables
 * Things. home, restart and back wait half a second, then load a scene by build index. Every
 * object is found by name, so renaming one in the scene breaks that step.
 */
using UnityEngine;

using System.Collections;
using DG.Tweening;
using Random = UnityEngine.Random;
using UnityEngine.UI;
public class Pause_Menu_New : MonoBehaviour
{
    
    /// <summary>
    /// Chooses which side the home button slides to: −0.86 on local X when true, +0.86 when false.
    /// </summary>
    public bool Right;

    void Start()
    {

    }
    /// <summary>
    /// Colliders go off first, so the buttons cannot be clicked during the half-second return
    /// tween.
    /// </summary>
    public void close()
    {
        for (int j = 0; j < GameObject.Find("PauseBtn").transform.childCount; j++)
        {
            GameObject.Find("PauseBtn").transform.GetChild(j).GetComponent<BoxCollider>().enabled = false;
        }
        // DOMove uses world positions, so each button ends exactly on PauseBtn wherever it slid
        // to.
        GameObject.Find("rate").transform.DOMove(GameObject.Find("PauseBtn").transform.position, 0.5f);
        GameObject.Find("back").transform.DOMove(GameObject.Find("PauseBtn").transform.position, 0.5f);
        GameObject.Find("home").transform.DOMove(GameObject.Find("PauseBtn").transform.position, 0.5f);
        GameObject.Find("restart").transform.DOMove(GameObject.Find("PauseBtn").transform.position, 0.5f);
        GameObject.Find("close").transform.DOMove(GameObject.Find("PauseBtn").transform.position, 0.5f);
        PressSound();
        StartCoroutine(things());
    }

    IEnumerator things()
    {
        // Play buttons come back after 0.3 s, before the 0.5 s return tween ends.
        yield return new WaitForSeconds(0.3f);
        for (int l = 0; l < GameObject.Find("Things").transform.childCount; l++)
        {
            GameObject.Find("Things").transform.GetChild(l).GetComponent<tk2dButton>().enabled = true;
        }
    }

    public void pause()
    {
        // Requires the current Android activity to define adPause.
        using (AndroidJavaClass playerclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = playerclass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                //调用android大厅的方法
                jo.Call("adPause");
            }
        }

        Debug.Log("游戏暂停");
        PressSound();
        if (Right)
        {
            // Local Y targets fan the buttons out from PauseBtn. Home moves on X instead.
            GameObject.Find("rate").transform.DOLocalMoveY(-2.31f, 0.5f);
            GameObject.Find("back").transform.DOLocalMoveY(-1.53f, 0.5f);
            GameObject.Find("home").transform.DOLocalMoveX(-0.86f, 0.5f);
            GameObject.Find("restart").transform.DOLocalMoveY(-0.78f, 0.5f);
            GameObject.Find("close").transform.DOLocalMoveY(-3.07f, 0.5f);
        }
        else
        {
            GameObject.Find("rate").transform.DOLocalMoveY(-2.31f, 0.5f);
            GameObject.Find("back").transform.DOLocalMoveY(-1.53f, 0.5f);
            GameObject.Find("home").transform.DOLocalMoveX(0.86f, 0.5f);
            GameObject.Find("restart").transform.DOLocalMoveY(-0.78f, 0.5f);
            GameObject.Find("close").transform.DOLocalMoveY(-3.07f, 0.5f);
        }
        // The menu buttons are children of PauseBtn, and each needs a BoxCollider or this loop
        // throws.
        for (int j = 0; j < GameObject.Find("PauseBtn").transform.childCount; j++)
        {
            GameObject.Find("PauseBtn").transform.GetChild(j).GetComponent<BoxCollider>().enabled = true;

        }
        // Each child of Things must have a tk2dButton.
        for (int l = 0; l < GameObject.Find("Things").transform.childCount; l++)
        {
            GameObject.Find("Things").transform.GetChild(l).GetComponent<tk2dButton>().enabled = false;
        }

    }


    public void home()
    {
        PressSound();
        StartCoroutine(w_home());
    }
    public void restart()
    {
        PressSound();
        StartCoroutine(w_restart());
    }
    public void back()
    {
        PressSound();
        StartCoroutine(w_back());
    }
    /// <summary>
    /// Despite its name, rate makes the same adQuit call to the activity as GameCtrl.AdQuit.
    /// </summary>
    public void rate()
    {
        PressSound();
        using (AndroidJavaClass playerclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = playerclass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                //调用android大厅的方法
                jo.Call("adQuit");
            }
        }

        Debug.Log("退出游戏");
    }
    public void PressSound()
    {
    }

    IEnumerator w_rate()
    {
        yield return new WaitForSeconds(0.5f);
    }
    IEnumerator w_back()
    {
        yield return new WaitForSeconds(0.5f);
        // Loads build index 1 after the button press.
        Application.LoadLevel(1);
    }
    IEnumerator w_restart()
    {
        yield return new WaitForSeconds(0.5f);
        // Reloads the scene that is open now, which restarts the level.
        Application.LoadLevel(Application.loadedLevel);
    }
    IEnumerator w_home()
    {
        yield return new WaitForSeconds(0.5f);
        // Loads build index 10.
        Application.LoadLevel(10);
    }
 
    /// <summary>
    /// Opens the facebook link of the first Links_Fun found. That string is set by its
    /// account_links, so an account with no links opens whatever value it already held.
    /// </summary>
    public void facebook()
    {
        print(FindObjectOfType<Links_Fun>().facebook);
        Application.OpenURL(FindObjectOfType<Links_Fun>().facebook);
    }
}
