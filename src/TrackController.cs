/*
 * Drives three units along waypoint paths with DOTween. Start launches WayPoint1 for the first
 * three children of the UnitController object. Each WayPoint step tweens that unit's mover to the
 * next waypoint and, on completion, calls the following step, so the steps for a unit run strictly
 * in sequence. The last step ends the chain, swaps the mover's sprite and sorting order, and
 * pauses and then resumes tweens on the first unit's mover.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TrackController : MonoBehaviour
{
    int child_number;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(_wait_to_start(0f));
    }

    IEnumerator _wait_to_start(float time)
    {
        yield return new WaitForSeconds(time);
        // Units 0 to 2 start together, so UnitController needs at least three children.
        WayPoint1(0);
        WayPoint1(1);
        WayPoint1(2);
    }

    void WayPoint1(int child_number)
    {
       // In each unit, child 1's first child is the mover and child 0's children are the waypoints
       // in order. The tween moves linearly over one second without snapping, and OnComplete hands
       // the same index to the next step.
       GameObject.Find("UnitController").transform.GetChild(child_number).GetChild(1).GetChild(0).transform.DOMove(GameObject.Find("UnitController").transform.GetChild(child_number).GetChild(0).GetChild(0).transform.position, 1f, false).SetEase(Ease.Linear).OnComplete(()=>WayPoint2(child_number));
    }
    void WayPoint2(int child_number)
    {
        GameObject.Find("UnitController").transform.GetChild(child_number).GetChild(1).GetChild(0).transform.DOMove(GameObject.Find("UnitController").transform.GetChild(child_number).GetChild(0).GetChild(1).transform.position, 1f, false).SetEase(Ease.Linear).OnComplete(()=>WayPoint3(child_number));
    }

    void WayPoint3(int child_number)
    {
        GameObject.Find("UnitController").transform.GetChild(child_number).GetChild(1).GetChild(0).transform.DOMove(GameObject.Find("UnitController").transform.GetChild(child_number).GetChild(0).GetChild(2).transform.position, 1f, false).SetEase(Ease.Linear).OnComplete(()=>WayPoint4(child_number));
    }

    void WayPoint4(int child_number)
    {
        GameObject.Find("UnitController").transform.GetChild(child_number).GetChild(1).GetChild(0).transform.DOMove(GameObject.Find("UnitController").transform.GetChild(child_number).GetChild(0).GetChild(3).transform.position, 1f, false).SetEase(Ease.Linear).OnComplete(()=>WayPoint5(child_number));
    }

    void WayPoint5(int child_number)
    {
        // Pauses tweens whose target is the first unit's mover, whichever unit reached this step;
        // this leg lasts half a second.
        StartCoroutine(_wait_to_pause(0f));
        GameObject.Find("UnitController").transform.GetChild(child_number).GetChild(1).GetChild(0).transform.DOMove(GameObject.Find("UnitController").transform.GetChild(child_number).GetChild(0).GetChild(4).transform.position, .5f, false).SetEase(Ease.Linear).OnComplete(()=>WayPoint6(child_number));
    }

    void WayPoint6(int child_number)
    {
        GameObject.Find("UnitController").transform.GetChild(child_number).GetChild(1).GetChild(0).transform.DOMove(GameObject.Find("UnitController").transform.GetChild(child_number).GetChild(0).GetChild(5).transform.position, 1f, false).SetEase(Ease.Linear).OnComplete(()=>WayPoint7(child_number));
    }

    void WayPoint7(int child_number)
    {
        GameObject.Find("UnitController").transform.GetChild(child_number).GetChild(1).GetChild(0).transform.DOMove(GameObject.Find("UnitController").transform.GetChild(child_number).GetChild(0).GetChild(6).transform.position, 1.5f, false).SetEase(Ease.Linear).OnComplete(()=>WayPoint8(child_number));
    }

    void WayPoint8(int child_number)
    {
        // No OnComplete here, so the chain stops after this two-second leg to waypoint 7.
        GameObject.Find("UnitController").transform.GetChild(child_number).GetChild(1).GetChild(0).transform.DOMove(GameObject.Find("UnitController").transform.GetChild(child_number).GetChild(0).GetChild(7).transform.position, 2f, false).SetEase(Ease.Linear);
        StartCoroutine(_wait_to_pause(0f));
        GameObject.Find("UnitController").transform.GetChild(child_number).GetChild(1).GetChild(0).transform.GetComponent<SpriteRenderer>().sortingOrder = 8;
        // The sprite comes from UIManager's packing field, found by type at call time.
        GameObject.Find("UnitController").transform.GetChild(child_number).GetChild(1).GetChild(0).transform.GetComponent<SpriteRenderer>().sprite = FindObjectOfType<UIManager>().packing;
        // After 1.5 seconds, tweens on the first unit's mover resume.
        StartCoroutine(_wait_to_play(1.5f));
    }

    IEnumerator _wait_to_pause(float time)
    {
        yield return new WaitForSeconds(time);
        // DOTween matches tweens by target, here the mover's Transform that was passed to DOMove.
        DOTween.Pause(GameObject.Find("UnitController").transform.GetChild(0).GetChild(1).GetChild(0));
    }

    IEnumerator _wait_to_play(float time)
    {
        yield return new WaitForSeconds(time);
        DOTween.Play(GameObject.Find("UnitController").transform.GetChild(0).GetChild(1).GetChild(0));
    }
}
