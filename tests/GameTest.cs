using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test starts from a fresh engine (Player.Reset) and empty PlayerPrefs kept in a temporary
/// folder, and builds its scene as Unity would: objects named as the scripts find them.
/// </summary>
public abstract class GameTest
{
    static GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_DIR", Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId));
    }

    protected GameTest()
    {
        Player.Reset();
        PlayerPrefs.DeleteAll();
    }

    /// <summary>A new object under parent (or at the root) with the given components.</summary>
    protected static GameObject Make(string name, GameObject parent = null, params Type[] components)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        foreach (Type t in components) go.GetType().GetMethod("AddComponent").MakeGenericMethod(t).Invoke(go, null);
        return go;
    }

    /// <summary>A tk2d button that sends message to target.</summary>
    protected static GameObject Button(string name, GameObject target, string message, GameObject parent = null)
    {
        GameObject go = Make(name, parent, typeof(BoxCollider), typeof(tk2dButton));
        go.GetComponent<tk2dButton>().targetObject = target;
        go.GetComponent<tk2dButton>().messageName = message;
        return go;
    }

    /// <summary>A UI Button whose onClick calls call.</summary>
    protected static GameObject UiButton(string name, UnityEngine.Events.UnityAction call)
    {
        GameObject go = Make(name, null, typeof(UnityEngine.UI.Button));
        go.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(call);
        return go;
    }

    /// <summary>Clicks a UI Button whose onClick calls target's method with args, as a scene wires it.</summary>
    protected static void ClickUi(MonoBehaviour target, string method, params object[] args)
    {
        Player.Click(UiButton(method, () => target.GetType().GetMethod(method).Invoke(target, args)));
    }

    /// <summary>An object with an AudioSource, as the game's named sounds are.</summary>
    protected static AudioSource Sound(string name)
    {
        return Make(name, null, typeof(AudioSource)).GetComponent<AudioSource>();
    }

    /// <summary>Loads a scene of the build list now, as the first frame of a run would.</summary>
    protected static void Load(string scene)
    {
        if (!Player.BuildList.Contains(scene)) Player.BuildList.Add(scene);
        UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
        Player.Frame();
    }

    protected static string ActiveScene { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; } }
}
