// The start: does the host's part for the game's opening. It sets the build list, builds the scenes
// 0_mainMenu, 1_loading and 2_selection when they load, and plays them as a player would.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Parents with worldPositionStays false, so the child's local position, rotation and scale
    /// stay as new, at zero offset from the parent, instead of keeping a world placement.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        return go;
    }

    /// <summary>
    /// The BoxCollider goes on the same object as the tk2dButton, which gets the object and message
    /// name passed in, so several buttons can share one target.
    /// </summary>
    static GameObject Button(string name, GameObject target, string message, GameObject parent = null)
    {
        GameObject go = Make(name, parent);
        go.AddComponent<BoxCollider>();
        tk2dButton button = go.AddComponent<tk2dButton>();
        button.targetObject = target;
        button.messageName = message;
        return go;
    }

    static void Sound(string name)
    {
        Make(name).AddComponent<AudioSource>();
    }

    static void BuildMainMenu()
    {
        Make("Helper").AddComponent<Helper>();
        // Only made when no s_bg exists yet, so loading the main menu again while an earlier one
        // is still around does not add a second background sound.
        if (GameObject.Find("s_bg") == null) Sound("s_bg");
        Sound("s_click_ui");
        Make("packing_machine").AddComponent<SpriteRenderer>();
        Make("packing_machine_back").AddComponent<SpriteRenderer>();
        GameObject menu = Make("MainMenu");
        menu.AddComponent<MainMenu>();
        Button("play", menu, "Loading");
    }

    static void BuildLoading()
    {
        Make("DepthMask").AddComponent<SpriteRenderer>();
        Make("Loading").AddComponent<Loading>();
    }

    static void BuildSelection()
    {
        Make("Helper").AddComponent<Helper>();
        Sound("s_click_ui");
        Sound("s_coin");
        Make("p_coin").AddComponent<ParticleSystem>();
        Make("c_text").AddComponent<tk2dTextMesh>();
        GameObject manager = Make("SelectionManager");
        // Five buttons, factory1 to factory5, each using its own name as the message to the
        // SelectionManager object.
        for (int i = 1; i <= 5; i++) Button("factory" + i, manager, "factory" + i);
        // Locations run from 2 to 5 only; each location button sends loc2 to loc5 and gets a child
        // object with that same name.
        for (int i = 2; i <= 5; i++)
        {
            GameObject location = Button("location" + i, manager, "loc" + i);
            location.AddComponent<SpriteRenderer>();
            location.AddComponent<_2dxFX_Shiny_Reflect>();
            Make("loc" + i, location);
        }
        GameObject panel = Make("reward_panel");
        // The panel starts at zero scale; Main prints its x scale after the selection scene has
        // run.
        panel.transform.localScale = Vector3.zero;
        SelectionManager selection = manager.AddComponent<SelectionManager>();
        Make("EventSystem").AddComponent<UnityEngine.EventSystems.EventSystem>();
        // Made after SelectionManager is added, because the listener is bound to that instance's
        // RewardClaim.
        Make("claim", panel).AddComponent<UnityEngine.UI.Button>().onClick.AddListener(selection.RewardClaim);
    }

    public static void Main()
    {
        // Reset comes first so the build list and state start empty before the scene names are
        // added.
        Player.Reset();
        // List position is the build index: 0_mainMenu is 0, 1_loading is 1, 2_selection is 2, up
        // to 3_GamePlay_Factory_5 at 8, which the sceneLoaded handler prints.
        Player.BuildList.AddRange(new[] { "0_mainMenu", "1_loading", "2_selection", "3_0_DesignGamePlay",
            "3_GamePlay_Factory_1", "3_GamePlay_Factory_2", "3_GamePlay_Factory_3", "3_GamePlay_Factory_4", "3_GamePlay_Factory_5" });
        // Subscribed before the first LoadScene so the main menu is built by the same handler as
        // the later scenes.
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            Console.WriteLine("scene loaded: " + scene.name + " (build index " + scene.buildIndex + ")");
            if (scene.name == "0_mainMenu") BuildMainMenu();
            if (scene.name == "1_loading") BuildLoading();
            if (scene.name == "2_selection") BuildSelection();
        };

        SceneManager.LoadScene("0_mainMenu");
        Player.Run(3.5f);
        Console.WriteLine("packing machine shows " + GameObject.Find("packing_machine").GetComponent<SpriteRenderer>().sprite.name);

        Player.Click(GameObject.Find("play"));
        // Steps single frames until 2_selection is active, at most 600 frames; if that scene never
        // becomes active it goes on after the 600th.
        for (int i = 0; i < 600 && SceneManager.GetActiveScene().name != "2_selection"; i++) Player.Frame();
        Player.Run(1f);
        Console.WriteLine("reward panel scale " + GameObject.Find("reward_panel").transform.localScale.x);

        Player.Click(GameObject.Find("claim"));
        Player.Run(3f);
        Console.WriteLine("coins shown: " + GameObject.Find("c_text").GetComponent<tk2dTextMesh>().text);
    }
}
