/*
 * Sits on the factory scene's "Camera". While enabled, the mouse wheel zooms the camera by changing
 * its orthographicSize, kept between minZoom and maxZoom so UIManager.CheckScale's bands at 9, 12
 * and 14 can all be reached, and a held pointer pans the camera so the grabbed point stays under it.
 * UIManager.CloseScroller turns it back on after a scroller closes.
 */
using UnityEngine;

public class ZoomAndPaneManager : MonoBehaviour
{
    public float minZoom = 8f;
    public float maxZoom = 16f;
    public float zoomSpeed = 2f;

    Vector3 dragOrigin;

    void Update()
    {
        Camera cam = GetComponent<Camera>();
        if (Input.mouseScrollDelta.y != 0)
        {
            cam.orthographicSize = Mathf.Clamp(cam.orthographicSize - Input.mouseScrollDelta.y * zoomSpeed, minZoom, maxZoom);
        }
        if (Input.GetMouseButtonDown(0))
        {
            dragOrigin = cam.ScreenToWorldPoint(Input.mousePosition);
        }
        else if (Input.GetMouseButton(0))
        {
            Vector3 difference = dragOrigin - cam.ScreenToWorldPoint(Input.mousePosition);
            transform.position = transform.position + new Vector3(difference.x, difference.y, 0);
        }
    }
}
