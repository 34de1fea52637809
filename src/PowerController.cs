/*
 * Runs a repeating speed-up offer using the "PowerX" object. PowerReward gives it one of the first
 * two sprites in xxx, waits, then moves it to x = 20.07. Tapping calls _powerX, which moves it
 * back to 50.07 and raises Time.timeScale according to the sprite's name. It then restores normal
 * speed and starts the offer cycle again. Leaving the scene also restores normal speed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PowerController : MonoBehaviour
{
    public Sprite[] xxx;

    public int boosterTimer = 1;

    private void Start()
    {
        StartCoroutine(PowerReward());
    }

    private void Update()
    {
    }

    // The coroutine that ends a boost goes with the scene, so leaving it ends the boost here.
    private void OnDestroy()
    {
        Time.timeScale = 1;
    }

    public void _powerX()
    {
        GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();
        StartCoroutine(PowerX());
    }

    private IEnumerator PowerX()
    {
        Helper.Instance.MoveObjectX("PowerX", 50.07f, 0.5f, 0);

        // The boost is chosen by sprite name: "4X" sets timeScale to 3 and "2X" sets it to 2. Any
        // other name leaves the speed unchanged.
        if (GameObject.Find("PowerX").GetComponent<SpriteRenderer>().sprite.name == "4X")
        {
            boosterTimer = 3;
            Helper.Instance.SetScale("power", 4, 4, 0, 0);
            Time.timeScale = boosterTimer;
        }

        if (GameObject.Find("PowerX").GetComponent<SpriteRenderer>().sprite.name == "2X")
        {
            boosterTimer = 2;
            Helper.Instance.SetScale("power", 4, 4, 0, 0);
            Time.timeScale = boosterTimer;
        }

        // WaitForSeconds uses scaled time, so under a boost the 30 to 59 second wait is shorter in
        // real time. For example, 30 s at timeScale 3 lasts about 10 real seconds.
        yield return new WaitForSeconds(Random.Range(30, 60));

        boosterTimer = 1;
        Time.timeScale = 1;

        Helper.Instance.SetScale("power", 0, 0, 0, 0);

        yield return new WaitForSeconds(Random.Range(30, 60));

        StartCoroutine(PowerReward());
    }

    private IEnumerator PowerReward()
    {
        // The integer Random.Range excludes the upper bound, so only xxx[0] or xxx[1] is ever
        // picked.
        GameObject.Find("PowerX").GetComponent<SpriteRenderer>().sprite = xxx[Random.Range(0, 2)];

        yield return new WaitForSeconds(Random.Range(30, 60));

        Helper.Instance.MoveObjectX("PowerX", 20.07f, 0.5f, 0);
    }
}
