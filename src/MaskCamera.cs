/*
 * Erases a dust layer where the player drags. The attached camera renders into a RenderTexture
 * that every Dust material samples as _MaskTex. Each Update turns the pointer into a position on a
 * 480×800 image. Then OnPostRender stamps the eraser texture at that spot with immediate-mode GL.
 * Update must set newHolePosition before OnPostRender reads it in the same frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MaskCamera : MonoBehaviour
{
    float[] VX = new float[108];
    float[] VY = new float[76];
    /// <summary>
    /// Set in Start, so other scripts can reach the most recently started MaskCamera.
    /// </summary>
    public static MaskCamera instance = null;

    public Material EraserMaterial;
    public Material EraserIOS;

    public GameObject CurrentCleaningTools;
    public bool firstFrame;
    /// <summary>
    /// Null means nothing is erased this frame. Update resets it every frame, so a hole is cut only
    /// while the button is held.
    /// </summary>
    Vector2? newHolePosition = new Vector2?();

    /// <summary>
    /// Replaced in Start by a texture the camera draws into, so anything assigned in the Inspector
    /// is overwritten.
    /// </summary>
    public RenderTexture rnd;
    public Material[] Dust;

    /// <summary>
    /// World-space area that accepts touches. Start always overwrites it with (-11.5, -4, 16, 16).
    /// </summary>
    public Rect ImageRect;


    // To manage screen ratio on IOS
    public static bool flag;
    float TotalVX;
    float TotalVY;

    Rect PreviousRect;

    [HideInInspector]
    // On OFFSET CHANGE CHECK THE POINTER IN HIERARCHY 
    public float OffsetX;
    public float OffsetY;
    /// <summary>
    /// Draws the eraser quad at the pointer into the camera's target. From the second stamp of a
    /// stroke on it also draws a joining quad from the last stamp, so fast drags leave a band rather
    /// than separate dots.
    /// </summary>
    void CutHole(Vector2 imageSize, Vector2 imageLocalPosition)
    {
        Rect screenRect = new Rect(0, 0, 1, 1);

        // Converts the stamp to 0..1 screen units, centred on the pointer. For example, a 64-pixel
        // eraser at x 240 on the 480-wide image gives xMin (240−32)/480 ≈ 0.433 and width ≈ 0.133.
        Rect pixelRect = new Rect((imageLocalPosition.x - 0.5f * EraserMaterial.mainTexture.width) / imageSize.x,  //x        0
                                (imageLocalPosition.y - 0.5f * EraserMaterial.mainTexture.height) / imageSize.y,  //y        1 
                                EraserMaterial.mainTexture.width / imageSize.x, //width    2 
                                EraserMaterial.mainTexture.height / imageSize.y); //height     3

        GL.PushMatrix();
        // LoadOrtho maps 0..1 onto the whole target, which is why pixelRect is normalised.
        GL.LoadOrtho();
        // Each shader pass redraws the same geometry.
        for (int i = 0; i < EraserMaterial.passCount; i++)
        {
            EraserMaterial.SetPass(i);
            GL.Begin(GL.QUADS);
            {
                GL.Color(Color.blue);
                //TopLeft
                GL.TexCoord2(screenRect.xMin, screenRect.yMax);
                GL.Vertex3(pixelRect.xMin, pixelRect.yMax, 0);
                //TopRight
                GL.TexCoord2(screenRect.xMax, screenRect.yMax);
                GL.Vertex3(pixelRect.xMax, pixelRect.yMax, 0);
                //BottomRight
                GL.TexCoord2(screenRect.xMax, screenRect.yMin);
                GL.Vertex3(pixelRect.xMax, pixelRect.yMin, 0);
                //BottomLeft
                GL.TexCoord2(screenRect.xMin, screenRect.yMin);
                GL.Vertex3(pixelRect.xMin, pixelRect.yMin, 0);
            }
            GL.End();

            if (firstFrame == true || PreviousRect.width == 0)
            {
                firstFrame = false;
                PreviousRect = pixelRect;
            }
            else
            {
                // This quad mixes corners of the previous and current rects to bridge the gap
                // between two stamps.
                GL.Begin(GL.QUADS);
                {
                    GL.Color(Color.blue);
                    //TopLeft
                    GL.TexCoord2(screenRect.xMin, screenRect.yMax);
                    GL.Vertex3(PreviousRect.xMin, PreviousRect.yMax, 0);
                    //TopRight
                    GL.TexCoord2(screenRect.xMax, screenRect.yMax);
                    GL.Vertex3(pixelRect.xMax, pixelRect.yMax, 0);
                    //BottomRight
                    GL.TexCoord2(screenRect.xMax, screenRect.yMin);
                    GL.Vertex3(PreviousRect.xMax, PreviousRect.yMin, 0);
                    //BottomLeft
                    GL.TexCoord2(screenRect.xMin, screenRect.yMin);
                    GL.Vertex3(pixelRect.xMin, pixelRect.yMin, 0);

                }
                GL.End();

                // Remembered for the next frame's joining quad.
                PreviousRect = pixelRect;
            }
        }

        GL.PopMatrix();
    }
    public void Start()
    {
        firstFrame = true;
        instance = this;
        // Depth 0 means the mask texture has no depth buffer.
        rnd = new RenderTexture(Screen.height, Screen.width, 0, RenderTextureFormat.ARGB32);
        rnd.anisoLevel = 0;
        rnd.wrapMode = TextureWrapMode.Clamp;
        rnd.filterMode = FilterMode.Bilinear;
        GetComponent<Camera>().targetTexture = rnd;
        foreach (var item in Dust)
        {
            // Every listed dust material now reads this live texture, so erasing shows up in all
            // of them.
            item.SetTexture("_MaskTex", rnd);
        }
        ImageRect = new Rect(-11.5f,-4f, 16, 16);
        Debug.Log("H: W : " + Screen.height + " : " + Screen.width);
    }
    public void Update()
    {
        newHolePosition = null;
        if (Input.GetMouseButton(0))
        {
            // ScreenToWorldPoint uses this camera, so ImageRect is in this camera's world units.
            Vector2 inputPosition = GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition);
            if (ImageRect.Contains(inputPosition) == true)
            {
                // Maps the rect to a 480×800 image, shifted by OffsetX/OffsetY. For example, with
                // zero offsets, x = −3.5 gives 480 × (−3.5 + 11.5) / 16 = 240, the horizontal
                // centre.
                newHolePosition = new Vector2(480 * (inputPosition.x - (ImageRect.xMin + OffsetX)) / ImageRect.width,
                                              800 * (inputPosition.y - (ImageRect.yMin + OffsetY)) / ImageRect.height);

            }
        }

    }
    public void OnPostRender()
    {
        if (firstFrame == true)
        {
            firstFrame = false;
            // Clears colour to fully transparent once, so the mask starts empty.
            GL.Clear(false, true, new Color(0, 0, 0, 0));
        }
        if (newHolePosition.HasValue == true)
        {
            // No stamp is drawn until some other script assigns a cleaning tool.
            if (CurrentCleaningTools != null)
               CutHole(new Vector2(480, 800), newHolePosition.Value);
            else
            {
                Debug.LogWarning("CurrentCleaningTools not assigned. It may be Ok, or you need to assign in the script where OnMouseDown is being controlled----Manual Warning Shown by Developer");
            }
        }
        else
        {
            // With no stamp this frame, the next one starts a new stroke with no joining quad.
            PreviousRect = new Rect();
        }
    }

}
