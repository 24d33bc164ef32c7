/*
 * Shows the player's progress toward three keys. Each time the panel is enabled it grants one key,
 * then lights as many of the three slots as the player holds (capped at 3) and animates only the
 * newest lit slot. Once three keys are held, the box button replaces the continue and video
 * buttons. The box button opens the box dialog and hides both this panel and its dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class SecendPanel : MonoBehaviour {
    public NewUIDlg _dlg;
    public Image[] keyGoArray;
    public GameObject[] pointGoArray;
    public GameObject continueBtn;
    public GameObject vedioBtn;
    public GameObject goLootBtn;
    public Sprite[] keySprite;

    private static string BRIGHTCOLOR = "#4BA2E5";

    private static string DARKCOLOR = "#56617E";

    void OnEnable() {
        this.Refresh();
    }

    private void Refresh() {
        // A key is added before counting on every enable, so each reopening raises the count by
        // one.
        CurrencyMgr.Instance.AddCurrency(CurrencyType.Key,1);
        int curKeyCount = CurrencyMgr.Instance.GetKey;
        curKeyCount = Mathf.Min(curKeyCount,3);

        for (int i = 0; i < 3; i++) {
            keyGoArray[i].gameObject.SetActive(true);
            keyGoArray[i].sprite = keySprite[i < curKeyCount ? 0 : 1];
            pointGoArray[i].SetActive(i < curKeyCount);
            //最亮
            keyGoArray[i].GetComponent<TweenScale>().enabled = (i == curKeyCount - 1);
            pointGoArray[i].GetComponent<TweenAlpha>().enabled = (i == curKeyCount - 1);
        }

        continueBtn.SetActive(curKeyCount < 3);
        vedioBtn.SetActive(curKeyCount < 3);
        goLootBtn.SetActive(curKeyCount >= 3);
    }

    /// <summary>
    /// 设置图标的颜色
    /// </summary>
    /// <param name="colorStr"></param>
    private Color SetIconColor(string colorStr) {
        Color tmp;
        ColorUtility.TryParseHtmlString(colorStr, out tmp);
        return tmp;
    }

    /// <summary>
    /// 打开宝箱界面
    /// </summary>
    public void Btn_OnOpenBoxDlgClick() {
        SoundSys.Instance.PlaySoundByType(SoundType.Button);
        UIMgr.Instance.ShowDlg(UIDlgId.BoxDlg);
        this.gameObject.SetActive(false);
        _dlg.Hide();
    }


    /// <summary>
    /// 从视频中获取钥匙
    /// </summary>
    public void Btn_OnVedioGetKeyClick() {
        SoundSys.Instance.PlaySoundByType(SoundType.Button);
        Debugger.LogError("获取一把钥匙.............");
    }

}
