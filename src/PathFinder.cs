/*
 * Drives five boxes around a fixed six-point loop using chained DOTween moves. Start launches the
 * boxes one after another, approxYield (3 s) apart. Each MoveN resets its box to oldPos, makes the
 * box's first child invisible, and queues six moves with growing delays so each leg follows the
 * last. The final leg's OnComplete calls the same MoveN again, so every box loops forever. All
 * five methods share the same timing fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class PathFinder : MonoBehaviour
{
    public float delay, time;
    /// <summary>
    /// The six waypoints' local positions are used directly as each box's local targets, so they
    /// only line up when the boxes and waypoints share a parent space.
    /// </summary>
    public GameObject p1,
                      p2,
                      p3,
                      p4,
                      p5, p6,
                      box1,
                      box2,
                      box3,
                      box4,
                      box5;

    /// <summary>
    /// Every cycle starts by snapping the box back to this local position.
    /// </summary>
    public Vector3 oldPos;

    [HideInInspector]
    private float movementSpeed = 2.5f, approxYield = 3; 

    private int xFactor = 2;
    /// <summary>
    /// This sets how many seconds before the fourth leg ends the child sprite starts fading in.
    /// </summary>
    private float eproxValue =2;

    private void CheckBooster()
    {
    }
    // Use this for initialization
    private void Awake()
    {
    }

    IEnumerator Start()
    {
        // CheckBooster runs every second from one second after Start.
        InvokeRepeating("CheckBooster", 1, 1);

        // With launches 3 s apart and a 15 s cycle (when delay is 0), the five boxes stay evenly
        // spread, one every 3 s around the loop.
        yield return new WaitForSeconds(approxYield);
 
        Move1();

        yield return new WaitForSeconds(approxYield);

        Move2();

        yield return new WaitForSeconds(approxYield);

        Move3();

        yield return new WaitForSeconds(approxYield);

        Move4();

        yield return new WaitForSeconds(approxYield);

        Move5();

        yield return new WaitForSeconds(approxYield);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Move1()
    {
        // The snap happens before any tween is queued, so each cycle starts from the same place
        // whatever position the last cycle ended at.
        box1.transform.localPosition = oldPos;
        // The first child starts fully transparent. It becomes visible later in the cycle, not
        // when the box appears.
        box1.transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        // The fade starts at delay + (2.5 × 4 − 2) = delay + 8 s and lasts 0.3 s, so it falls in
        // the pause before the fourth leg.
        box1.transform.GetChild(0).GetComponent<SpriteRenderer>().DOFade(1, 0.3f).SetDelay(delay+(movementSpeed*4-eproxValue)).SetEase(Ease.Linear);
        box1.transform.DOLocalMove(p1.transform.localPosition, movementSpeed).SetDelay(delay).SetEase(Ease.Linear);
        // Each delay is delay + k × 2.5, so this leg starts just as the one before it ends. Legs
        // to p1, p2 and p3 run from delay to delay + 7.5 s.
        box1.transform.DOLocalMove(p2.transform.localPosition, movementSpeed).SetDelay(delay+ movementSpeed*1).SetEase(Ease.Linear);
        box1.transform.DOLocalMove(p3.transform.localPosition, movementSpeed).SetDelay(delay+(movementSpeed*2)).SetEase(Ease.Linear);
        // This leg waits an extra second, starting at delay + 8.5, and takes half the time (1.25
        // s), so it ends at delay + 9.75, just before the p5 leg starts at delay + 10.
        box1.transform.DOLocalMove(p4.transform.localPosition, movementSpeed/2).SetDelay(delay+(movementSpeed*3)+1).SetEase(Ease.Linear);
        box1.transform.DOLocalMove(p5.transform.localPosition, movementSpeed).SetDelay(delay + (movementSpeed * 4)).SetEase(Ease.Linear);
        // The last leg ends at delay + 15 s. OnComplete then calls Move1 again, which re-applies
        // delay, so one full cycle takes delay + 15 s.
        box1.transform.DOLocalMove(p6.transform.localPosition, movementSpeed).SetDelay(delay + (movementSpeed * 5)).SetEase(Ease.Linear).OnComplete(() =>
        {
            Move1();
        });
    }

    public void Move2()
    {
        // Same timeline as Move1, applied to box2.
        box2.transform.localPosition = oldPos;
        box2.transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        box2.transform.GetChild(0).GetComponent<SpriteRenderer>().DOFade(1, 0.3f).SetDelay(delay + (movementSpeed * 4-eproxValue)).SetEase(Ease.Linear);
        box2.transform.DOLocalMove(p1.transform.localPosition, movementSpeed).SetDelay(delay).SetEase(Ease.Linear);
        box2.transform.DOLocalMove(p2.transform.localPosition, movementSpeed).SetDelay(delay + movementSpeed * 1).SetEase(Ease.Linear);
        box2.transform.DOLocalMove(p3.transform.localPosition, movementSpeed).SetDelay(delay + (movementSpeed * 2)).SetEase(Ease.Linear);
        box2.transform.DOLocalMove(p4.transform.localPosition, movementSpeed/2).SetDelay(delay + (movementSpeed * 3)+1).SetEase(Ease.Linear);
        box2.transform.DOLocalMove(p5.transform.localPosition, movementSpeed).SetDelay(delay + (movementSpeed * 4)).SetEase(Ease.Linear);
        box2.transform.DOLocalMove(p6.transform.localPosition, movementSpeed).SetDelay(delay + (movementSpeed * 5)).SetEase(Ease.Linear).OnComplete(() =>
        {
            Move2();
        });
    }

    public void Move3()
    {
        // Same timeline as Move1, applied to box3.
        box3.transform.localPosition = oldPos;
        box3.transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        box3.transform.GetChild(0).GetComponent<SpriteRenderer>().DOFade(1, 0.3f).SetDelay(delay + (movementSpeed * 4-eproxValue)).SetEase(Ease.Linear);
        box3.transform.DOLocalMove(p1.transform.localPosition, movementSpeed).SetDelay(delay).SetEase(Ease.Linear);
        box3.transform.DOLocalMove(p2.transform.localPosition, movementSpeed).SetDelay(delay+ movementSpeed * 1).SetEase(Ease.Linear);
        box3.transform.DOLocalMove(p3.transform.localPosition, movementSpeed).SetDelay(delay + (movementSpeed * 2)).SetEase(Ease.Linear);
        box3.transform.DOLocalMove(p4.transform.localPosition, movementSpeed/2).SetDelay(delay + (movementSpeed * 3)+1).SetEase(Ease.Linear);
        box3.transform.DOLocalMove(p5.transform.localPosition, movementSpeed).SetDelay(delay + (movementSpeed * 4)).SetEase(Ease.Linear);
        box3.transform.DOLocalMove(p6.transform.localPosition, movementSpeed).SetDelay(delay + (movementSpeed * 5)).SetEase(Ease.Linear).OnComplete(() =>
        {
            Move3();
        });
    }

    public void Move4()
    {
        // Same timeline as Move1, applied to box4.
        box4.transform.localPosition = oldPos;
        box4.transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        box4.transform.GetChild(0).GetComponent<SpriteRenderer>().DOFade(1, 0.3f).SetDelay(delay + (movementSpeed * 4-eproxValue)).SetEase(Ease.Linear);
        box4.transform.DOLocalMove(p1.transform.localPosition, movementSpeed).SetDelay(delay).SetEase(Ease.Linear);
        box4.transform.DOLocalMove(p2.transform.localPosition, movementSpeed).SetDelay(delay + movementSpeed * 1).SetEase(Ease.Linear);
        box4.transform.DOLocalMove(p3.transform.localPosition, movementSpeed).SetDelay(delay + (movementSpeed * 2)).SetEase(Ease.Linear);
        box4.transform.DOLocalMove(p4.transform.localPosition, movementSpeed/2).SetDelay(delay + (movementSpeed * 3)+1).SetEase(Ease.Linear);
        box4.transform.DOLocalMove(p5.transform.localPosition, movementSpeed).SetDelay(delay + (movementSpeed * 4)).SetEase(Ease.Linear);
        box4.transform.DOLocalMove(p6.transform.localPosition, movementSpeed).SetDelay(delay + (movementSpeed * 5)).SetEase(Ease.Linear).OnComplete(() =>
        {
            Move4();
        });
    }

    public void Move5()
    {
        // Same timeline as Move1, applied to box5.
        box5.transform.localPosition = oldPos;
        box5.transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        box5.transform.GetChild(0).GetComponent<SpriteRenderer>().DOFade(1, 0.3f).SetDelay(delay + (movementSpeed * 4-eproxValue)).SetEase(Ease.Linear);
        box5.transform.DOLocalMove(p1.transform.localPosition, movementSpeed).SetDelay(delay).SetEase(Ease.Linear);
        box5.transform.DOLocalMove(p2.transform.localPosition, movementSpeed).SetDelay(delay + movementSpeed * 1).SetEase(Ease.Linear);
        box5.transform.DOLocalMove(p3.transform.localPosition, movementSpeed).SetDelay(delay + (movementSpeed * 2)).SetEase(Ease.Linear);
        box5.transform.DOLocalMove(p4.transform.localPosition, movementSpeed/2).SetDelay(delay + (movementSpeed * 3)+1).SetEase(Ease.Linear);
        box5.transform.DOLocalMove(p5.transform.localPosition, movementSpeed).SetDelay(delay + (movementSpeed * 4)).SetEase(Ease.Linear);
        box5.transform.DOLocalMove(p6.transform.localPosition, movementSpeed).SetDelay(delay + (movementSpeed * 5)).SetEase(Ease.Linear).OnComplete(() =>
        {
            Move5();
        });
    }

    void OnTriggerEnter2D(Collider2D other)
    {
    }
}
