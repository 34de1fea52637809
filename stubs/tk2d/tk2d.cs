// Working replacement for the two 2D Toolkit components the game uses: a text mesh that holds its text,
// and a button that, released over while enabled, sends its message to its target object.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    public string text { get; set; } = "";
}

public class tk2dButton : MonoBehaviour
{
    public GameObject targetObject;
    public string messageName = "";

    void OnMouseUpAsButton()
    {
        if (enabled && targetObject != null && messageName != "") targetObject.SendMessage(messageName);
    }
}
