/*
 * Each frame, after other updates, projects the two corner transforms through the source camera
 * into screen pixels and sets this camera's normalized viewport to the rectangle between them. It
 * also scales the orthographic size by that rectangle's height. Start must run first, because it
 * caches this camera and falls back to Camera.main as the source.
 */
using UnityEngine;


/// <summary>
/// Attaching this script to a camera restricts its viewport rectangle to the screen area between two corner transforms.
/// </summary>

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
    public Camera sourceCamera;
    public Transform topLeft;
    public Transform bottomRight;
    public float fullSize = 1f;

    Camera mCam;

    void Start()
    {
        mCam = GetComponent<Camera>();
        if (sourceCamera == null) sourceCamera = Camera.main;
    }

    void LateUpdate()
    {
        if (topLeft != null && bottomRight != null)
        {
            Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
            Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);
            // Example: on a 1000x800 screen with tl=(100,600) and br=(500,200), the rect is x 0.1,
            // y 0.25, width 0.4 and height 0.5, so the size becomes fullSize*0.5.
            Rect size = new Rect(tl.x / Screen.width, br.y / Screen.height, (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);
            float ratio = fullSize * size.height;

            if (size != mCam.rect) mCam.rect = size;
            if (mCam.orthographicSize != ratio) mCam.orthographicSize = ratio;
        }
    }
}
