/*
 * Runs the menu scene's startup and button actions. Start keeps the "s_bg" music object alive
 * across scene loads and starts it playing. After a one-second wait it gives the packing machine a
 * random look, then starts itself again, so the swap repeats for as long as the object lives. Mute
 * flips the stored "sound" preference, where 0 means on and 1 means off. The other handlers play a
 * click sound through Helper and open links or load the loading scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public GameObject revokeConsent;

    private void Awake()
    {
    }

    // The "s_bg" kept alive by the first visit. A later visit loads the scene's own copy again,
    // which is removed so that one track plays on.
    static GameObject music;

    IEnumerator Start()
    {
        foreach (AudioSource source in FindObjectsOfType<AudioSource>())
        {
            if (music != null && source.gameObject != music && source.name == "s_bg")
            {
                DestroyImmediate(source.gameObject);
            }
        }
        music = GameObject.Find("s_bg");

        // Keeping "s_bg" across scene loads lets the music carry on into later scenes, which is
        // why the scene-name checks below can find it there.
        DontDestroyOnLoad(GameObject.Find("s_bg"));

        GameObject.Find("s_bg").GetComponent<AudioSource>().enabled = true;

        if (!GameObject.Find("s_bg").GetComponent<AudioSource>().isPlaying)
        {
            GameObject.Find("s_bg").GetComponent<AudioSource>().Play();
        }
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Time.timeScale = 1;

        yield return new WaitForSeconds(1);

        // The integer overload excludes the upper bound, so this picks 1 to 6. The same number
        // picks both the front sprite and its matching "_back" sprite.
        var random = Random.Range(1, 7);
        GetName._currentObj = string.Empty;

        GameObject.Find("packing_machine").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("_packing_machine/packing_machine_" + random);
        GameObject.Find("packing_machine_back").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("_packing_machine/packing_machine_" + random + "_back");

        // Each pass waits one second and then restarts, so the sprite swap and the sound checks
        // below run again about every second.
        StartCoroutine(Start());

        // This only acts in the five factory gameplay scenes: it plays the music when sound is on
        // (0) and stops it when sound is off (1).
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            if (SceneManager.GetActiveScene().name == "3_GamePlay_Factory_1" ||
                SceneManager.GetActiveScene().name == "3_GamePlay_Factory_2" ||
                SceneManager.GetActiveScene().name == "3_GamePlay_Factory_3" ||
                SceneManager.GetActiveScene().name == "3_GamePlay_Factory_4" ||
                SceneManager.GetActiveScene().name == "3_GamePlay_Factory_5")
            {
                GameObject.Find("s_bg").GetComponent<AudioSource>().Play();
                print("play sound");
            }
        }
        else if (PlayerPrefs.GetInt("sound") == 1)
        {
            if (SceneManager.GetActiveScene().name == "3_GamePlay_Factory_1" ||
                SceneManager.GetActiveScene().name == "3_GamePlay_Factory_2" ||
                SceneManager.GetActiveScene().name == "3_GamePlay_Factory_3" ||
                SceneManager.GetActiveScene().name == "3_GamePlay_Factory_4" ||
                SceneManager.GetActiveScene().name == "3_GamePlay_Factory_5")
            {
                GameObject.Find("s_bg").GetComponent<AudioSource>().Stop();
                print("play stop");
            }
        }
    }

    void Update()
    {
    }

    void Loading()
    {
        GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();
        SceneManager.LoadSceneAsync("1_loading");
    }

    void Mute()
    {
        // Before the first toggle, GetInt returns 0 for the missing key, so the first call turns
        // sound off and stores 1.
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            PlayerPrefs.SetInt("sound", 1);
            GameObject.Find("s_bg").GetComponent<AudioSource>().Stop();
        }
        else if (PlayerPrefs.GetInt("sound") == 1)
        {
            PlayerPrefs.SetInt("sound", 0);
            GameObject.Find("s_bg").GetComponent<AudioSource>().Play();
        }
    }

    void _restore()
    {
        Helper.Instance.PlaySound("s_click_ui");
    }

    void _remove()
    {
        Helper.Instance.PlaySound("s_click_ui");
    }

    void policy()
    {
        Helper.Instance.PlaySound("s_click_ui");
        Application.OpenURL(Helper.Instance.PolicyLink);
    }

    void rate()
    {
        Helper.Instance.PlaySound("s_click_ui");
        Application.OpenURL(Helper.Instance.RateLink);
    }

    void more()
    {
        Helper.Instance.PlaySound("s_click_ui");
        Application.OpenURL(Helper.Instance.MoreGameLink);
    }

    //gdpr
    public void gdpr()
    {
        Helper.Instance.PlaySound("s_click_ui");
    }
}
