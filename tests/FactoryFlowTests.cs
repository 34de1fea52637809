/*
 * Drives the selection screen, the design minigame, sound, score-to-coin conversion and background
 * tint through a simulated player. Each test fills a loaded scene by hand with the named objects
 * that the game scripts look up. It then advances single frames or seconds of game time with
 * Player and checks PlayerPrefs, component state, text and the active scene. Scene names must be
 * in Player.BuildList before anything loads them. PlayerPrefs carry unlocks, visits and coins from
 * one BuildSelection to the next within a test. Every test ends by requiring that Player.Errors
 * stayed empty.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using UButton = UnityEngine.UI.Button;

/// <summary>Jobs 4, 5, 15, 17 and 18: factory selection, design gameplay, music, score to coins, tint.</summary>
public class FactoryFlowTests : GameTest
{
    /// <summary>
    /// Unlock cost in coins, indexed by factory number, so Price[3] is 100000 for factory3; the
    /// tests read only indexes 2 to 5 because factory1 starts unlocked.
    /// </summary>
    static readonly int[] Price = { 0, 0, 50000, 100000, 150000, 200000 };

    /// <summary>
    /// The reward is off for every test, so the panel stays shut and the factory colliders stay on;
    /// only the reward test turns it back on.
    /// </summary>
    public FactoryFlowTests()
    {
        GameManager2.Instance.DailyReward = false;
    }

    static GameObject Find(string name) { return GameObject.Find(name); }

    static string CoinText { get { return Find("c_text").GetComponent<tk2dTextMesh>().text; } }

    static bool Playing(string name) { return Find(name).GetComponent<AudioSource>().isPlaying; }

    /// <summary>
    /// Returns true only when all five factory colliders match on, so a mix of states gives false.
    /// Colliders(false) being true means input on every factory is blocked.
    /// </summary>
    static bool Colliders(bool on)
    {
        for (int i = 1; i <= 5; i++)
            if (Find("factory" + i).GetComponent<BoxCollider>().enabled != on) return false;
        return true;
    }

    /// <summary>
    /// Makes a white sprite at (x, y, 0) with the given alpha; the design targets' glow copies
    /// start at alpha 0, which Glow later reads as their highlight.
    /// </summary>
    static SpriteRenderer Sprite(string name, GameObject parent, float x, float y, float alpha = 1)
    {
        SpriteRenderer sr = Make(name, parent, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        sr.transform.position = new Vector3(x, y, 0);
        sr.color = new Color(1, 1, 1, alpha);
        return sr;
    }

    /// <summary>
    /// BuildList entries are added only when missing, because tests call this several times.
    /// Factory1 is built unlocked with its shine on. Factories 2 to 5 are built disabled and greyed
    /// to 0.5, each with a loc child, so any unlock a test sees must come from the manager applying
    /// saved prefs.
    /// </summary>
    static SelectionManager BuildSelection()
    {
        foreach (string s in new[] { "0_mainMenu", "1_loading", "3_0_DesignGamePlay" })
            if (!Player.BuildList.Contains(s)) Player.BuildList.Add(s);
        for (int i = 1; i <= 5; i++)
            if (!Player.BuildList.Contains("3_GamePlay_Factory_" + i)) Player.BuildList.Add("3_GamePlay_Factory_" + i);
        Load("2_selection");
        Make("Helper", null, typeof(Helper));
        Sound("s_click_ui");
        Sound("s_coin");
        Make("p_coin", null, typeof(ParticleSystem));
        Make("c_text", null, typeof(tk2dTextMesh));
        Make("reward_panel").transform.localScale = Vector3.zero;
        GameObject sm = Make("SelectionManager", null, typeof(SelectionManager));
        Button("home", sm, "home");
        for (int i = 1; i <= 5; i++)
        {
            GameObject f = Button("factory" + i, sm, "factory" + i);
            // Spreads the factories at x = -4, -2, 0, 2, 4 so that each click hits only one of
            // them.
            f.transform.position = new Vector3(2 * i - 6, 0, 0);
            f.AddComponent<SpriteRenderer>();
            f.AddComponent<_2dxFX_Shiny_Reflect>().enabled = i == 1;
            f.AddComponent<GetName>();
            if (i == 1) continue;
            f.GetComponent<tk2dButton>().enabled = false;
            f.GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f, 1);
            Button("loc" + i, sm, "loc" + i, f);
        }
        // One frame lets the manager start and apply the saved unlocks before the test acts; test
        // LocationsCostTheirPriceAndStayBought relies on this after Player.Reset.
        Player.Frame();
        return sm.GetComponent<SelectionManager>();
    }

    /// <summary>
    /// An unlocked factory has its button and shine on, red at 1 rather than the 0.5 grey, its loc
    /// child scaled to 0 and pref loc{i} at 1; a locked one is the reverse. Scale is compared to 3
    /// decimals because it is animated.
    /// </summary>
    static void AssertUnlocked(int i, bool unlocked)
    {
        GameObject loc = Find("loc" + i), f = Find("factory" + i);
        Assert.Equal(unlocked, f.GetComponent<tk2dButton>().enabled);
        Assert.Equal(unlocked, f.GetComponent<_2dxFX_Shiny_Reflect>().enabled);
        Assert.Equal(unlocked ? 1f : 0.5f, f.GetComponent<SpriteRenderer>().color.r);
        Assert.Equal(unlocked ? 0f : 1f, loc.transform.localScale.x, 3);
        Assert.Equal(unlocked ? 1 : 0, PlayerPrefs.GetInt("loc" + i));
    }

    [Fact]
    public void FactoriesGoThroughDesignOnlyOnTheFirstVisit()
    {
        // Unlocking 2 to 5 through prefs lets all five be clicked on both passes.
        for (int i = 2; i <= 5; i++) PlayerPrefs.SetInt("loc" + i, 1);
        for (int visit = 0; visit < 2; visit++)
        {
            for (int i = 1; i <= 5; i++)
            {
                BuildSelection();
                // Sets a sentinel before each click, so the second pass can show that the manager
                // no longer writes a follow-up scene.
                GetName._currentObj2 = "none";
                Player.Click(Find("factory" + i));
                Assert.Equal("1_loading", ActiveScene);
                Assert.Equal(1, PlayerPrefs.GetInt("f" + i));
                // First pass: the design scene comes next, with the factory queued after it.
                // Second pass, once f{i} is 1: the factory scene comes next directly.
                Assert.Equal(visit == 0 ? "3_0_DesignGamePlay" : "3_GamePlay_Factory_" + i, GetName._currentObj);
                Assert.Equal(visit == 0 ? "3_GamePlay_Factory_" + i : "none", GetName._currentObj2);
            }
        }
        BuildSelection();
        Player.Click(Find("home"));
        Assert.Equal("0_mainMenu", ActiveScene);
        Assert.Empty(Player.Errors);
    }

    [Fact]
    public void LocationsCostTheirPriceAndStayBought()
    {
        for (int i = 2; i <= 5; i++)
        {
            // One coin short of the price must change nothing: the factory stays locked and the
            // coins and their text stay at Price - 1.
            PlayerPrefs.SetInt("coin", Price[i] - 1);
            BuildSelection();
            Player.Click(Find("loc" + i));
            Assert.True(Playing("s_click_ui"));
            // 0.7 s of game time lets the lock animation settle before the scale is read.
            Player.Run(0.7f);
            AssertUnlocked(i, false);
            Assert.Equal(Price[i] - 1, PlayerPrefs.GetInt("coin"));
            Assert.Equal((Price[i] - 1).ToString(), CoinText);

            // Exactly the price unlocks the factory and leaves 0 coins, shown as "0".
            PlayerPrefs.SetInt("coin", Price[i]);
            Player.Click(Find("loc" + i));
            Player.Run(0.7f);
            AssertUnlocked(i, true);
            Assert.Equal(0, PlayerPrefs.GetInt("coin"));
            Assert.Equal("0", CoinText);
        }

        // Only PlayerPrefs survive the reset, so all four factories must rebuild unlocked.
        // Factory4, bought but not visited in this test, still routes through the design scene.
        Player.Reset();
        BuildSelection();
        for (int i = 2; i <= 5; i++) AssertUnlocked(i, true);
        Player.Click(Find("factory4"));
        Assert.Equal("1_loading", ActiveScene);
        Assert.Equal("3_0_DesignGamePlay", GetName._currentObj);
        Assert.Empty(Player.Errors);
    }

    [Fact]
    public void DailyRewardShowsOncePerRunAndPaysOnClaim()
    {
        GameManager2.Instance.DailyReward = true;
        PlayerPrefs.SetInt("coin", 10);
        SelectionManager sm = BuildSelection();
        // After 0.6 s the panel has grown to full scale and every factory collider is off.
        Player.Run(0.6f);
        Assert.Equal(1f, Find("reward_panel").transform.localScale.x, 3);
        Assert.True(Colliders(false));

        // Claiming stores +100 at once (10 to 110), but the text shows the new total only between
        // 1.9 s and 2.1 s, while the coin sound and particles run. Colliders return and the panel
        // closes by 2.6 s.
        Player.Click(UiButton("claim", sm.RewardClaim));
        Assert.Equal(110, PlayerPrefs.GetInt("coin"));
        Player.Run(1.9f);
        Assert.Equal("10", CoinText);
        Assert.True(Playing("s_coin"));
        Assert.True(Find("p_coin").GetComponent<ParticleSystem>().isPlaying);
        Assert.True(Colliders(false));
        Player.Run(0.2f);
        Assert.Equal("110", CoinText);
        Player.Run(0.5f);
        Assert.True(Colliders(true));
        Assert.Equal(0f, Find("reward_panel").transform.localScale.x, 3);

        // The game has cleared the reward by now, so a rebuild shows no panel: the reward appears
        // once per run.
        BuildSelection();
        Player.Run(0.6f);
        Assert.Equal(0f, Find("reward_panel").transform.localScale.x, 3);
        Assert.True(Colliders(true));

        GameManager2.Instance.DailyReward = true;
        sm = BuildSelection();
        Player.Run(0.6f);
        // The 1K option adds 1000 (110 to 1110) and updates the text at once. Particles are still
        // running at 1 s and stopped by 2.1 s, and the colliders are back by 2.6 s.
        Player.Click(UiButton("k", sm.GetOneKCoins));
        Assert.Equal(1110, PlayerPrefs.GetInt("coin"));
        Assert.Equal("1110", CoinText);
        Player.Run(1f);
        Assert.True(Find("p_coin").GetComponent<ParticleSystem>().isPlaying);
        Player.Run(1.1f);
        Assert.False(Find("p_coin").GetComponent<ParticleSystem>().isPlaying);
        Assert.True(Colliders(false));
        Player.Run(0.5f);
        Assert.True(Colliders(true));
        Assert.Equal(0f, Find("reward_panel").transform.localScale.x, 3);
        Assert.Empty(Player.Errors);
    }

    /// <summary>
    /// Builds five targets at y = 2 and x = -3, -1.5, 0, 1.5, 3 (1.5 * i - 4.5), each with an
    /// alpha-0 glow copy. Under each target, at y = -2, sits a draggable item named by its number.
    /// Only target 5's glow copy has an extra child named glow. The camera sits at z = -10, so
    /// Player.ScreenPoint can map world positions to screen pixels.
    /// </summary>
    static DragController BuildDesign()
    {
        Make("Main Camera", null, typeof(Camera)).tag = "MainCamera";
        Find("Main Camera").transform.position = new Vector3(0, 0, -10);
        Make("Helper", null, typeof(Helper));
        foreach (string s in new[] { "s1", "s2", "s3", "s4", "s5", "s_done", "s_machine" }) Sound(s);
        Make("hit", null, typeof(ParticleSystem));
        Make("task", null, typeof(ParticleSystem));
        Make("belt0");
        Make("coin_text", null, typeof(Text));
        for (int i = 1; i <= 5; i++)
        {
            Sprite(i + "_rect", null, 1.5f * i - 4.5f, 2);
            SpriteRenderer glow = Sprite(i + "_rect0", null, 1.5f * i - 4.5f, 2, 0);
            if (i == 5) Sprite("glow", glow.gameObject, 3, 2, 0);
            Make(i.ToString(), null, typeof(Drag)).transform.position = new Vector3(1.5f * i - 4.5f, -2, 0);
        }
        return Make("DragController", null, typeof(DragController)).GetComponent<DragController>();
    }

    /// <summary>
    /// Press, motion and release fall on separate frames, followed by one more frame so that the
    /// drop is handled before the caller asserts.
    /// </summary>
    static void DragTo(GameObject item, Vector2 screen)
    {
        Player.Press(item);
        Player.Frame();
        Player.Move(screen);
        Player.Frame();
        Player.Frame();
        Player.Release();
        Player.Frame();
    }

    static float Glow(int i) { return Find(i + "_rect0").GetComponent<SpriteRenderer>().color.a; }

    [Fact]
    public void FirstFactoryVisitRunsTheDesignGameplayThenOpensTheFactory()
    {
        DragController dc = null;
        // The loaded scenes are filled from this handler, so the loading screen and the design
        // objects exist as soon as those scenes load.
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.name == "1_loading")
            {
                Make("DepthMask");
                Make("Loading", null, typeof(Loading));
            }
            if (scene.name == "3_0_DesignGamePlay") dc = BuildDesign();
        };
        PlayerPrefs.SetInt("coin", 70);
        BuildSelection();
        Player.Click(Find("factory1"));
        Assert.Equal("factory1", GameManager2.Instance.selection_name);
        // 4.1 s covers the loading screen before the design scene becomes active.
        Player.Run(4.1f);
        Assert.Equal("3_0_DesignGamePlay", ActiveScene);
        Player.Run(1.5f);
        Assert.Equal("70", Find("coin_text").GetComponent<Text>().text);
        for (int s = 1; s <= 5; s++) Assert.True(Playing("s" + s));

        for (int i = 1; i <= 5; i++)
        {
            // Stopping s_done before each drop means Playing then proves that this drop started
            // it.
            Find("s_done").GetComponent<AudioSource>().Stop();
            DragTo(Find(i.ToString()), Player.ScreenPoint(Find(i + "_rect")));
            Assert.Null(Find(i.ToString()));
            Assert.Equal(1f, Glow(i));
            Assert.True(Playing("s_done"));
            // A correct drop destroys the item, lights its glow copy fully, plays s_done and moves
            // the hit particles onto the glow copy.
            Assert.Equal(Find(i + "_rect0").transform.position, Find("hit").transform.position);
        }
        Assert.Equal(1f, Find("glow").GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(6, dc.counter);
        Assert.True(Find("task").GetComponent<ParticleSystem>().isPlaying);
        Assert.True(Playing("s_machine"));
        Player.Run(0.1f);
        Assert.Equal(0f, Find("belt0").transform.localScale.x);
        // Counted from the last drop, the scene is still the design scene at 1.9 s and the factory
        // scene at 2.1 s.
        Player.Run(1.8f);
        Assert.Equal("3_0_DesignGamePlay", ActiveScene);
        Player.Run(0.2f);
        Assert.Equal("3_GamePlay_Factory_1", ActiveScene);
        Assert.Empty(Player.Errors);
    }

    [Fact]
    public void DesignItemsScoreOnlyOnTheirOwnTarget()
    {
        // Listing the main menu lets the home button load it at the end of the test.
        Player.BuildList.Add("0_mainMenu");
        Load("3_0_DesignGamePlay");
        DragController dc = BuildDesign();
        Player.Frame();
        GameObject three = Find("3"), two = Find("2"), five = Find("5");

        Player.Press(three);
        Player.Frame();
        Assert.Equal(0.5f, Glow(3));
        Player.Move(new Vector2(700, 100));
        Player.Frame();
        Assert.NotEqual(-2f, three.transform.position.y);
        Player.Release();
        Player.Frame();
        // An item released away from any target returns to its start, (0, -2, 0) for item 3, and
        // its glow goes back to 0.
        Assert.Equal(new Vector3(0, -2, 0), three.transform.position);
        Assert.Equal(0f, Glow(3));

        Player.Press(five);
        Player.Frame();
        // Pressing item 5 highlights the extra glow child at 0.5, not only its glow copy.
        Assert.Equal(0.5f, Find("glow").GetComponent<SpriteRenderer>().color.a);
        Player.Release();
        Player.Frame();
        Assert.Equal(0f, Find("glow").GetComponent<SpriteRenderer>().color.a);

        DragTo(two, Player.ScreenPoint(Find("1_rect")));
        // Neither target 1 nor a point 24 pixels right of its glow copy accepts item 2, so nothing
        // is scored or played.
        DragTo(two, Player.ScreenPoint(Find("1_rect0")) + new Vector3(24, 0, 0));
        // Unity's overloaded == reports a destroyed object as null, so comparing with != and ==
        // shows whether the drop destroyed the item; Assert.NotNull would check only the
        // reference.
        Assert.True(two != null);
        Assert.Equal(0f, Glow(1));
        Assert.Equal(0, dc.counter);
        Assert.False(Find("hit").GetComponent<ParticleSystem>().isPlaying);

        DragTo(two, Player.ScreenPoint(Find("2_rect")));
        Assert.True(two == null);
        Assert.Equal(1, dc.counter);

        Player.Click(UiButton("rate", dc.rate));
        Player.Click(UiButton("more", dc.more));
        // Rate and more open Helper's two links in click order.
        Assert.Equal(new[] { Helper.Instance.RateLink, Helper.Instance.MoreGameLink }, Player.OpenedUrls);
        Player.Click(UiButton("home", dc.home));
        Player.Frame();
        Assert.Equal("0_mainMenu", ActiveScene);
        Assert.Empty(Player.Errors);
    }

    /// <summary>
    /// Pref 0 means sound on. For pref 1 the test starts s_bg itself, so a stopped s_bg proves the
    /// manager silenced it.
    /// </summary>
    SoundManager BuildSound(string scene, int pref)
    {
        PlayerPrefs.SetInt("sound", pref);
        Load(scene);
        AudioSource bg = Sound("s_bg");
        if (pref == 1) bg.Play();
        Sound("s_click_ui");
        GameObject btn = Make("SoundBtn", null, typeof(UButton));
        Make("icon", btn, typeof(Image));
        SoundManager sm = Make("SoundManager", null, typeof(SoundManager)).GetComponent<SoundManager>();
        // The sprites are set before the first frame, so the manager has both icons when it picks
        // one.
        sm.soundOn = Resources.Load<Sprite>("on");
        sm.soundOff = Resources.Load<Sprite>("off");
        btn.GetComponent<UButton>().onClick.AddListener(sm.mute);
        Player.Frame();
        return sm;
    }

    static Sprite Icon { get { return Find("icon").GetComponent<Image>().overrideSprite; } }

    [Fact]
    public void FactorySoundFollowsThePrefAndMuteTogglesIt()
    {
        SoundManager sm = BuildSound("3_GamePlay_Factory_2", 0);
        Assert.Equal(sm.soundOn, Icon);
        Assert.True(Playing("s_bg"));
        // Each mute click flips the pref between 0 and 1, swaps the icon, and stops or restarts
        // s_bg, while the click sound still plays.
        Player.Click(Find("SoundBtn"));
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal(sm.soundOff, Icon);
        Assert.False(Playing("s_bg"));
        Assert.True(Playing("s_click_ui"));
        Player.Click(Find("SoundBtn"));
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.Equal(sm.soundOn, Icon);
        Assert.True(Playing("s_bg"));

        sm = BuildSound("3_GamePlay_Factory_5", 1);
        Assert.Equal(sm.soundOff, Icon);
        Assert.False(Playing("s_bg"));

        // In the design scene the manager sets no icon and does not start s_bg, even with pref 0.
        BuildSound("3_0_DesignGamePlay", 0);
        Assert.Null(Icon);
        Assert.False(Playing("s_bg"));
        Assert.Empty(Player.Errors);
    }

    [Fact]
    public void BackgroundMusicStartsOnceAndOutlivesSceneLoads()
    {
        Load("0_mainMenu");
        AudioSource bg = Sound("s_bg");
        // 441000 samples at 44100 Hz make a 10 s clip.
        bg.clip = AudioClip.Create("bg", 441000, 1, 44100, false);
        bg.gameObject.AddComponent<BgSoundScript>();
        GameObject kept = Make("kept", null, typeof(Notdestroy)), other = Make("other");
        Player.Frame();
        Assert.True(bg.isPlaying);
        Player.Run(6f);

        Load("3_GamePlay_Factory_3");
        Assert.True(Find("s_bg") == bg.gameObject);
        Assert.True(kept != null);
        Assert.True(other == null);
        // A second BgSoundScript must not restart the music. About 6 s have played before the
        // load, so 4 more reach the clip's end and playback stops; a restart would still be
        // playing.
        Make("again", null, typeof(BgSoundScript));
        Player.Frame();
        Assert.True(bg.isPlaying);
        Player.Run(4f);
        Assert.False(bg.isPlaying);
        Assert.Empty(Player.Errors);
    }

    [Fact]
    public void ScoreTurnsIntoHalfAsManyCoinsEachSecond()
    {
        Text score = Make("score", null, typeof(Text)).GetComponent<Text>();
        Text coins = Make("coins", null, typeof(Text)).GetComponent<Text>();
        score.text = coins.text = "999";
        // The -1 sentinel shows that revenue is overwritten, not added to: after the first tick it
        // reads 3, not 2.
        GameManager2.Instance.coins_total_revenue = -1;
        GameObject go = new GameObject("GetValues");
        // The component is added to an inactive object, so its fields are set before it runs.
        // Activating it resets both texts from 999 to 0.
        go.SetActive(false);
        GetValues values = go.AddComponent<GetValues>();
        values.score = score.gameObject;
        values.ScoreToCoin = coins.gameObject;
        go.SetActive(true);
        Assert.Equal("0", score.text);
        Assert.Equal("0", coins.text);

        score.text = "7";
        Player.Run(0.9f);
        Assert.Equal("0", coins.text);
        Player.Run(0.2f);
        // A score of 7 becomes 3 coins (half, rounded down) between 0.9 s and 1.1 s; a score of
        // 250 then becomes 125, replacing rather than adding to the previous 3.
        Assert.Equal("3", coins.text);
        Assert.Equal(3, GameManager2.Instance.coins_total_revenue);
        score.text = "250";
        Player.Run(1f);
        Assert.Equal("125", coins.text);
        Assert.Equal(125, GameManager2.Instance.coins_total_revenue);
        Assert.Empty(Player.Errors);
    }

    [Fact]
    public void BackgroundTakesOneTableColourEveryHalfSecond()
    {
        var table = new List<Color> { Color.white };
        // Each packed value is split into red, green and blue bytes with full alpha; with white
        // first, the table holds 14 colours.
        foreach (int rgb in new[] { 0x192B49, 0xFF9A74, 0xFFD974, 0x74FF86, 0x74F9D1, 0x74F9FF, 0xFF7474, 0xAD74FF,
            0xFF74FF, 0xBE74FF, 0x749DFF, 0xDBFF74, 0xFF74EA })
            table.Add(new Color32((byte)(rgb >> 16), (byte)(rgb >> 8), (byte)rgb, 255));
        GameObject bg = Make("bg");
        for (int i = 0; i < 15; i++) Make("layer", bg);
        SpriteRenderer wall = Sprite("wall", Make("Factory_1"), 0, 0);
        for (int i = 0; i < 3; i++) Sprite("part", wall.gameObject, 0, 0);
        Make("BgColorManager", null, typeof(BgColorManager));
        // A fixed seed makes the sequence of colour picks repeat from run to run.
        Random.InitState(5);

        var seen = new HashSet<Color>();
        // The 0.1 s offset keeps each 0.5 s sample away from the moments the colour changes. Every
        // sample must be a table colour shared by the wall and its three parts, and 40 samples
        // must show at least 8 distinct colours.
        Player.Run(0.1f);
        for (int round = 0; round < 40; round++)
        {
            Player.Run(0.5f);
            Assert.Contains(wall.color, table);
            for (int i = 0; i < 3; i++) Assert.Equal(wall.color, wall.transform.GetChild(i).GetComponent<SpriteRenderer>().color);
            seen.Add(wall.color);
        }
        Assert.True(seen.Count >= 8);
        Assert.Empty(Player.Errors);
    }
}
