/*
 * Once a second, reads the score shown in a Text, halves it into coins and shows the result. The
 * coin total is also stored on GameManager2. The loop starts each time the object is enabled and
 * keeps restarting itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class GetValues : MonoBehaviour
{
    public GameObject score;
    public GameObject ScoreToCoin;
    public static int TotalScore;
    public static int TotalEarnedCoin;

    void OnEnable()
    {
        // StartCoroutine runs only until the first one-second wait, so both texts are reset to "0"
        // before the first read.
        StartCoroutine(_ShiftScoreIntoScoreString());
        ScoreToCoin.GetComponent<Text>().text = "0";
        score.GetComponent<Text>().text = "0";
    }

    void Awake()
    {

    }

    IEnumerator _ShiftScoreIntoScoreString()
    {
        
        yield return new WaitForSeconds(1f);

        
        // int.Parse throws if the score text is not a plain integer, and that ends the loop.
        TotalScore = int.Parse(score.GetComponent<Text>().text);
        print("Total Score" + TotalScore);
        // Integer division rounds down: a score of 7 gives 3 coins.
        ScoreToCoin.GetComponent<Text>().text = (TotalScore / 2).ToString();
        GameManager2.Instance.coins_total_revenue = TotalScore / 2;
        // Each run starts a fresh coroutine instead of looping, so the cycle repeats every second
        // while the object is active.
        StartCoroutine(_ShiftScoreIntoScoreString());

    }

}
