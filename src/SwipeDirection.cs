/*
 * The directions SwipeManager reports for one release. None clears them each frame, and a diagonal
 * swipe combines one horizontal and one vertical flag with |=.
 */
[System.Flags]
public enum SwipeDirection
{
    None = 0,
    Left = 1,
    Right = 2,
    Up = 4,
    Down = 8
}
