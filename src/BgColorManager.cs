/*
 * Every half second, picks a random tint and paints the first child of the object named Factory_1,
 * and each of that child's children, with it, for as long as the object lives. Start launches one
 * coroutine, and each round ends by starting a fresh one, so only one round runs at a time. The
 * child count of the object named bg sets how many tint numbers can be drawn, while the colours
 * themselves are fixed in the if-chain below.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BgColorManager : MonoBehaviour
{
    /// <summary>
    /// Holds the tint number drawn for the current round; it is overwritten at the start of every
    /// round and read only within that round.
    /// </summary>
    int counter = 0;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(ChangeBgColor());
    }


    IEnumerator ChangeBgColor()
    {
        // Random.Range with int arguments excludes the upper bound, so this draws from 1 up to
        // bg's child count inclusive; with 15 children any of 1 to 15 can come up, and with no
        // children the result is always 1.
        counter = Random.Range(1, GameObject.Find("bg").transform.childCount + 1);
        // The draw happens before the wait, so the tint is applied half a second after it is
        // chosen, and each round lasts at least this long.
        yield return new WaitForSeconds(0.5f);
        // Runs once per child of Factory_1's first child; if that child has no children the body
        // never runs and not even the parent is tinted. Factory_1 is looked up by name on every
        // pass, so renaming or removing it breaks every round.
        for (int i = 0; i < GameObject.Find("Factory_1").transform.GetChild(0).childCount; i++)
        {
            // Each branch writes the same colour to the parent and to child i, so the parent gets
            // the same value again on every pass. Draws of 1 and 4 give the same colour, and a
            // draw of 10 or above 15 matches no branch, leaving the previous colours in place for
            // that round.
            if (counter == 1)
            {
                GameObject.Find("Factory_1").transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color32(25, 43, 73, 255);
                GameObject.Find("Factory_1").transform.GetChild(0).transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color32(25, 43, 73, 255);
            }
            else if (counter == 2)
            {
                GameObject.Find("Factory_1").transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color32(255, 154, 116, 255);
                GameObject.Find("Factory_1").transform.GetChild(0).transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color32(255, 154, 116, 255);
            }
            else if (counter == 3)
            {
                GameObject.Find("Factory_1").transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color32(255, 217, 116, 255);
                GameObject.Find("Factory_1").transform.GetChild(0).transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color32(255, 217, 116, 255);
            }
            else if (counter == 4)
            {
                GameObject.Find("Factory_1").transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color32(25, 43, 73, 255);
                GameObject.Find("Factory_1").transform.GetChild(0).transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color32(25, 43, 73, 255);
            }
            else if (counter == 5)
            {
                GameObject.Find("Factory_1").transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color32(116, 255, 134, 255);
                GameObject.Find("Factory_1").transform.GetChild(0).transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color32(116, 255, 134, 255);
            }
            else if (counter == 6)
            {
                GameObject.Find("Factory_1").transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color32(116, 249, 209, 255);
                GameObject.Find("Factory_1").transform.GetChild(0).transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color32(116, 249, 209, 255);
            }
            else if (counter == 7)
            {
                GameObject.Find("Factory_1").transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color32(116, 249, 255, 255);
                GameObject.Find("Factory_1").transform.GetChild(0).transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color32(116, 249, 255, 255);
            }
            else if (counter == 8)
            {
                GameObject.Find("Factory_1").transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color32(255, 116, 116, 255);
                GameObject.Find("Factory_1").transform.GetChild(0).transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color32(255, 116, 116, 255);
            }
            else if (counter == 9)
            {
                GameObject.Find("Factory_1").transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color32(173, 116, 255, 255);
                GameObject.Find("Factory_1").transform.GetChild(0).transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color32(173, 116, 255, 255);
            }
            else if (counter == 11)
            {
                GameObject.Find("Factory_1").transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color32(255, 116, 255, 255);
                GameObject.Find("Factory_1").transform.GetChild(0).transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color32(255, 116, 255, 255);
            }
            else if (counter == 12)
            {
                GameObject.Find("Factory_1").transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color32(190, 116, 255, 255);
                GameObject.Find("Factory_1").transform.GetChild(0).transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color32(190, 116, 255, 255);
            }
            else if (counter == 13)
            {
                GameObject.Find("Factory_1").transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color32(116, 157, 255, 255);
                GameObject.Find("Factory_1").transform.GetChild(0).transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color32(116, 157, 255, 255);
            }
            else if (counter == 14)
            {
                GameObject.Find("Factory_1").transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color32(219, 255, 116, 255);
                GameObject.Find("Factory_1").transform.GetChild(0).transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color32(219, 255, 116, 255);
            }
            else if (counter == 15)
            {
                GameObject.Find("Factory_1").transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color32(255, 116, 234, 255);
                GameObject.Find("Factory_1").transform.GetChild(0).transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color32(255, 116, 234, 255);
            }
        }
        // Starting a new coroutine here instead of looping makes the next round begin only after
        // this one finishes; the cycle ends when the GameObject is deactivated or destroyed.
        StartCoroutine(ChangeBgColor());
    }

}
