/*
 * Plays a frame-by-frame sprite animation on the object named NameOfSprite. StartAnimation fades
 * that sprite in and schedules Animate to repeat every waitInSeconds. Each tick shows the next
 * frame and runs a short horizontal flip-and-back on the sprite. StopAnimation cancels the
 * schedule. CompleteAnimation does its work only once every frame has been shown: it then swaps
 * one object out and another in with delayed tweens.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class BowlMixingAnimation : MonoBehaviour {

    [Header ("->Drag Animation Sprites")]
	public Sprite[] animArray;
	/// <summary>
	/// Number of frames, taken from animArray in Start; Animate stops changing the sprite once
	/// counterOfLimit reaches it.
	/// </summary>
	private int limit;
    /// <summary>
    /// True while no repeating schedule is active; it stops repeated StartAnimation calls from
    /// stacking several InvokeRepeating timers.
    /// </summary>
    private bool Flag;
    /// <summary>
    /// Index of the next frame. StopAnimation does not reset it, so a restart continues where the
    /// animation left off, and once it equals limit nothing more changes.
    /// </summary>
    private int counterOfLimit;
    [Header ("->Enter the Frame rate for animation")]
    public float waitInSeconds;

    [Header ("->Enter Sprite Name")]
    public string NameOfSprite;


    // Use this for initialization
    void Start ()
    {
        counterOfLimit = 0;

        Flag = true;
        limit = animArray.Length;
    }
	
	// Update is called once per frame
	void Update ()
    {

    }

    public void StartAnimation()
    {
        // Example: with 4 frames and waitInSeconds 0.5, frames appear at 0.5, 1.0, 1.5 and 2.0 s.
        // After that the ticks keep firing but do nothing until StopAnimation is called.
        if (Flag)
        {
            InvokeRepeating("Animate", waitInSeconds, waitInSeconds);
            GameObject.Find(NameOfSprite).transform.GetComponent<SpriteRenderer>().DOFade(1f, .5f);
            Flag = false;
        }
    }

    public void Animate()
    {
        if (counterOfLimit < limit)
        {
            GameObject.Find(NameOfSprite).transform.GetComponent<SpriteRenderer>().sprite = animArray[counterOfLimit];

           
            // The flip coroutine lasts 1 s. If waitInSeconds is below 1, flips from consecutive
            // frames overlap.
            ShakeLayer();
            counterOfLimit++;
        }
        
    }  

    public void StopAnimation()
    {
        CancelInvoke("Animate");
        Flag = true;
    }

    public void CompleteAnimation(string outObj, string inObj, float inObjPosX, float inObjPosY, float moveDuration)
    {
        // Does nothing until counterOfLimit equals limit, so calling this early has no effect.
        if (counterOfLimit == limit)
        {
            // Removing the Drag component stops the outgoing object from being dragged while it
            // slides away.
            Destroy(GameObject.Find(outObj).GetComponent<Drag>());

            // The outgoing object leaves to world x 20 at its current height after 2 s. The
            // incoming object starts 0.5 s later and moves to the given local position.
            GameObject.Find(outObj).transform.DOMove(new Vector2(20, (GameObject.Find(outObj).transform.position.y)), moveDuration).SetDelay(2);
            GameObject.Find(inObj).transform.DOLocalMove(new Vector2(inObjPosX, inObjPosY), moveDuration).SetDelay(2.5f);
        }
    }

    public void ShakeLayer()
    {
        StartCoroutine(layerFlip());
    }

    IEnumerator layerFlip()
    {
        yield return new WaitForSeconds(0.5f);


        GameObject.Find(NameOfSprite).GetComponent<SpriteRenderer>().flipX = true;

        yield return new WaitForSeconds(0.5f);

        GameObject.Find(NameOfSprite).GetComponent<SpriteRenderer>().flipX = false;

    }


}
