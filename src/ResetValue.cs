/*
 * Holds four Inspector-assigned arrays of scene objects and has no behaviour.
 */
using UnityEngine;

public class ResetValue : MonoBehaviour
{
    public GameObject[] TruckArray;
    public GameObject[] StartMachine;
    public GameObject[] FillingMachine;
    public GameObject[] PackingMachine;
}
