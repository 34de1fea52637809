/*
 * Asks the host Android activity, through Unity's Java bridge, to run its adQuit method and then
 * logs it; Pause_Menu_New.rate makes the same call.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;
using Random = UnityEngine.Random;


public class GameCtrl : MonoBehaviour
{
 
    // Use this for initialization
    void Start()
    {
    }
    public void AdQuit()
    {

        // The using blocks dispose the Java class and activity handles as soon as the call
        // returns.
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

}
