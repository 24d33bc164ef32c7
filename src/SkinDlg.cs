/*
 * Drives the skin shop dialog. On open it shows the gold balance and switches the 3D preview to
 * the body stand. Tab buttons switch `_skinTotalGroup` to body, gun or trail and recolour the tabs
 * so only the chosen one is highlighted. Going back fades the main window in and hides the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkinDlg : MonoBehaviour
{
    public SkinTotalGroup _skinTotalGroup;
    public GameObject[] skinBtns;
    public Text goldText;
    [Header("图标颜色")]
    public Color[] iconColor;

    private void OnEnable()
    {
        Refresh();
        UIShowModeSys.Instance.SetSkinMode();
        for (int i = 0; i < skinBtns.Length; i++)
        {
            // On open the first tab counts as selected, matching the body stand. `iconColor` needs
            // three entries: [2] is the selected background, [1] an unselected one, [0] the
            // selected icon and [2] an unselected icon.
            skinBtns[i].GetComponent<Image>().color = i + 1 == 1 ? iconColor[2] : iconColor[1];
            skinBtns[i].transform.GetChild(0).GetComponent<Image>().color = i + 1 == 1 ? iconColor[0] : iconColor[2];
        }
    }
    private void OnDisable()
    {
    }


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void GoBackClick()
    {
        SoundSys.Instance.PlaySoundByType(SoundType.Button, 1, 1, 0);
        // The fade is started before this dialog hides itself.
        MainWindow.Instance.PlayFadeInEffect();
        gameObject.SetActive(false);
    }

    /// <param name="id">1.角色 /2.枪/3.拖尾</param>
    public void Btn_OnChangePanelClick(int id)
    {
        SoundSys.Instance.PlaySoundByType(SoundType.Button, 1, 1, 0);
        // The id is cast straight to the skin type, and tab i is highlighted when i + 1 equals it,
        // so tab order must follow those values.
        _skinTotalGroup.ChangeSkinType((SkinBaseItem.SkinType)id);
        for (int i = 0; i < skinBtns.Length; i++)
        {
            skinBtns[i].GetComponent<Image>().color = i + 1 == id ? iconColor[2] : iconColor[1];
            skinBtns[i].transform.GetChild(0).GetComponent<Image>().color = i + 1 == id ? iconColor[0] : iconColor[2];
        }
    }

    public void Refresh()
    {
        // Shows the balance read at call time, so purchases elsewhere need another `Refresh` call.
        goldText.text = CurrencyMgr.Instance.GetGold.ToString();
    }


}
