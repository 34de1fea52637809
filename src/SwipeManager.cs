/*
 * Turns a left-button press and release into swipe direction flags, which other scripts read
 * through Instance or IsSwiping.
 */
using UnityEngine;

public class SwipeManager : MonoBehaviour
{
    Vector3 touchPosition;
    float swipeResistanceX = 50f;
    float swipeResistanceY = 100f;

    private static SwipeManager instance;
    public static SwipeManager Instance { get { return instance; } }
    public SwipeDirection Direction { get; set; }

    // Start is called before the first frame update
    void Start()
    {
        // Instance stays null until this Start runs.
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        // Cleared every frame, so a swipe shows only in the frame of release.
        Direction = SwipeDirection.None;
        if (Input.GetMouseButtonDown(0))
        {
            touchPosition = Input.mousePosition;
        }
        if (Input.GetMouseButtonUp(0))
        {
            // Start minus end: a press at x 100 and a release at x 200 give -100, which is beyond
            // 50, so the result is Right.
            Vector2 deltaSwipe = touchPosition - Input.mousePosition;

            if (Mathf.Abs(deltaSwipe.x) > swipeResistanceX)
            {
                Direction |= (deltaSwipe.x < 0) ? SwipeDirection.Right : SwipeDirection.Left;
            }

            if (Mathf.Abs(deltaSwipe.y) > swipeResistanceY)
            {
                Direction |= (deltaSwipe.y < 0) ? SwipeDirection.Up : SwipeDirection.Down;
            }
        }
    }

    public bool IsSwiping(SwipeDirection dir)
    {
        if ((Direction & dir) == dir)
        {
            return true;
        }
        return false;
    }
}
