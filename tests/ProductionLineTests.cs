/*
 * Builds a three-unit factory scene from bare objects and runs it through the game loop to fixed
 * clock times. It checks the production line, the trucks, the coin payouts, and the pack and box
 * conveyors. Factory lays out the scene, and Unit builds each unit in a set child order. The
 * accessors Item, Truck, Fill, Label and Coin read that order back by index, so it must not
 * change. PlayerPrefs such as the coin total and saved truck skins are set before Factory, so the
 * scene starts with them. The last three tests each build only a single mover.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 10 to 12 and 14: the production line, trucks, coins, packs and boxes.</summary>
public class ProductionLineTests : GameTest
{
    /// <summary>
    /// The UIManager made by Factory. Tests compare item sprites with its packing sprite and wire
    /// the skin button to its ChangeTruckMachine.
    /// </summary>
    UIManager ui;
    /// <summary>
    /// Root of each unit: index n holds the unit named n + 1. Factory fills it and the child-index
    /// accessors read from it.
    /// </summary>
    readonly Transform[] units = new Transform[3];

    void Factory(int factory = 1)
    {
        Load("3_GamePlay_Factory_" + factory);
        Make("Helper", null, typeof(Helper));
        foreach (string s in new[] { "s_bg", "s_click_ui", "s_coin", "s_coinbell", "s_truck_go" }) Sound(s);
        Make("coin_text", null, typeof(Text));
        Make("coin_reciever").transform.position = new Vector3(-6, 8, 0);
        Make("Camera", null, typeof(Camera));
        foreach (string c in new[] { "truck_content", "filling_machine_content", "start_machine_content", "packing_machine_content" })
        {
            GameObject content = Make(c);
            // Each of the four shop lists gets entries 0 to 13, and each entry has a price Text
            // child.
            for (int i = 0; i < 14; i++) Make("price", Make("" + i, content), typeof(Text));
        }
        foreach (string c in new[] { "t_content", "fm_content", "sm_content", "pm_content" }) Make(c);
        GameObject line = Make("UnitController");
        // Unit n is placed at y = 10n, so its world coordinates are its local path coordinates
        // plus (0, 10n).
        for (int n = 0; n < 3; n++) units[n] = Unit(line, n);
        GameManager2.Instance.dailyIndicator = false;
        ui = Make("UIManager", null, typeof(UIManager)).GetComponent<UIManager>();
        ui.packing = Resources.Load<Sprite>("packing");
        Make("TrackController", null, typeof(TrackController));
    }

    // waypoints 3 apart, along x up to 5, then up; the truck's trigger lies between waypoints 4 and 5
    static Transform Unit(GameObject line, int n)
    {
        // The path's first child is the coin button, followed by waypoints 1 to 7, so GetChild(5)
        // below is waypoint 5.
        GameObject unit = Make("" + (n + 1), line), path = Make("0", unit);
        unit.transform.position = new Vector3(0, 10 * n, 0);
        GameObject coin = Button("0", null, "CashYourCoin", path);
        coin.GetComponent<tk2dButton>().targetObject = coin;
        // Worked values: i = 3 gives (9, 0), i = 5 gives (15, 0) and i = 7 gives (15, 6).
        for (int i = 1; i < 8; i++) Make("" + i, path).transform.localPosition = new Vector3(3 * System.Math.Min(i, 5), 3 * System.Math.Max(i - 5, 0), 0);
        // The coin gets three sprite children and a particle system at index 3, which the payout
        // test reads with GetChild(3).
        for (int i = 0; i < 4; i++) Make("" + i, coin, i == 3 ? typeof(ParticleSystem) : typeof(SpriteRenderer));
        // Child 2 is the coin that flies to the receiver; it starts at zero scale.
        coin.transform.GetChild(2).localScale = Vector3.zero;
        coin.AddComponent<coinController>();
        GameObject stop = path.transform.GetChild(5).gameObject;
        // Four empty children make the truck the fifth child of waypoint 5, index 4, which is
        // where Truck(n) looks.
        for (int i = 0; i < 4; i++) Make("" + i, stop);
        GameObject truck = Make("truck", stop, typeof(SpriteRenderer)), bar = Make("0", truck);
        truck.transform.localPosition = new Vector3(13.87f, -3.9f, 0);
        truck.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("truck/truck_7");
        // The fill's x scale is the loaded fraction, starting at empty.
        Make("fill", bar).transform.localScale = new Vector3(0, 1, 1);
        Make("label", bar, typeof(tk2dTextMesh));
        // The hold is the truck's child 1 and carries the GetTruckInfo whose packCcounter the
        // payout test presets.
        GameObject hold = Make("1", truck, typeof(BoxCollider), typeof(GetTruckInfo));
        hold.tag = "packet";
        hold.GetComponent<BoxCollider>().isTrigger = true;
        // The hold is set in world space, so each unit's hold lands on that unit's own row y =
        // 10n.
        hold.transform.position = new Vector3(13.5f, 10 * n, 0);
        // The item is child 0 of the unit's second child, three units left of the path start.
        GameObject item = Make("0", Make("1", unit), typeof(SpriteRenderer), typeof(BoxCollider));
        item.tag = "packet";
        item.transform.localPosition = new Vector3(-3, 0, 0);
        return unit.transform;
    }

    // t seconds after the items set off
    static void At(float t) { Player.Run(t + 0.05f - Time.time); }

    /// <summary>
    /// The path is child 0 of each unit and the item holder is child 1, as laid down in Unit.
    /// </summary>
    Transform Item(int n) { return units[n].GetChild(1).GetChild(0); }
    Transform Truck(int n) { return units[n].GetChild(0).GetChild(5).GetChild(4); }
    Transform Fill(int n) { return Truck(n).GetChild(0).GetChild(0); }
    /// <summary>
    /// The label reads remaining packs, then " |", then the payout; the default truck reads "10
    /// |810".
    /// </summary>
    string Label(int n) { return Truck(n).GetChild(0).GetChild(1).GetComponent<tk2dTextMesh>().text; }
    Transform Coin(int n) { return units[n].GetChild(0).GetChild(0); }
    static bool Playing(string name) { return GameObject.Find(name).GetComponent<AudioSource>().isPlaying; }

    /// <summary>
    /// Items move about 3 units a second from x -3, so all three are near x 7.5 at 3.5 s. Item 0 is
    /// then held at waypoint 3 (x 9) through 8 s while items 1 and 2 climb past waypoint 5. Item 0
    /// resumes by 9.5 s and is at the last waypoint (15, 6) by 15.5 s.
    /// </summary>
    [Fact]
    public void ItemsRunTheWaypointsAndTheFirstWaitsForTheOthers()
    {
        Factory();
        // At runs the clock to t + 0.05 from the current time, so each At call must name a later
        // time than the one before it.
        At(3.5f);
        for (int n = 0; n < 3; n++) Assert.Equal(7.5f, Item(n).position.x, 0.3f);
        At(6.5f);
        Assert.Equal(9f, Item(0).position.x, 0.05f);
        Assert.Equal(12f, Item(1).position.y, 0.3f);
        Assert.Equal(22f, Item(2).position.y, 0.3f);
        At(8f);
        Assert.Equal(14.5f, Item(1).position.y, 0.3f);
        Assert.Equal(ui.packing, Item(1).GetComponent<SpriteRenderer>().sprite);
        // Sorting order 8 and the packing sprite appear on items that have turned up the column;
        // item 0 shows the same at 12.5 s.
        Assert.Equal(8, Item(2).GetComponent<SpriteRenderer>().sortingOrder);
        Assert.Equal(9f, Item(0).position.x, 0.05f);
        Assert.Equal(0, Item(0).GetComponent<SpriteRenderer>().sortingOrder);
        At(9.5f);
        Assert.Equal(13.5f, Item(0).position.x, 0.5f);
        // An integer third argument is decimal places, not a tolerance: item 1 must sit at its
        // last waypoint, y 16 (10 + 6).
        Assert.Equal(16f, Item(1).position.y, 3);
        At(12.5f);
        Assert.Equal(3f, Item(0).position.y, 0.05f);
        Assert.Equal(ui.packing, Item(0).GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(8, Item(0).GetComponent<SpriteRenderer>().sortingOrder);
        At(14f);
        Assert.Equal(4.5f, Item(0).position.y, 0.5f);
        At(15.5f);
        Assert.Equal(15f, Item(0).position.x, 3);
        Assert.Equal(6f, Item(0).position.y, 3);
        Assert.Empty(Player.Errors);
    }

    [Fact]
    public void PacketsFillTheTrucksAndAFullTruckPaysTheCoinCollected()
    {
        // The coin starts at 100, so the payout click can be checked as 100 + 810 = 910.
        PlayerPrefs.SetInt("coin", 100);
        // The key is the unit number, then "Factory_", then the factory number, so this sets unit
        // 3's skin, which Truck(2) reads, in factory 1.
        PlayerPrefs.SetString("3Factory_1", "truck/truck_14");
        Factory();
        // Nine packs and a 0.9 fill leave truck 1 one pack short, so the next packet fills it: "1
        // |810" becomes "0 |810".
        Truck(1).GetChild(1).GetComponent<GetTruckInfo>().packCcounter = 9;
        Fill(1).localScale = new Vector3(0.9f, 1, 1);
        At(4.4f);
        Assert.Equal("10 |810", Label(0));
        Assert.Equal("1 |810", Label(1));
        Assert.Equal("truck_14", Truck(2).GetComponent<SpriteRenderer>().sprite.name);
        // The truck_14 skin holds 25 packs for 1575; after one packet the label reads 24 and the
        // fill is 1/25 = 0.04.
        Assert.Equal("25 |1575", Label(2));
        // Before any payout, the coin button takes no clicks and its first sprite has zero scale.
        Assert.False(Coin(1).GetComponent<BoxCollider>().enabled);
        Assert.Equal(0f, Coin(1).GetChild(0).localScale.x);

        At(5.3f);
        Assert.Equal("10 |810", Label(0));
        Assert.Equal("24 |1575", Label(2));
        Assert.Equal(0.04f, Fill(2).localScale.x, 3);
        Assert.Equal("0 |810", Label(1));
        Assert.Equal(1f, Fill(1).localScale.x, 3);
        Assert.True(Playing("s_truck_go"));
        Assert.True(Playing("s_coin"));
        // A full truck queues its payout in coinArray, and its coin button becomes clickable with
        // its sprites shown.
        coinController coins = Coin(1).GetComponent<coinController>();
        Assert.Equal(new[] { 810 }, coins.coinArray);
        Assert.True(Coin(1).GetChild(3).GetComponent<ParticleSystem>().isPlaying);
        Assert.True(Coin(1).GetComponent<BoxCollider>().enabled);
        Assert.Equal(1f, Coin(1).GetChild(0).localScale.x);
        Assert.Equal(1f, Coin(1).GetChild(1).localScale.x);
        // Unit 3's truck is not full, so its coin button stays off.
        Assert.False(Coin(2).GetComponent<BoxCollider>().enabled);

        At(6.4f);
        // The full truck drives off and empties, reaching local (40.43, -8.74) at 6.4 s. By 7.4 s
        // it is back at its start with a fresh "10 |810" label.
        Assert.Equal(40.43f, Truck(1).localPosition.x, 3);
        Assert.Equal(-8.74f, Truck(1).localPosition.y, 3);
        Assert.Equal(0f, Fill(1).localScale.x);
        At(7.4f);
        Assert.Equal(13.87f, Truck(1).localPosition.x, 3);
        Assert.Equal(-3.9f, Truck(1).localPosition.y, 3);
        Assert.Equal("10 |810", Label(1));

        // s_coin is still playing from the payout, so it is stopped to show that the click starts
        // it again.
        GameObject.Find("s_coin").GetComponent<AudioSource>().Stop();
        // The click adds the queued 810 to the saved coin and to the text, empties the queue and
        // disables the button.
        Player.Click(Coin(1).gameObject);
        Assert.Equal(910, PlayerPrefs.GetInt("coin"));
        Assert.Equal("910", GameObject.Find("coin_text").GetComponent<Text>().text);
        Assert.Empty(coins.coinArray);
        Assert.False(Coin(1).GetComponent<BoxCollider>().enabled);
        Assert.True(Playing("s_coin"));
        // After 0.5 s the flying coin is full size and heading toward the receiver at (-6, 8).
        // After a further 0.6 s it is hidden again at the coin button's position.
        Player.Run(0.5f);
        Transform flying = Coin(1).GetChild(2);
        Assert.Equal(1f, flying.localScale.x, 2);
        Assert.True(flying.position.x < -4 && flying.position.y < 9);
        Player.Run(0.6f);
        Assert.Equal(0f, flying.localScale.x);
        Assert.Equal(Coin(1).position, flying.position);
        // A second click with an empty queue leaves the total at 910.
        Player.Click(Coin(1).gameObject);
        Assert.Equal(910, PlayerPrefs.GetInt("coin"));
        Assert.Empty(Player.Errors);
    }

    /// <summary>
    /// The last row saves a skin for factory 1 but loads factory 2, so truck 0 keeps the default
    /// truck_1 and "10 |810". In every row unit 2 has no saved skin, so Truck(1) shows truck_1.
    /// </summary>
    [Theory]
    [InlineData(4, "1Factory_4", "truck/truck_10", "truck_10", "75 |4125")]
    [InlineData(5, "1Factory_5", "truck/truck_13", "truck_13", "120 |6420")]
    [InlineData(3, "1Factory_3", "truck/truck_2", "truck_2", "15 |1065")]
    [InlineData(2, "1Factory_1", "truck/truck_4", "truck_1", "10 |810")]
    public void EachFactoryLoadsTheTruckSavedForTheUnit(int factory, string key, string saved, string sprite, string label)
    {
        PlayerPrefs.SetString(key, saved);
        Factory(factory);
        // At 1.1 s the saved skins are in place but no packet has reached a truck, so each label
        // shows the skin's full count.
        Player.Run(1.1f);
        Assert.Equal(sprite, Truck(0).GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(label, Label(0));
        Assert.Equal("truck_1", Truck(1).GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("10 |810", Label(1));
        Assert.Empty(Player.Errors);
    }

    [Fact]
    public void ANewTruckSkinEmptiesThatTruck()
    {
        Factory();
        // A collider and GetGameObject on truck 3 make it clickable ahead of the skin button.
        Truck(2).gameObject.AddComponent<BoxCollider>();
        Truck(2).gameObject.AddComponent<GetGameObject>();
        // The skin button carries a "lock" child and a truck_3 icon, and its click calls
        // ChangeTruckMachine.
        GameObject skin = Make("skin", null, typeof(Image), typeof(Button));
        Make("lock", skin);
        skin.GetComponent<Image>().sprite = Resources.Load<Sprite>("truck_icons/truck_3");
        skin.GetComponent<Button>().onClick.AddListener(ui.ChangeTruckMachine);
        Make("EventSystem", null, typeof(EventSystem));
        At(5.3f);
        // One packet has arrived by 5.3 s: 9 of 10 left and a fill of 0.1.
        Assert.Equal("9 |810", Label(2));
        Assert.Equal(0.1f, Fill(2).localScale.x, 3);

        // Clicking truck 3 and then the skin saves truck_3 under unit 3's key. After 1 s that
        // truck shows the 20-pack, 1320 skin and is emptied, while truck 2 keeps its one packet.
        Player.Click(Truck(2).gameObject);
        Player.Click(skin);
        Assert.Equal("truck/truck_3", PlayerPrefs.GetString("3Factory_1"));
        Player.Run(1f);
        Assert.Equal("truck_3", Truck(2).GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("20 |1320", Label(2));
        Assert.Equal(0f, Fill(2).localScale.x);
        Assert.Equal("9 |810", Label(1));
        Assert.Equal(0.1f, Fill(1).localScale.x, 3);
        Assert.Empty(Player.Errors);
    }

    /// <summary>
    /// Makes a child at local (x, y); the conveyor points and packs are laid out with it.
    /// </summary>
    static GameObject Place(string name, GameObject parent, float x, float y)
    {
        GameObject go = Make(name, parent);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    [Fact]
    public void PacksLoopToTheEndAfterFifteenSecondsAndAreCounted()
    {
        GameObject belt = Make("belt");
        // The end point is at x 10 and the three packs are stacked at y 0, 1 and 2.
        PackMovement mover = Make("PackMovement", belt, typeof(PackMovement)).GetComponent<PackMovement>();
        mover.final = Place("final", belt, 10, 0);
        mover.pack1 = Place("pack1", belt, 0, 0);
        mover.pack2 = Place("pack2", belt, 0, 1);
        mover.pack3 = Place("pack3", belt, 0, 2);
        // Nothing moves for the first 15.9 s. By 18.5 s pack 1 is halfway along at x 5 and one
        // pack has been counted.
        Player.Run(15.9f);
        Assert.Equal(0f, mover.pack1.transform.localPosition.x);
        Assert.Equal(0, mover.packCounter);
        Player.Run(2.6f);
        Assert.Equal(5f, mover.pack1.transform.localPosition.x, 0.1f);
        Assert.Equal(0f, mover.pack2.transform.localPosition.x);
        Assert.Equal(1, mover.packCounter);
        // At 21.5 s pack 1 is back near x 1, pack 2 is halfway at y 0.5 and pack 3 has dropped to
        // y 1. The count reaches 2 by 22.6 s.
        Player.Run(3f);
        Assert.Equal(1f, mover.pack1.transform.localPosition.x, 0.1f);
        Assert.Equal(5f, mover.pack2.transform.localPosition.x, 0.1f);
        Assert.Equal(0.5f, mover.pack2.transform.localPosition.y, 0.1f);
        Assert.Equal(1f, mover.pack3.transform.localPosition.y, 0.1f);
        Assert.Equal(1, mover.packCounter);
        Player.Run(1.1f);
        Assert.Equal(2, mover.packCounter);
        Assert.Empty(Player.Errors);
    }

    [Fact]
    public void FiveBoxesLoopTheSixPointsThreeSecondsApart()
    {
        GameObject floor = Make("floor");
        PathFinder finder = Make("PathFinder", floor, typeof(PathFinder)).GetComponent<PathFinder>();
        // Points p1 to p6 are the six marked points of an 8 by 4 rectangle, taken in this order.
        float[] xs = { 0, 4, 8, 8, 4, 0 }, ys = { 4, 4, 4, 0, 0, 0 };
        Transform[] box = new Transform[5];
        // PathFinder's public fields p1 to p6 and box1 to box5 are set by reflection, so they must
        // keep these names.
        for (int i = 0; i < 6; i++) typeof(PathFinder).GetField("p" + (i + 1)).SetValue(finder, Place("p" + (i + 1), floor, xs[i], ys[i]));
        for (int i = 0; i < 5; i++)
        {
            // All boxes start off the path at (-5, 0). At 4.3 s box 2 is still there while box 1
            // is on the left edge at (0, about 2).
            GameObject b = Place("box" + (i + 1), floor, -5, 0);
            Make("cream", b, typeof(SpriteRenderer));
            typeof(PathFinder).GetField("box" + (i + 1)).SetValue(finder, b);
            box[i] = b.transform;
        }
        SpriteRenderer cream = box[0].GetChild(0).GetComponent<SpriteRenderer>();
        Player.Run(4.3f);
        Assert.Equal(0f, box[0].localPosition.x, 3);
        Assert.Equal(2.05f, box[0].localPosition.y, 0.1f);
        Assert.Equal(-5f, box[1].localPosition.x);
        Player.Run(6.7f);
        Assert.Equal(8f, box[0].localPosition.x, 3);
        Assert.Equal(4f, box[0].localPosition.y, 3);
        // At 11 s box 1 is at p3 (8, 4) with its cream hidden, and half a second later the cream
        // is fully shown. By 19.3 s box 1 is back at (0, about 2) with the cream hidden, and box 5
        // is on the top edge near x 2.85.
        Assert.Equal(0f, cream.color.a);
        Player.Run(0.5f);
        Assert.Equal(1f, cream.color.a);
        Player.Run(7.8f);
        Assert.Equal(2.05f, box[0].localPosition.y, 0.1f);
        Assert.Equal(0f, cream.color.a);
        Assert.Equal(2.85f, box[4].localPosition.x, 0.1f);
        Assert.Equal(4f, box[4].localPosition.y, 3);
        Assert.Empty(Player.Errors);
    }

    [Fact]
    public void AnObjectFollowsThePathBox1AtSpeedFour()
    {
        foreach (string name in new[] { "box2", "box1" })
        {
            iTweenPath path = Make(name, null, typeof(iTweenPath)).GetComponent<iTweenPath>();
            path.pathName = name;
            // The box2 path runs the opposite way, so a negative x would mean the mover followed
            // box2.
            float dir = name == "box1" ? 1 : -1;
            path.nodes.AddRange(new[] { Vector3.zero, new Vector3(4 * dir, 0, 0), new Vector3(8 * dir, 0, 0) });
        }
        MovePathObject mover = Make("box", null, typeof(MovePathObject)).GetComponent<MovePathObject>();
        // Until the 0.5 s delay ends the object stays at x 0. One second later, at speed 4, it is
        // at x 4 on box1, and by 2.75 s it reads x 1.
        mover.delay = 0.5f;
        Player.Run(0.45f);
        Assert.Equal(0f, mover.transform.position.x);
        Player.Run(1.05f);
        Assert.Equal(4f, mover.transform.position.x, 0.1f);
        Player.Run(1.25f);
        Assert.Equal(1f, mover.transform.position.x, 0.1f);
        Assert.Empty(Player.Errors);
    }
}
