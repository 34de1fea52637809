/*
 * Moves this object along the iTween path "box1" at constant speed, looping forever after an
 * optional start delay.
 */
using UnityEngine;

public class MovePathObject : MonoBehaviour
{

    public float delay;
    // Use this for initialization
    void Start()
    {
       
        iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("box1"), "speed", 4, "easetype", iTween.EaseType.linear, "delay", delay, "looptype", iTween.LoopType.loop));
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
