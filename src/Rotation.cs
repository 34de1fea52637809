/*
 * Each frame, starts an iTween rotation toward the current z angle plus ze over time seconds,
 * ping-ponging.
 */
using UnityEngine;

public class Rotation : MonoBehaviour {

    public float ze, time;

    // Use this for initialization
    void Start() {
        
    }

    // Update is called once per frame
    void Update() {
        // The target is taken from the current angle on every frame, so the goal keeps moving
        // while the object turns.
        iTween.RotateTo(gameObject, iTween.Hash("z", gameObject.transform.eulerAngles.z + ze, "time", time, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));

    }
}
