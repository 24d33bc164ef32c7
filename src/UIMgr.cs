using UnityEngine;

/// <summary>
/// 界面管理, on the Canvas: the dialogs in UIDlgId order and the tips in UITipId order.
/// </summary>
public class UIMgr : MonoBehaviour
{
    public static UIMgr Instance;
    public GameObject[] dlgArray;
    public GameObject[] tipArray;

    void Awake()
    {
        Instance = this;
    }

    public void ShowDlg(UIDlgId id)
    {
        dlgArray[(int)id].SetActive(true);
    }

    public void ShowTip(UITipId id, Params param)
    {
        tipArray[(int)id].SetActive(true);
    }
}
