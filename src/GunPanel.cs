/*
 * Shows details and the buy/upgrade controls for the gun last announced through OnChangeGunAction.
 * OnRefreshClick caches curGunId, gunStruct, the upgrade price (coin) and the buy price
 * (payNumber), and the buttons later spend those cached values. Payment goes through
 * CurrencyMgr.PayCurrency with a result callback. On success, SkinMgr is updated first and the
 * panel re-reads it. A level-up or buy event is then raised so GunItems update, and a particle
 * effect is spawned under gunTransParent.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GunPanel : MonoBehaviour
{
    public GunGroup gunGroup;
    [Header("当前枪的火力值")]
    public Text fireText;
    [Header("射速值")]
    public Text shootText;
    [Header("升级花费")]
    public Text goldText;
    [Header("购买花费")]
    public Text payText;
    [Header("金币数量")]
    public Text coinNumberText;
    [Header("按钮")]
    public GameObject buyBtn;
    public GameObject levelBtn;
    public GameObject fullBtn;
    public GameObject unLockTitle;
    public GameObject upHintEffect;
    /// <summary>
    /// Button background sprites: index 0 when gold is short, 1 for an affordable buy and 2 for an
    /// affordable upgrade, so three entries are required.
    /// </summary>
    public Sprite[] btnSprite;
    [Header("升级粒子")]
    public Transform gunTransParent;
    public GameObject upLevelEffect;
    [Header("购买粒子")]
    public GameObject buyEffect;

    /// <summary>
    /// Each field holds the one live instance of its effect. It is destroyed before a new one
    /// spawns and whenever the panel is re-enabled.
    /// </summary>
    private GameObject upLevelMode;
    private GameObject buyMode;

    /// <summary>
    /// Stays 1 until the first OnRefreshClick replaces it.
    /// </summary>
    private int curGunId = 1;
    private int coin;               //升级所需金币数量
    private int payNumber;          //购买所需金币数量
    public GunInfoStruct gunStruct;

    private void OnEnable()
    {
        ActionMgr.Instance.OnChangeGunAction += OnRefreshClick;

        OnRefreshClick(SkinMgr.Instance.GetGunModeIndex);
        int curId = SkinMgr.Instance.GetGunModeIndex;
        GunInfoStruct gunInfoStruct = SkinMgr.Instance.GetGunInfoStruct(curId);
        // The hint shows when the gun is not at full level, gold covers levelPay and TaskMgr
        // reports no level hint. For example, levelPay 200 with 200 gold qualifies.
        bool needLevel = !gunInfoStruct.isFullLevel && gunInfoStruct.levelPay <= CurrencyMgr.Instance.GetGold;
        bool isLevelHint = TaskMgr.Instance.GetLevelHint > 0;
        upHintEffect.SetActive(needLevel && !isLevelHint);

        // Clears effects left over from the last time the panel was shown.
        if (upLevelMode != null) { Destroy(upLevelMode); }
        if (buyMode != null) { Destroy(buyMode); }
    }
    private void OnDisable()
    {
        ActionMgr.Instance.OnChangeGunAction -= OnRefreshClick;
    }

    /// <summary>
    /// 升级按钮的回调
    /// </summary>
    public void Btn_OnLevelUpClick()
    {
        // Guards against upgrading past max level; CurrencyMgr.PayCurrency takes the level price and
        // OnLevelUpPayResult handles its answer.
        if (gunStruct.isFullLevel) return;
        SoundSys.Instance.PlaySoundByType(SoundType.Button);
        CurrencyMgr.Instance.PayCurrency(CurrencyType.Gold, coin, OnLevelUpPayResult);
    }
    /// <summary>
    /// 购买枪
    /// </summary>
    public void Btn_OnBuyClick()
    {
        // The same full-level guard applies to buying, and the cached payNumber is the amount
        // charged.
        if (gunStruct.isFullLevel) return;
        SoundSys.Instance.PlaySoundByType(SoundType.Button);
        CurrencyMgr.Instance.PayCurrency(CurrencyType.Gold, payNumber, OnBuyPayResult);
    }

    /// <summary>
    ///升级购买刷新
    /// </summary>
    /// <param name="gunId">枪的ID</param>
    private void OnRefreshClick(int gunId)
    {
        coinNumberText.text = CurrencyMgr.Instance.GetGold.ToString();
        curGunId = gunId;
        gunStruct = SkinMgr.Instance.GetGunInfoStruct(curGunId);
        fireText.text = gunStruct.curHurt + "/" + gunStruct.heighestHurt;
        // Concatenating with an empty string turns the numeric shoot speed into text.
        shootText.text = "" + gunStruct.shootSpeed;

        coin = gunStruct.levelPay;
        goldText.text = coin.ToString();

        payNumber = gunStruct.payNumber;
        payText.text = payNumber.ToString();

        // The title text uses passLevel from gunStruct, while the unlock test below uses passLevel
        // from the gun config.
        unLockTitle.GetComponent<Text>().text = "通过第 " + gunStruct.passLevel + " 关";
        GunInfo gunInfo = Launch.Instance.ScriptableObjectAssetsCtr.gunConfig.GetInfo(curGunId);
        // Same rule as GunItem: the highest level must exceed passLevel.
        bool isUnlock = GameMgr.Instance.HeightestLevel > gunInfo.passLevel;
        bool isActive = SkinMgr.Instance.JudgeSkinSwitch(gunId, SkinBaseItem.SkinType.Gun);

        // Buy appears for unlocked, unowned guns. Upgrade appears for owned guns below full level,
        // Full for owned guns at full level, and the unlock title for locked, unowned guns.
        buyBtn.SetActive(isUnlock && !isActive);
        // With payNumber 500 and 300 gold the price exceeds gold, so sprite 0 is used; at 500
        // gold, sprite 1.
        buyBtn.GetComponent<Image>().sprite = btnSprite[payNumber > CurrencyMgr.Instance.GetGold ? 0 : 1];
        levelBtn.SetActive(isActive && !gunStruct.isFullLevel);
        levelBtn.GetComponent<Image>().sprite = btnSprite[coin > CurrencyMgr.Instance.GetGold ? 0 : 2];

        fullBtn.SetActive(isActive && gunStruct.isFullLevel);
        unLockTitle.SetActive(!isUnlock && !isActive);
    }

    private void OnLevelUpClick()
    {
        // Refreshes from SkinMgr's current gun mode index, which may differ from curGunId if an
        // unowned gun was last previewed.
        OnRefreshClick(SkinMgr.Instance.GetGunModeIndex);
        if (ActionMgr.Instance.OnLevelUpAction != null)
        {
            ActionMgr.Instance.OnLevelUpAction.Invoke();
        }
        if (upLevelMode != null) { Destroy(upLevelMode); }
        // The local transform is reset so the effect sits at the parent's origin at unit scale.
        upLevelMode = Instantiate(upLevelEffect, gunTransParent);
        upLevelMode.transform.localPosition = Vector3.zero;
        upLevelMode.transform.localEulerAngles = Vector3.zero;
        upLevelMode.transform.localScale = Vector3.one;
        upLevelMode.SetActive(true);
    }

    private void OnRefreshBuyClick()
    {
        if (ActionMgr.Instance.OnBuyGunAction != null)
        {
            // Listeners such as GunItem.OnBuyGun ignore this id and re-check their own ownership.
            ActionMgr.Instance.OnBuyGunAction.Invoke(SkinMgr.Instance.GetGunModeIndex);
        }
        if (buyMode != null) { Destroy(buyMode); }
        buyMode = Instantiate(buyEffect, gunTransParent);
        buyMode.transform.localPosition = Vector3.zero;
        buyMode.transform.localEulerAngles = Vector3.zero;
        buyMode.transform.localScale = Vector3.one;
        buyMode.SetActive(true);
    }

    void OnLevelUpPayResult(bool isSuccess)
    {
        if (isSuccess)
        {
            // The level is raised in SkinMgr before OnLevelUpClick refreshes, so the texts and
            // buttons read the new values.
            SkinMgr.Instance.GunLevelUp(curGunId, 1);
            OnLevelUpClick();
            // Task 5 advances by one for each upgrade; a purchase advances it too.
            TaskMgr.Instance.UpdateTask(5, 1);
            TaskMgr.Instance.AddLevelHintTimes(1);

            // The forced guide tip appears only when the stage is complete and the highest level
            // is exactly 1.
            if (SceneControl.Instance.IsCompleteStage && GameMgr.Instance.HeightestLevel == 1)
            {
                UIMgr.Instance.ShowTip(UITipId.ForceGuideTip, Params.Factory.Create((int)ForceGuideTipType.FocusLevelUpBtn));
            }
        }
        else
        {
            // On a failed payment, nothing in SkinMgr changes; only a hint text is shown.
            ShowDynamicTextMgr.Instance.ShowHintText("金币不足");
            return;
        }
    }

    void OnBuyPayResult(bool isSuccess)
    {
        if (isSuccess)
        {
            // The skin is added before the refresh, so JudgeSkinSwitch already reports ownership
            // and the buttons switch from Buy to Upgrade.
            SkinMgr.Instance.AddSkin(curGunId, SkinBaseItem.SkinType.Gun);
            SkinSys.Instance.SetSinComponent(SkinBaseItem.SkinType.Gun);
            OnRefreshBuyClick();
            OnRefreshClick(SkinMgr.Instance.GetGunModeIndex);
            TaskMgr.Instance.UpdateTask(5, 1);
        }
        else
        {
            ShowDynamicTextMgr.Instance.ShowHintText("金币不足");
            return;
        }
    }
}
