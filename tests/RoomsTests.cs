/*
 * Builds each room scene from its script's public fields and plays it through clicks and clock
 * times. It covers the room picker, the loading bar and the front, kitchen and study rooms. Room
 * makes the objects, and Visit plays a room's first start, then restarts it to check that the
 * saved choices come back. Buy runs one affordable and one unaffordable lock purchase inside
 * Visit. PlayerPrefs outlast Player.Reset, and the second start reads them.
 */
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Jobs 19 to 23: the room picker, the room loader and the front, kitchen and study rooms.</summary>
public class RoomsTests : GameTest
{
    /// <summary>
    /// The object carrying the room script. It is passed as the second argument of every Button
    /// call here, so Room sets it before any sign is made.
    /// </summary>
    GameObject room;

    // A room as its scene holds it: one object per public field, named after it; panels, the intro,
    // the purchase results and every sign but the first start hidden. Sign[i] carries its lock icon.
    T Room<T>(string lockPrefix, string firstSign) where T : MonoBehaviour, new()
    {
        Make("Helper", null, typeof(Helper));
        foreach (string s in new[] { "bg_sound", "done", "amazing (1)", "cool (1)", "perfect_02 (1)" }) Sound(s);
        room = Make("room");
        T script = room.AddComponent<T>();
        // Only Sprite[], GameObject[] and GameObject fields get values. A Sprite[] field loads
        // four sprites named after the field plus 0 to 3. A GameObject[] field gets four signs
        // whose lock names end in the prefix plus 0 to 3.
        foreach (FieldInfo f in typeof(T).GetFields())
        {
            if (f.FieldType == typeof(Sprite[]))
                f.SetValue(script, Enumerable.Range(0, 4).Select(i => Resources.Load<Sprite>(f.Name + i)).ToArray());
            if (f.FieldType == typeof(GameObject[]))
                f.SetValue(script, Enumerable.Range(0, 4).Select(i => Sign("lockIcon_" + lockPrefix + i)).ToArray());
            if (f.FieldType != typeof(GameObject)) continue;
            GameObject go = Make(f.Name, null, typeof(SpriteRenderer), typeof(BoxCollider), typeof(tk2dButton), typeof(tk2dTextMesh));
            // Coin_text stays active because its underscore keeps it out of [a-z]+text. Studytext,
            // text1, Wall_sign and Purchaze_Pannel all start hidden, except the one named as
            // firstSign.
            go.SetActive(f.Name == firstSign || !Regex.IsMatch(f.Name, "^(pop|seat.|.*pann?el|not_purched|purched_text|text1?|[a-z]+text|.*_sign)$", RegexOptions.IgnoreCase));
            f.SetValue(script, go);
        }
        return script;
    }

    GameObject Sign(string lockName)
    {
        // The lock icon is made third, after picture and frame, so Lock reads it as child 2. Its
        // name is also the PlayerPrefs key that a purchase sets to 1.
        GameObject sign = Make("item_" + lockName, null, typeof(BoxCollider), typeof(tk2dButton));
        sign.GetComponent<tk2dButton>().enabled = false;
        Make("picture", sign);
        Make("frame", sign);
        Button(lockName, room, "LockIcon", sign).AddComponent<SpriteRenderer>().gameObject.AddComponent<GetName>();
        return sign;
    }

    /// <summary>
    /// Reads a public field by name through reflection, so the names handed to Visit must match the
    /// field names exactly.
    /// </summary>
    static GameObject F(object script, string field) { return (GameObject)script.GetType().GetField(field).GetValue(script); }
    static GameObject Lock(GameObject sign) { return sign.transform.GetChild(2).gameObject; }
    static bool Btn(GameObject go) { return go.GetComponent<tk2dButton>().enabled; }
    static bool Col(GameObject go) { return go.GetComponent<BoxCollider>().enabled; }
    static string Txt(GameObject go) { return go.GetComponent<tk2dTextMesh>().text; }
    static ParticleSystem Fx(string name) { return Make(name, null, typeof(ParticleSystem)).GetComponent<ParticleSystem>(); }

    static void Near(float x, float y, GameObject go)
    {
        Assert.Equal(x, go.transform.localPosition.x, 2);
        Assert.Equal(y, go.transform.localPosition.y, 2);
    }

