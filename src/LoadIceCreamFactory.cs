/*
 * Holds a score object reference and two static score counters that other scripts can share.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadIceCreamFactory : MonoBehaviour
{

    public GameObject score;

    public static int finalScore = 0;
    public static int AddScore;
}
