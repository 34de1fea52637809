/*
 * An empty component with no behaviour in either callback.
 */
using UnityEngine;

public class PathController : MonoBehaviour {

    // Use this for initialization
    void Start ()
    {
      
    }

    // Update is called once per frame
    void Update () {
         
    }
}