    // Plays a room twice. names: first sign, first item, next sign, choosing method, sparkle, the two
    // prefs and the sprite list. The first start sets item 2 at (x, y), buys lock `good` and fails to
    // buy lock `bad`; the second start must bring both back. Returns the second start's room.
    T Visit<T>(string prefix, string names, float x, float y, int good, int bad) where T : MonoBehaviour, new()
    {
        string[] n = names.Split(' ');
        T r = Room<T>(prefix, n[0]);
        GameObject sign = F(r, n[0]), item = F(r, n[1]), next = F(r, n[2]), girl = F(r, "girl");
        // Revenue is read before the first frame, so the coin text can be checked against it.
        string revenue = PlayerPrefs.GetInt("revenue").ToString();
        // At 0.3 s the intro popup is up, the first sign cannot be pressed and the item has no
        // collider. In the lock row only sign 0 is enabled.
        Player.Run(0.3f);
        Assert.Equal(revenue, Txt(F(r, "Coin_text")));
        Assert.True(F(r, "pop").activeSelf && F(r, "text1").activeSelf);
        Assert.False(Btn(sign) || Col(item));
        Near(-2.29f, -1.23f, girl);
        GameObject[] signs = (GameObject[])typeof(T).GetField("Sign").GetValue(r);
        Assert.True(Btn(signs[0]));
        Assert.False(Btn(signs[good]) || Btn(signs[bad]));

        // ok dismisses the intro. By 0.25 s the first sign and the item take input, and the girl
        // and text1 are hidden.
        Player.Click(Button("ok", room, "ok"));
        Player.Run(0.25f);
        Assert.True(Btn(sign) && Col(item));
        Assert.False(girl.activeSelf || F(r, "text1").activeSelf);

        ParticleSystem sparkle = Fx(n[4]);
        // Choosing entry 2 hides the first sign and puts the item at one of three positions.
        // Within 0.55 s it settles at (x, y) with the list's sprite 2, the flag pref reads 1 and
        // the choice pref holds that sprite's name.
        ClickUi(r, n[3], 2);
        Assert.Contains((Vector2)item.transform.localPosition, new[] { new Vector2(-10, 0), new Vector2(-0.2887959f, 2), new Vector2(10, 0) });
        Assert.False(sign.activeSelf);
        Player.Run(0.55f);
        Near(x, y, item);
        Assert.Equal(n[7] + "2", item.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt(n[5]));
        Assert.Equal(n[7] + "2", PlayerPrefs.GetString(n[6]));
        Assert.True(sparkle.isPlaying);
        // The next sign appears between 1.4 s and 1.6 s after the choice.
        Player.Run(0.85f);
        Assert.False(next.activeSelf);
        Player.Run(0.2f);
        Assert.True(next.activeSelf);

        Buy(r, signs, good, bad);
        Assert.Empty(Player.Errors);

        // After the reset, the rebuilt room must show the saved sprite and hide the first sign and
        // the intro. It must also unlock the bought sign and keep the failed one locked.
        Player.Reset();
        r = Room<T>(prefix, n[0]);
        Player.Run(0.3f);
        signs = (GameObject[])typeof(T).GetField("Sign").GetValue(r);
        Assert.Equal(n[7] + "2", F(r, n[1]).GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(Col(F(r, n[1])) && F(r, n[2]).activeSelf);
        Assert.False(F(r, n[0]).activeSelf || F(r, "pop").activeSelf);
        Assert.True(Btn(signs[good]));
        Assert.False(Lock(signs[good]).GetComponent<SpriteRenderer>().enabled || Col(Lock(signs[good])));
        Assert.False(Btn(signs[bad]));
        Assert.True(Lock(signs[bad]).GetComponent<SpriteRenderer>().enabled);
        Assert.Empty(Player.Errors);
        return r;
    }

    // Lock `good` costs what the player has or less, lock `bad` more than is left after it.
    void Buy(MonoBehaviour r, GameObject[] signs, int good, int bad)
    {
        // The price is 200 for lock 1 and 1000 otherwise. Front design starts at 1000, buys lock 2
        // and cannot afford lock 1. Kitchen and study start at 300, buy lock 1 and are left with
        // 100, short of lock 2's 1000.
        GameObject coin = Button("Coin", room, "Coin"), panel = F(r, "Purchaze_Pannel"), not = F(r, "Not_Purched");
        int revenue = PlayerPrefs.GetInt("revenue"), price = good == 1 ? 200 : 1000;
        GameObject icon = Lock(signs[good]);
        // Within 0.35 s the purchase panel shows the price, and the lock's button and collider are
        // off.
        Player.Click(icon);
        Player.Run(0.35f);
        Assert.Equal(price.ToString(), Txt(F(r, "Coin_purchazed")));
        Assert.True(panel.activeSelf);
        Assert.False(Btn(icon) || Col(icon));
        // Coin pays at once: revenue and its text drop by the price, and the lock's name is saved
        // as 1. The sign becomes usable and the lock hides. The panel closes 0.35 s later and the
        // done sound plays.
        Player.Click(coin);
        Assert.Equal(revenue - price, PlayerPrefs.GetInt("revenue"));
        Assert.Equal((revenue - price).ToString(), Txt(F(r, "Coin_text")));
        Assert.Equal(1, PlayerPrefs.GetInt(icon.name));
        Assert.True(Btn(signs[good]));
        Assert.False(icon.activeSelf);
        Player.Run(0.35f);
        Assert.False(panel.activeSelf);
        Assert.True(GameObject.Find("done").GetComponent<AudioSource>().isPlaying);

        icon = Lock(signs[bad]);
        Player.Click(icon);
        Player.Run(0.35f);
        // A failed payment swaps the purchase panel for Not_Purched and leaves both revenue and
        // the pref unchanged. ok1 hides it within 1 s and makes the lock clickable again.
        Player.Click(coin);
        Player.Run(0.35f);
        Assert.False(panel.activeSelf);
        Assert.True(not.activeSelf);
        Assert.Equal(revenue - price, PlayerPrefs.GetInt("revenue"));
        Assert.Equal(0, PlayerPrefs.GetInt(icon.name));
        Assert.False(Btn(signs[bad]));
        Player.Click(Button("ok1", room, "ok1"));
        Player.Run(1f);
        Assert.False(not.activeSelf);
        Assert.True(Btn(icon) && Col(icon));
    }

    [Fact]
    public void RoomButtonRecordsTheRoomAndTheLoaderOpensIt()
    {
        // BuildList names the scenes that may be loaded. The sceneLoaded handler fills the loader
        // and study scenes with their objects as each one loads.
        Player.BuildList.AddRange(new[] { "selection", "main_loading 1", "StudyRoom" });
        GameManager.Instance.Scene_Name = "MainMenu";
        GameObject bar = null;
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.name == "main_loading 1")
            {
                bar = Make("Bar");
                Make("main_loading1", null, typeof(main_loading1)).GetComponent<main_loading1>().Bar = bar;
            }
            if (scene.name == "StudyRoom") Room<Studyroom>("st", "floor_sign");
        };
        Load("selection");
        selection picker = Room<selection>("", "");
        // The seven room buttons are made in this order. Index 4, StudyRoom, is placed at (2, 1)
        // so the effect's position can be checked.
        GameObject[] buttons = "DrawingRoom Launge BedRoom kitchen StudyRoom HouseFront KidsRoom".Split(' ').Select(b => Button(b, room, b)).ToArray();
        buttons[4].transform.position = new Vector3(2, 1, 0);
        ParticleSystem fx = Fx("btn");
        // The picker's seats appear between 0.75 s and 0.85 s.
        Player.Run(0.75f);
        Assert.False(picker.seat1.activeSelf);
        Player.Run(0.1f);
        Assert.True(picker.seat1.activeSelf && picker.seat2.activeSelf);

