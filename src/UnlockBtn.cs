/*
 * Drives the action area under the current skin page. SkinTotalGroup passes the visible
 * SkinItemGroup to SetSkinType, which sets the price, shows the control for that page's unlock
 * method or the all-unlocked panel, and tints the buy button by whether it is affordable. The
 * click handlers start the group's paid lottery, refresh the controls and send an analytics event
 * for the category.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 随机解锁按钮控制
/// </summary>
public class UnlockBtn : MonoBehaviour
{
    //价格显示
    [Header("价格花费")]
    public Text payText;
    //随机按钮
    [Header("随机按钮")]
    public GameObject randomBtn;
    //视频随机
    [Header("广告随机")]
    public GameObject vedioGo;
    //宝箱随机
    [Header("宝箱开启提示")]
    public GameObject boxGo;
    //boss解锁的条件
    [Header("Boss解锁条件")]
    public GameObject bossGo;
    public Text bossText;
    //全部解锁的情况
    [Header("全满")]
    public GameObject fullGo;
    //不同状态下的图片
    [Header("购买按钮图片")]
    public Sprite[] btnSprites;
    public SkinDlg _skinDlg;
    //当前的Item
    private SkinItemGroup itemGroup;
    private bool isAllUnlock;
    /// <summary>
    /// SetSkinType overwrites this value before any use.
    /// </summary>
    private int payNumber = 2000;//购买时所需金币
    /// <summary>
    /// 一种类型,比如金币随机、视频解锁、最大关卡解锁
    /// </summary>
    public void SetSkinType(SkinItemGroup group)
    {
        //key指皮肤类型
        itemGroup = group;
        // Body skins cost 1500 gold and every other category costs 750.
        payNumber = (itemGroup.itemSkinType == SkinBaseItem.SkinType.PlayBody ? 1500 : 750);
        payText.text = payNumber.ToString();
        ButtonInit();
        //按钮的状态刷新
        Refresh();
    }
    //按钮初始化
    private void ButtonInit()
    {
        //判定是否全部解锁
        isAllUnlock = itemGroup.GetNotUnlockList().Count <= 0;
        // At most one of these is shown: the control for the page's unlock method while something
        // is still locked, otherwise only fullGo. A PassLevel page with locked skins shows none of
        // them.
        randomBtn.SetActive(itemGroup.itemGetType == SkinBaseItem.GetSkinType.GoldBuy && (!isAllUnlock));
        vedioGo.SetActive(itemGroup.itemGetType == SkinBaseItem.GetSkinType.Vedio && (!isAllUnlock));
        boxGo.SetActive(itemGroup.itemGetType == SkinBaseItem.GetSkinType.Box && (!isAllUnlock));
        bossGo.SetActive(itemGroup.itemGetType == SkinBaseItem.GetSkinType.Boss && (!isAllUnlock));
        fullGo.SetActive(isAllUnlock);
    }
    //刷新金币
    private void Refresh()
    {
        _skinDlg.Refresh();
        // Uses sprite 1 when the price is affordable and sprite 0 otherwise. For example, a price
        // of 1500 with 1200 gold picks sprite 0.
        randomBtn.GetComponent<Image>().sprite = btnSprites[payNumber <= CurrencyMgr.Instance.GetGold ? 1 : 0];
    }
    /// <summary>
    /// 随机购买按钮点击
    /// </summary>
    public void Btn_OnRandomBuyClick()
    {
        SoundSys.Instance.PlaySoundByType(SoundType.Button);
        // The lottery runs as a coroutine after payment, so the ButtonInit and Refresh below see
        // ownership as it was before the new unlock.
        itemGroup.RandomBuySkin(payNumber);
        ButtonInit();
        Refresh();
        if (itemGroup.itemSkinType == SkinBaseItem.SkinType.PlayBody)
        {
            SDKControl.Instance.DoStatistics(TrackEventType.SetRoleBaseGoldUnLock, "角色金币随机解锁");
        }
        else if (itemGroup.itemSkinType == SkinBaseItem.SkinType.Trailing)
        {
            SDKControl.Instance.DoStatistics(TrackEventType.SetTrailBaseGoldUnlock, "拖尾金币随机解锁");
        }
    }

    /// <summary>
    /// 视频解锁按钮点击，视频解锁新版不需要看视频
    /// </summary>
    public void Btn_OnVedioSkinClick()
    {
        SoundSys.Instance.PlaySoundByType(SoundType.Button);
        // Charges the same gold price as the random buy button; no video is involved.
        itemGroup.RandomBuySkin(payNumber);
        ButtonInit();
        Refresh();
        if (itemGroup.itemSkinType == SkinBaseItem.SkinType.PlayBody)
        {
            SDKControl.Instance.DoStatistics(TrackEventType.SetRoleBaseGoldUnLock, "角色金币随机解锁");
        }
        else if (itemGroup.itemSkinType == SkinBaseItem.SkinType.Trailing)
        {
            SDKControl.Instance.DoStatistics(TrackEventType.SetTrailBaseGoldUnlock, "拖尾金币随机解锁");
        }
    }

    //视频结果回调，播放视频解锁
    private void CallBack(bool _isSuccess)
    {
        // The time scale is restored whether or not the video succeeded. Only success counts
        // toward the video task and runs the lottery at no cost.
        Time.timeScale = 1;
        if (!_isSuccess)
        {
            return;
        }

        TaskMgr.Instance.UpdateTask(TaskMgr.VedioTaskId, 1);
        //视频成功后直接随机
        itemGroup.RandomBuySkin(0);
        ButtonInit();
    }
}
