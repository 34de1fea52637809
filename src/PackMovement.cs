/*
 * Moves three packs to the "final" position in repeating tweens and counts arrivals on a fixed
 * timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class PackMovement : MonoBehaviour
{
    public int packCounter;

    public GameObject final, pack1, pack2, pack3;

    private float pm_delay = 15; //delay before start
    private float pm_time = 5;   //speed
    private float delayYield = 5;//delay between packs
    private float packAprrox = 1.5f;

    // Use this for initialization
    private void Awake()
    {
        CheckBooster();
    }

    public void CheckBooster()
    {
    }

    IEnumerator Start()
    {
        packCounter = 0;

        // Nothing moves for the first 15 seconds. After that, each trip takes pm_time (5 s).
        yield return new WaitForSeconds(pm_delay);

        news();

        // The first count comes 2.5 s after the packs start, which is about 17.5 s after Start,
        // and then one more every 5 s. The counter is driven by time, not by where the packs are.
        InvokeRepeating("PackCounterInTruck",packAprrox+1, pm_time);
    }

    void news()
    {
        print("call _ news ");
        pack1.transform.DOLocalMove(final.transform.localPosition, pm_time).SetEase(Ease.Linear).SetLoops(-1,LoopType.Restart).SetDelay(1);
        // Pack1 waits 1 s and packs 2 and 3 wait 4 s (2.5 + 1.5). Because pack2 and pack3 get the
        // same delay and target, they move together.
        pack2.transform.DOLocalMove(final.transform.localPosition, pm_time).SetEase(Ease.Linear).SetLoops(-1,LoopType.Restart).SetDelay(2.5f + packAprrox);
        pack3.transform.DOLocalMove(final.transform.localPosition, pm_time).SetEase(Ease.Linear).SetLoops(-1,LoopType.Restart).SetDelay(2.5f + packAprrox);
    }

    void PackCounterInTruck()
    {
        packCounter += 1;
    }
}
