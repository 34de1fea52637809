/*
 * The rate-us dialogue of the last scene. It waits out of view until LastScene calls ShowCallOut,
 * which scales it up to full size the way the other panels come in.
 */
using UnityEngine;
using DG.Tweening;

public class RateUSDailouge : MonoBehaviour
{
    public void ShowCallOut()
    {
        transform.DOScale(new Vector2(1, 1), 0.5f);
    }
}
