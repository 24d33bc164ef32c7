using System;

/// <summary>
/// 事件管理: the game's events, raised by whoever changes the state and heard by the views.
/// </summary>
public class ActionMgr
{
    private static ActionMgr _instance;
    public static ActionMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ActionMgr();
            }
            return _instance;
        }
    }

    public Action<int> OnGunPageChangeAction;
    public Action<int> OnSkinPageChangeAction;
    public Action<int> OnChangeGunAction;
    public Action<int> OnBuyGunAction;
    public Action OnLevelUpAction;
    public Action OnChangeSkinRefreshAction;
    public Action OnSignInRefreshAction;
    public Action OnRefreshKeyImageAction;
}
