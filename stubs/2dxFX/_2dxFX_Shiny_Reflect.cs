// Plain stand-in for the 2dxFX shiny-reflection shader effect: a component with nothing but `enabled`.
using UnityEngine;

public class _2dxFX_Shiny_Reflect : MonoBehaviour
{
}
