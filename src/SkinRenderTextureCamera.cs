/*
 * Moves the skin preview camera with the scroll view's vertical position.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class SkinRenderTextureCamera : MonoBehaviour
{
    public float CAMERA_MAX_OFF = 3;

    public ScrollRect scrollRect;

    public Camera camera;
    // Use this for initialization
    void Start()
    {
        scrollRect.onValueChanged.AddListener(delegate (Vector2 normalizedPosition)
        {
            // A normalized y of 1 (top) gives offset 0 and 0 gives −`CAMERA_MAX_OFF`, e.g. 0.5
            // with 3 gives −1.5. The z value comes from this object's transform, not the camera's.
            float offY = (normalizedPosition.y - 1) * CAMERA_MAX_OFF;
            camera.transform.localPosition = new Vector3(0, offY, transform.localPosition.z);

        });
    }

    // Update is called once per frame
    void Update()
    {

    }
}
