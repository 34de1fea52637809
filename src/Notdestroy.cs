/*
 * Keeps the object it is on alive across scene loads, starting from its first Start.
 */
using UnityEngine;
using DG.Tweening;
public class Notdestroy : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
