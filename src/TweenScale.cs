using UnityEngine;

/// <summary>
/// Pulses the scale between from and to while enabled.
/// </summary>
public class TweenScale : MonoBehaviour
{
    public Vector3 from = Vector3.one;
    public Vector3 to = new Vector3(1.2f, 1.2f, 1.2f);
    public float duration = 0.5f;
    private float curTime;

    void OnEnable()
    {
        curTime = 0;
    }

    void OnDisable()
    {
        transform.localScale = from;
    }

    void Update()
    {
        curTime += Time.deltaTime;
        transform.localScale = Vector3.Lerp(from, to, Mathf.PingPong(curTime / duration, 1));
    }
}
