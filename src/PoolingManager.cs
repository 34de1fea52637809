/*
 * A component with no members.
 */
using UnityEngine;
public class PoolingManager : MonoBehaviour
{
}
