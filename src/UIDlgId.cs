/// <summary>
/// 界面Id, the index of the dialog in UIMgr
/// </summary>
public enum UIDlgId
{
    BoxDlg,
    UnLockGunDlg,
    VictoryVedioDlg,
    ResultDlg
}
