/*
 * Counts packets loaded into one truck and pays out when it is full. The component sits under a
 * truck sprite. Every second, resetTruckCapacity reads that parent sprite's name to set the
 * capacity _c and refresh the label. OnTriggerEnter adds one packet for each touching "packet"
 * collider and grows the fill bar. At capacity it tweens the truck away and back while
 * SetPackCounter empties the bar and counter, and the reward goes into a coinController's list. At
 * start, ResetTrucks restores each unit's truck sprite from PlayerPrefs for the current factory
 * scene.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class GetTruckInfo : MonoBehaviour
{

    
    /// <summary>
    /// Packets loaded since the last reset; OnTriggerEnter compares it with _c to decide when the
    /// truck departs.
    /// </summary>
    public int packCcounter;
    /// <summary>
    /// Capacity taken from the parent sprite name; if no listed name matches, it keeps its previous
    /// value, which is 0 before any match.
    /// </summary>
    int _c;
    int _cChecker;
    /// <summary>
    /// Set to 10 / _c on each capacity refresh and only written to the log.
    /// </summary>
    float part;
    /// <summary>
    /// Setting this false makes the next resetTruckCapacity tick empty the fill bar and zero the
    /// counter, then set it back to true.
    /// </summary>
    public bool truck_flag = true;
    void Start()
    {
        // The immediate call makes _c and the label valid before the first packet; the repeat,
        // first run after one second, picks up a parent sprite change within a second.
        resetTruckCapacity();
        InvokeRepeating("resetTruckCapacity" , 1.0f , 1.0f);
        ResetTrucks();
    }

    /// <summary>
    /// Every instance of this component reapplies sprites for all units under UnitController, not
    /// only its own truck. The key is the unit name plus the factory suffix of the active scene,
    /// e.g. unit "A" in 3_GamePlay_Factory_2 reads "AFactory_2"; scenes other than the five listed
    /// leave sprites untouched. Each unit must have the child path 0/5/4 with a SpriteRenderer.
    /// </summary>
    void ResetTrucks()
    {
        for (int i = 0; i < GameObject.Find("UnitController").transform.childCount; i++)
        {

            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "3_GamePlay_Factory_4")
            {

                if (PlayerPrefs.GetString(GameObject.Find("UnitController").transform.GetChild(i).name + "Factory_4") == null || PlayerPrefs.GetString(GameObject.Find("UnitController").transform.GetChild(i).name + "Factory_4") == "")
                {
                    // An empty stored value falls back to the first truck sprite.
                    GameObject.Find("UnitController").transform.GetChild(i).GetChild(0).GetChild(5).GetChild(4).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("truck/truck_1");
                }
                else
                {
                    // The stored string goes straight to Resources.Load, so it must be a Resources
                    // path in the same form as "truck/truck_1".
                    GameObject.Find("UnitController").transform.GetChild(i).GetChild(0).GetChild(5).GetChild(4).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(PlayerPrefs.GetString(GameObject.Find("UnitController").transform.GetChild(i).name + "Factory_4"));
                }
            }

            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "3_GamePlay_Factory_1")
            {

                if (PlayerPrefs.GetString(GameObject.Find("UnitController").transform.GetChild(i).name + "Factory_1") == null || PlayerPrefs.GetString(GameObject.Find("UnitController").transform.GetChild(i).name + "Factory_1") == "")
                {
                    GameObject.Find("UnitController").transform.GetChild(i).GetChild(0).GetChild(5).GetChild(4).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("truck/truck_1");
                }
                else
                {
                    GameObject.Find("UnitController").transform.GetChild(i).GetChild(0).GetChild(5).GetChild(4).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(PlayerPrefs.GetString(GameObject.Find("UnitController").transform.GetChild(i).name + "Factory_1"));
                }
            }

            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "3_GamePlay_Factory_2")
            {

                if (PlayerPrefs.GetString(GameObject.Find("UnitController").transform.GetChild(i).name + "Factory_2") == null || PlayerPrefs.GetString(GameObject.Find("UnitController").transform.GetChild(i).name + "Factory_2") == "")
                {
                    GameObject.Find("UnitController").transform.GetChild(i).GetChild(0).GetChild(5).GetChild(4).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("truck/truck_1");
                }
                else
                {
                    GameObject.Find("UnitController").transform.GetChild(i).GetChild(0).GetChild(5).GetChild(4).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(PlayerPrefs.GetString(GameObject.Find("UnitController").transform.GetChild(i).name + "Factory_2"));
                }
            }

            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "3_GamePlay_Factory_3")
            {

                if (PlayerPrefs.GetString(GameObject.Find("UnitController").transform.GetChild(i).name + "Factory_3") == null || PlayerPrefs.GetString(GameObject.Find("UnitController").transform.GetChild(i).name + "Factory_3") == "")
                {
                    GameObject.Find("UnitController").transform.GetChild(i).GetChild(0).GetChild(5).GetChild(4).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("truck/truck_1");
                }
                else
                {
                    GameObject.Find("UnitController").transform.GetChild(i).GetChild(0).GetChild(5).GetChild(4).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(PlayerPrefs.GetString(GameObject.Find("UnitController").transform.GetChild(i).name + "Factory_3"));
                }
            }

            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "3_GamePlay_Factory_5")
            {

                if (PlayerPrefs.GetString(GameObject.Find("UnitController").transform.GetChild(i).name + "Factory_5") == null || PlayerPrefs.GetString(GameObject.Find("UnitController").transform.GetChild(i).name + "Factory_5") == "")
                {
                    GameObject.Find("UnitController").transform.GetChild(i).GetChild(0).GetChild(5).GetChild(4).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("truck/truck_1");
                }
                else
                {
                    GameObject.Find("UnitController").transform.GetChild(i).GetChild(0).GetChild(5).GetChild(4).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(PlayerPrefs.GetString(GameObject.Find("UnitController").transform.GetChild(i).name + "Factory_5"));
                }
            }

        
        }

       
    }
    void Update()
    {
      
    }

    /// <summary>
    /// Counts only when both this object and the other collider are tagged "packet".
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (gameObject.tag == "packet" && other.gameObject.tag == "packet")
        {
            GameObject.Find("s_coinbell").GetComponent<AudioSource>().Play();
            print("c + " + part);
        
            // Disabling the collider stops the same contact from counting again; waitoenable turns
            // it back on one second later.
            gameObject.GetComponent<BoxCollider>().enabled = false;
            // The bar's x scale rises by 1/_c per packet, so with _c = 10 ten packets take it from
            // 0 to 1.0 while y stays unchanged.
            gameObject.transform.parent.GetChild(0).GetChild(0).transform.localScale = new Vector2(gameObject.transform.parent.GetChild(0).GetChild(0).transform.localScale.x + (1f / _c), gameObject.transform.parent.GetChild(0).GetChild(0).transform.localScale.y);
            gameObject.transform.parent.transform.DOShakePosition(0.3f, 0.3f, 1, 90).SetEase(Ease.Linear);
        
            StartCoroutine(waitoenable());
      
            packCcounter = packCcounter + 1;
            // Label is remaining packets then reward; for _c = 10 after 3 packets it reads "7
            // |810", since 10*5*10 = 500 plus 10+300 = 310.
            gameObject.transform.parent.GetChild(0).GetChild(1).GetComponent<tk2dTextMesh>().text = (_c - packCcounter).ToString() + " |" + ((((_c * 5) * 10) + (_c + 300)));
            // Fires only when the counter equals _c exactly; the counter stays at _c until
            // SetPackCounter runs at the end of the first tween, 1.5 seconds later.
            if (packCcounter == _c)
            {
                // The first tween starts after 1 s and runs 0.5 s, so the bar and counter reset at
                // 1.5 s; the second tween starts at 2 s and brings the truck back after that
                // reset.
                gameObject.transform.parent.transform.DOLocalMove(new Vector2(40.43f, -8.74f), 0.5f).OnComplete(() => { SetPackCounter(); }).SetDelay(1);
                gameObject.transform.parent.DOLocalMove(new Vector2(13.87f, -3.9f), 0.5f).SetEase(Ease.Linear).SetDelay(2);
                Helper.Instance.PlaySound("s_coin", 0);
                Helper.Instance.PlaySound("s_coinbell", 0.3f);
                GameObject.Find("s_truck_go").GetComponent<AudioSource>().Play();
                // _go is this object's grandparent; the first child of its parent holds the
                // coinController, and that child's fourth child is the particle effect played.
                GameObject _go = gameObject.transform.parent.gameObject.transform.parent.gameObject;
                print(_go.name);
                // Adds the same reward value shown on the label to the coin list and increments
                // its count.
                _go.transform.parent.GetChild(0).GetComponent<coinController>().coinArray.Add(((((_c * 5) * 10) + (_c + 300))));
                _go.transform.parent.GetChild(0).GetComponent<coinController>().count++;
                _go.transform.parent.GetChild(0).transform.GetChild(3).GetComponent<ParticleSystem>().Play();
                // Shows the saved "coin" total as it stands; this method does not add the reward
                // to that key itself.
                GameObject.Find("coin_text").GetComponent<UnityEngine.UI.Text>().text = PlayerPrefs.GetInt("coin") + "";
            }
        }
    }

    /// <summary>
    /// Runs from the departure tween's OnComplete; it sets the bar to (0, 1) and zeroes the counter
    /// for the next load.
    /// </summary>
    void SetPackCounter()
    {
        gameObject.transform.parent.GetChild(0).GetChild(0).transform.localScale = new Vector2(0, 1);
        packCcounter = 0;
    }

    #region default
    /// <summary>
    /// Re-enables this collider one second after a counted packet disabled it.
    /// </summary>
    IEnumerator waitoenable()
    {
        yield return new WaitForSeconds(1);
        GetComponent<BoxCollider>().enabled = true;
    }

  /// <summary>
  /// Maps the parent sprite name to a capacity: truck_1 gives 10, truck_2 15, up to truck_13 at
  /// 120, with truck_14 at 25. The names are distinct, so at most one branch matches.
  /// </summary>
  void resetTruckCapacity()
    {
        if (gameObject.transform.parent.GetComponent<SpriteRenderer>().sprite.name == "truck_1")
        {
            _c = 10;
        }
        if (gameObject.transform.parent.GetComponent<SpriteRenderer>().sprite.name == "truck_2")
        {
            _c = 15;
        }
        if (gameObject.transform.parent.GetComponent<SpriteRenderer>().sprite.name == "truck_3")
        {
            _c =20;
        }
        if (gameObject.transform.parent.GetComponent<SpriteRenderer>().sprite.name == "truck_4")
        {
            _c = 35;
        }
        if (gameObject.transform.parent.GetComponent<SpriteRenderer>().sprite.name == "truck_5")
        {
            _c = 40;
        }
        if (gameObject.transform.parent.GetComponent<SpriteRenderer>().sprite.name == "truck_6")
        {
            _c = 45;
        }
        if (gameObject.transform.parent.GetComponent<SpriteRenderer>().sprite.name == "truck_7")
        {
            _c = 50;
        }
        if (gameObject.transform.parent.GetComponent<SpriteRenderer>().sprite.name == "truck_8")
        {
            _c = 65;
        }
        if (gameObject.transform.parent.GetComponent<SpriteRenderer>().sprite.name == "truck_9")
        {
            _c = 70;
        }
        if (gameObject.transform.parent.GetComponent<SpriteRenderer>().sprite.name == "truck_10")
        {
            _c = 75;
        }
        if (gameObject.transform.parent.GetComponent<SpriteRenderer>().sprite.name == "truck_11")
        {
            _c = 100;
        }
        if (gameObject.transform.parent.GetComponent<SpriteRenderer>().sprite.name == "truck_12")
        {
            _c = 105;
        }
        if (gameObject.transform.parent.GetComponent<SpriteRenderer>().sprite.name == "truck_13")
        {
            _c = 120;
        }
        if (gameObject.transform.parent.GetComponent<SpriteRenderer>().sprite.name == "truck_14")
        {
            _c = 25;
        }

        // A false flag also resets the bar and counter here, on the next one-second tick.
        if (!truck_flag)
        {
            gameObject.transform.parent.GetChild(0).GetChild(0).transform.localScale = new Vector2(0, gameObject.transform.parent.GetChild(0).GetChild(0).transform.localScale.y);
            truck_flag = true;
            packCcounter = 0;

        }
        // For example, _c = 20 gives part = 0.5.
        part = 10f / (_c);
        // Rewriting the label each tick keeps it in step with a new capacity: truck_2 with 4
        // loaded shows "11 |1065", from 15*5*10 = 750 plus 315.
        gameObject.transform.parent.GetChild(0).GetChild(1).GetComponent<tk2dTextMesh>().text = (_c - packCcounter).ToString() + " |" + ((((_c * 5) * 10) + (_c + 300)));

    }
    #endregion

}
