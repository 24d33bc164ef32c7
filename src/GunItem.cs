/*
 * Displays one gun slot: a grade frame, an icon, a selection highlight, a mask while the gun is
 * not owned, a lock mark, a new-gun badge and current/highest hurt text. InitData stores the
 * config and the parent group, sets the frame and icon, then calls Refresh. While enabled, the
 * item listens to ActionMgr for gun-change, level-up and buy events. A click either switches to an
 * owned gun or records an unowned one as inspected. Either way it raises OnChangeGunAction, so
 * every listening item and panel re-reads SkinMgr state.
 */
using UnityEngine;
using UnityEngine.UI;

public class GunItem : MonoBehaviour
{
    public GunInfo info;//枪的配置数据
    [Header("选中框")]
    public GameObject selectGo;//枪的选中框
    [Header("底框")]
    public Image loadImage;//枪的底框
    [Header("枪icon")]
    public Image icon;//枪的图标
    [Header("火力标志")]
    public GameObject fireGo;//火力标志
    [Header("火力值")]
    public Text fireText;//火力值
    [Header("广告标志")]
    public GameObject vedioGo;//广告标志
    [Header("广告次数")]
    public Text vedioText;//广告次数
    [Header("解锁提示")]
    public GameObject conditionsGo;//解锁提示
    [Header("遮罩")]
    public GameObject maskGo;//枪的遮罩
    [Header("解锁标志")]
    public GameObject unLockGo;//解锁标志
    [Header("底部等级图")]
    public Sprite[] loadLevelSprite;
    [Header("枪的模型")]
    public Transform modeParent;
    public GameObject mode;
    [Header("新枪图标")]
    public GameObject newImage;
    [HideInInspector]
    public GunGroup gunGroup;
    private GunIconListConfig gunIconListConfig;
    private GunListConfig _gunListConfig;

    /// <summary>
    /// True only when the highest level is strictly greater than passLevel: with passLevel 5,
    /// highest level 5 stays locked and 6 unlocks.
    /// </summary>
    private bool isUnlock;//是否通过
    private bool isActive;//是否拥有

    private void OnEnable()
    {
        ActionMgr.Instance.OnChangeGunAction += Refresh;
        ActionMgr.Instance.OnLevelUpAction += OnLevelUpRefresh;
        ActionMgr.Instance.OnBuyGunAction += OnBuyGun;
        // Refresh reads info, so info has to be assigned before the item is enabled.
        Refresh(SkinMgr.Instance.GetGunModeIndex);
    }

    private void OnDisable()
    {
        ActionMgr.Instance.OnChangeGunAction -= Refresh;
        ActionMgr.Instance.OnLevelUpAction -= OnLevelUpRefresh;
        ActionMgr.Instance.OnBuyGunAction -= OnBuyGun;
    }

    public void InitData(GunInfo _info, GunGroup _gunGroup)
    {
        gunIconListConfig = Launch.Instance.ScriptableObjectAssetsCtr._gunIconListConfig;
        _gunListConfig = Launch.Instance.ScriptableObjectAssetsCtr._gunListConfig;
        info = _info;
        gunGroup = _gunGroup;
        switch (info.gradeType)
        {
            case GunGradeType.White:
                loadImage.sprite = loadLevelSprite[0];
                break;
            case GunGradeType.Blue:
                loadImage.sprite = loadLevelSprite[1];
                break;
            case GunGradeType.Violet:
                loadImage.sprite = loadLevelSprite[2];
                break;
            case GunGradeType.Orange:
                loadImage.sprite = loadLevelSprite[3];
                break;
            // Any other grade keeps whatever sprite loadImage already has.
            default:
                break;
        }
        icon.sprite = gunIconListConfig.GetObject(info.gunName);
        // Resizes the icon's rect to the sprite's own pixel size, so differently sized gun icons
        // keep their proportions.
        icon.SetNativeSize();

        Refresh(SkinMgr.Instance.GetGunModeIndex);
    }

    private void Refresh(int gunId)
    {
        // Every item runs this on each OnChangeGunAction, so only the item whose index matches the
        // announced id keeps the highlight, whether or not that gun is owned.
        selectGo.SetActive(info.index == gunId);

        isActive = SkinMgr.Instance.JudgeSkinSwitch(info.index, SkinBaseItem.SkinType.Gun);

        // These three markers are always hidden here; nothing in this class turns them back on.
        fireGo.SetActive(false);
        vedioGo.SetActive(false);
        conditionsGo.SetActive(false);

        maskGo.SetActive(!isActive);
        isUnlock = GameMgr.Instance.HeightestLevel > info.passLevel;

        // The lock mark appears only when the gun is neither reached by level nor owned. An owned
        // gun never shows it.
        unLockGo.SetActive(!isUnlock && !isActive);

        bool isInspect = SkinMgr.Instance.isNotInspect(info.index);
        // The badge needs the gun to be unowned and unlocked, and SkinMgr.isNotInspect must return
        // false for this index.
        newImage.SetActive(!isActive && isUnlock && !isInspect);

        FireTextSet();
    }

    public void Btn_OnSelectClick()
    {
        // Ownership decides the branch. An owned gun becomes the active skin and gets its
        // component applied. An unowned gun is only recorded and previewed, so GunPanel can show
        // its buy or unlock state.
        if (SkinMgr.Instance.JudgeSkinSwitch(info.index, SkinBaseItem.SkinType.Gun))
        {
            SkinMgr.Instance.SwitchSkin(info.index, SkinBaseItem.SkinType.Gun);

            if (ActionMgr.Instance.OnChangeGunAction != null)
            {
                ActionMgr.Instance.OnChangeGunAction.Invoke(info.index);
            }
            SkinSys.Instance.SetSinComponent(SkinBaseItem.SkinType.Gun);
            UIShowModeSys.Instance.SetGunPanelMode(info.index);
        }
        else
        {
            SkinMgr.Instance.InspectGun(info.index);   // 记录点击的枪
            if (ActionMgr.Instance.OnChangeGunAction != null)
            {
                ActionMgr.Instance.OnChangeGunAction.Invoke(info.index);
            }
            UIShowModeSys.Instance.SetGunPanelMode(info.index);
        }
    }

    private void OnLevelUpRefresh()
    {
        // Only the item matching SkinMgr's current gun mode index updates its hurt text on
        // level-up.
        if (info.index == SkinMgr.Instance.GetGunModeIndex)
        {
            FireTextSet();
        }
    }

    private void FireTextSet()
    {
        GunInfoStruct struInfo = SkinMgr.Instance.GetGunInfoStruct(info.index);
        // Shown as current over highest hurt, e.g. 30/100.
        fireText.text = struInfo.curHurt + "/" + struInfo.heighestHurt;
    }

    /// <summary>
    /// 购买枪的回调
    /// </summary>
    /// <param name="id">枪的ID</param>
    private void OnBuyGun(int id)
    {
        // The bought id is ignored. Each item re-checks its own ownership, and only the mask
        // changes; the lock and new badges wait for the next Refresh.
        maskGo.SetActive(!SkinMgr.Instance.JudgeSkinSwitch(info.index, SkinBaseItem.SkinType.Gun));
    }
}
