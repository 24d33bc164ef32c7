using System.Collections;
using UnityEngine;

/// <summary>
/// 遮罩: blocks the game's clicks, and plays the screen's mask effect.
/// </summary>
public class MaskDynamicMgr : MonoBehaviour
{
    public static MaskDynamicMgr Instance;
    public GameObject eventMask;
    public Animation maskAni;

    void Awake()
    {
        Instance = this;
    }

    public void SetEventMaskActive(bool isActive)
    {
        eventMask.SetActive(isActive);
    }

    /// <summary>
    /// Plays the mask effect and returns its length in seconds.
    /// </summary>
    public float ShowMaskEffect()
    {
        maskAni.gameObject.SetActive(true);
        maskAni.Play("Mask_Effect");
        float length = maskAni.GetClip("Mask_Effect").length;
        StartCoroutine(HideCorotinue(length));
        return length;
    }

    IEnumerator HideCorotinue(float length)
    {
        yield return new WaitForSeconds(length);
        maskAni.gameObject.SetActive(false);
    }
}
