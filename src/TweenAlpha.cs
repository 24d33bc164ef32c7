/*
 * Uses the Graphic on the same GameObject, fetched each time the component is enabled. Enabling
 * restarts the timer, and disabling puts alpha back to from.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pulses the graphic's alpha between from and to while enabled.
/// </summary>
public class TweenAlpha : MonoBehaviour
{
    public float from = 1;
    public float to = 0.3f;
    public float duration = 0.5f;
    private float curTime;
    private Graphic graphic;

    void OnEnable()
    {
        graphic = GetComponent<Graphic>();
        curTime = 0;
    }

    void OnDisable()
    {
        SetAlpha(from);
    }

    void Update()
    {
        curTime += Time.deltaTime;
        // PingPong folds the elapsed fraction into 0..1..0; with duration 0.5, at 0.75s the
        // fraction is 0.5 and alpha is 0.65.
        SetAlpha(Mathf.Lerp(from, to, Mathf.PingPong(curTime / duration, 1)));
    }

    private void SetAlpha(float alpha)
    {
        Color color = graphic.color;
        color.a = alpha;
        graphic.color = color;
    }
}