        // Clicking a room disables every room button, moves the btn effect to the clicked button,
        // plays it and records the scene name.
        Player.Click(buttons[4]);
        Assert.All(buttons, b => Assert.False(Btn(b)));
        Assert.Equal(new Vector3(2, 1, 0), fx.transform.position);
        Assert.True(fx.isPlaying);
        Assert.Equal("StudyRoom", GameManager.Instance.Scene_Name);
        // 0.75 s later the girl is at (-3.08, -1.23) with the popup up and only the study text
        // shown.
        Player.Run(0.75f);
        Near(-3.08f, -1.23f, picker.girl);
        Assert.True(picker.pop.activeSelf && picker.studytext.activeSelf);
        Assert.False(picker.bedtext.activeSelf || picker.kitchentext.activeSelf);

        Player.Click(Button("ok", room, "ok"));
        // After ok the loader is active within 0.95 s. Its bar reaches scale 1.5 at 1.75 s and 2
        // at 3.25 s, and StudyRoom opens within the next 0.3 s.
        Player.Run(0.95f);
        Assert.Equal("main_loading 1", ActiveScene);
        Player.Run(1.75f);
        Assert.Equal(1.5f, bar.transform.localScale.x, 3);
        Player.Run(1.5f);
        Assert.Equal(2f, bar.transform.localScale.x, 3);
        Assert.Equal("main_loading 1", ActiveScene);
        Player.Run(0.3f);
        Assert.Equal("StudyRoom", ActiveScene);
        Player.Run(0.3f);
        Assert.True(GameObject.Find("pop").activeSelf && GameObject.Find("text1").activeSelf);

