/*
 * Puts a message in the hint text and hides it showTime seconds later. A new message restarts the
 * timer, so the text stays up for a full showTime after the latest call.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 提示文字: shows a hint for a moment.
/// </summary>
public class ShowDynamicTextMgr : MonoBehaviour
{
    public static ShowDynamicTextMgr Instance;
    public Text hintText;
    public float showTime = 1.5f;
    private Coroutine _coroutine;

    void Awake()
    {
        Instance = this;
    }

    public void ShowHintText(string msg)
    {
        hintText.text = msg;
        hintText.gameObject.SetActive(true);
        if (_coroutine != null)
        {
            // Without this stop, an older timer could hide a newer message early.
            StopCoroutine(_coroutine);
        }
        _coroutine = StartCoroutine(HideCorotinue());
    }

    IEnumerator HideCorotinue()
    {
        yield return new WaitForSeconds(showTime);
        hintText.gameObject.SetActive(false);
    }
}