        // Escape in a room returns to the picker after one frame.
        Player.KeyDown(KeyCode.Escape);
        Player.Frame();
        Assert.Equal("selection", ActiveScene);
        Assert.Empty(Player.Errors);
    }

    [Fact]
    public void EscapeLeavesThePickerForTheMainMenuWithoutItsMusic()
    {
        Player.BuildList.Add("MainMenu");
        Load("selection");
        Room<selection>("", "");
        // The music is kept across loads, so the Null check shows it is gone after Escape even so.
        Object.DontDestroyOnLoad(GameObject.Find("bg_sound"));
        Player.Frame();
        Player.KeyDown(KeyCode.Escape);
        Player.Frame();
        Assert.Equal("MainMenu", ActiveScene);
        Assert.Null(GameObject.Find("bg_sound"));
    }

    [Fact]
    public void FrontDesignSetsTheWallSellsLocksAndTopsUpAnEmptyPurse()
    {
        PlayerPrefs.SetInt("revenue", 1000);
        // The wall settles at (1.24, -1.28) and lock 2 is bought with the whole 1000. On the
        // second start the emptied purse reads 1000000.
        Frontdesign front = Visit<Frontdesign>("fr", "Wall_sign Wall Door_sign Wall_list wall_sparkle wall_icon2 wall_change2 wall_list", 1.24f, -1.28f, 2, 1);
        Assert.Equal("1000000", Txt(front.Coin_text));
        Player.BuildList.Add("main");

        AudioSource music = GameObject.Find("bg_sound").GetComponent<AudioSource>();
        // The mini game button records FrontDesign as the mini scene, loads main within 0.35 s and
        // mutes the kept music.
        Player.Click(Button("mini", room, "Miniegame"));
        Assert.Equal("FrontDesign", GameManager.Instance.Scene_mini);
        Player.Run(0.35f);
        Assert.Equal("main", ActiveScene);
        Assert.True(music.mute);
    }

    [Fact]
    public void KitchenSetsTheWallSellsLocksAndTogglesItsPanels()
    {
        PlayerPrefs.SetInt("revenue", 300);
        // The wall settles at (1.24, 0.87) and lock 1 is bought for 200, leaving 100.
        kitchenDec kitchen = Visit<kitchenDec>("kh", "Wall_sign Wall Cab_sign Wall_list wall_sparkle wall_icon4 wall_change4 wall_list", 1.24f, 0.87f, 1, 2);

        // Panel entry 2 toggles the cab panel, and the wall and fridge colliders are off while it
        // is open. Entry 5 opens the frij panel, whose Ok brings the colliders back and hides the
        // panel within 0.25 s.
        ClickUi(kitchen, "panel_open", 2);
        Assert.True(kitchen.cab_panel.activeSelf);
        Assert.False(Col(kitchen.Wall) || Col(kitchen.Frij));
        ClickUi(kitchen, "panel_open", 2);
        Assert.False(kitchen.cab_panel.activeSelf);
        ClickUi(kitchen, "panel_open", 5);
        Player.Click(Button("Ok", room, "Ok"));
        Assert.True(Col(kitchen.Wall) && Col(kitchen.Frij));
        Player.Run(0.25f);
        Assert.False(kitchen.frij_panel.activeSelf);

        // Closing lock 3's purchase panel without paying re-enables the lock and leaves revenue at
        // 100.
        GameObject icon = Lock(kitchen.Sign[3]);
        Player.Click(icon);
        Player.Run(0.35f);
        Assert.True(kitchen.Purchaze_Pannel.activeSelf);
        Player.Click(Button("Close", room, "Close"));
        Player.Run(0.35f);
        Assert.False(kitchen.Purchaze_Pannel.activeSelf);
        Assert.True(Btn(icon) && Col(icon));
        Assert.Equal(100, PlayerPrefs.GetInt("revenue"));
    }

    [Fact]
    public void StudyRoomSetsTheFloorSellsLocksAndPraisesInTurn()
    {
        PlayerPrefs.SetInt("revenue", 300);
        // The floor settles at (-0.3, -2.51), and lock 1's pref shows the purchase was saved.
        Studyroom study = Visit<Studyroom>("st", "floor_sign Floor wall_sign Floor_change floor_sparkle floor_icon7 floor_change7 floor_list", -0.3f, -2.51f, 1, 2);
        Assert.Equal(1, PlayerPrefs.GetInt("lockIcon_st1"));

        GameObject ok = Button("OK", room, "OK");
        // After panel entry 8, each OK plays the next praise: amazing, cool, perfect, then amazing
        // again. Each sound is stopped before its click, so the check sees a fresh start.
        ClickUi(study, "panel_open", 8);
        foreach (string praise in new[] { "amazing (1)", "cool (1)", "perfect_02 (1)", "amazing (1)" })
        {
            AudioSource sound = GameObject.Find(praise).GetComponent<AudioSource>();
            sound.Stop();
            Player.Click(ok);
            Assert.True(sound.isPlaying);
        }
        // The plant collider is off right after the praises and back, with the floor's, at 0.5 s.
        // plant_panel is shown then and hides 0.25 s later.
        Assert.False(Col(study.Plant));
        Player.Run(0.5f);
        Assert.True(Col(study.Plant) && Col(study.Floor));
        Assert.True(study.plant_panel.activeSelf);
        Player.Run(0.25f);
        Assert.False(study.plant_panel.activeSelf);
    }
}
