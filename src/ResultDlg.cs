/*
 * Drives the end-of-stage result screen. On enable it mutes the background music and ends the
 * looping environment. `Refresh` picks victory or failure art, reports the level result and
 * credits pass gold and kill gold at once. `ADLogic` may then show an interstitial and restarts
 * `SceneControl`'s ad countdown. The double-reward button plays a video ad, and on success
 * `CallBack` credits the same sum a second time. Continuing, by button or after the ad, sets
 * `isStopInput`, waits out the mask effect, then hides the dialog and returns home.
 * `GoldAnimation`, reached through `ResultFirstPanel`, only animates the texts, since the gold was
 * already added.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Groups the images that `Refresh` restyles. Three take sprites from the victory or failure array,
/// and the gold image only changes colour.
/// </summary>
[Serializable]
public class ResultImage
{
    [Header("标题")]
    public Image titleImage;
    [Header("Big底图")]
    public Image bigImage;
    [Header("small底图")]
    public Image smallImage;
    [Header("gold底图")]
    public Image goldImage;
}

public class ResultDlg : MonoBehaviour
{
    [Header("宝箱界面")]
    public GameObject SecondPanel;
    [Header("结算界面")]
    public GameObject FristPanel;
    [Header("完成广告节点按钮")]
    public GameObject doubleRewardBtn;
    [Header("未完成广告节点按钮")]
    public GameObject openBoxBtn;
    [Header("奖励金币数量")]
    public Text awardGoldText;
    [Header("通关奖励item")]
    public GameObject[] awardItem;
    [Header("打击怪物获得的金币")]
    public Text enemyGoldText;
    [Header("奖励金币")]
    public TweenScale goldTween;
    [Header("结算Image列表")]
    public ResultImage resulImage;
    [Header("成功图片列表")]
    public Sprite[] victorySprite;
    [Header("失败图片列表")]
    public Sprite[] failtureSprite;
    public Color shallowColor;
    public Color deepColor;
    [Header("通关粒子")]
    public GameObject passEffect;

    /// <summary>
    /// Cached in `Awake`, so `FristPanel` must carry an `Animation` component before
    /// `FirstPanelControl` runs.
    /// </summary>
    Animation firstPanelAni;
    /// <summary>
    /// Set in `Refresh` and read again by `CallBack`, `GoldAnimationCOrotinue` and
    /// `FirstPanelContinue`, so those rely on `Refresh` having run this showing.
    /// </summary>
    int awardGoldNumber;
    int enemyNumber;
    DateTime _startTime;
    /// <summary>
    /// Set true the first time `waitSeconds` runs and never cleared here, so `waitSeconds` can fire
    /// its callback at most once per component.
    /// </summary>
    bool isCountdowning;
    int adCountdown = 20;
    int index;
    bool isFirst = true;
    /// <summary>
    /// True from the start of `FirstPanelContinue` until `FirstPanelControl` clears it on the next
    /// `Refresh`. It stops repeated clicks on both buttons from starting several exits.
    /// </summary>
    bool isStopInput;
    // Use this for initialization
    void Awake()
    {
        firstPanelAni = FristPanel.GetComponent<Animation>();
    }

    private void OnStart()
    {

    }

    void OnEnable()
    {
        // `Refresh` runs before `ADLogic`, so gold is credited and the level reported even if an
        // interstitial appears.
        SoundSys.Instance.BGMusicVolumeControl(0);
        TestEnvironment.Instance.EndLoopEnvironment();
        Refresh();
        ADLogic();
    }

    /// <summary>场景切换广告播放时间控制逻辑</summary>
    void ADLogic()
    {
        // The ad callback sets `Time.timeScale` back to 1 whatever the result. `StartCountdown`
        // runs whether or not an ad was shown.
        if (SceneControl.Instance.IsCanShowAD)
        {
            Debug.LogError("ShowAd INTERSTITIAL");
            SDKControl.Instance.ShowAd(AdType.INTERSTITIAL, "12", isSuccess =>
            {
                Time.timeScale = 1;
            });
        }
        SceneControl.Instance.StartCountdown();
    }

    IEnumerator waitSeconds(float seconds, Action cb)
    {
        if (!isCountdowning)
        {
            Debug.LogError("waitSecondsStart");
            isCountdowning = true;
            yield return new WaitForSeconds(seconds);
            if (cb != null)
            {
                cb();
            }
        }
    }

    void OnDisable()
    {
        // Runs when `FirstPanelContinue` deactivates this object, so the player's cross line is
        // removed on leaving the result screen.
        PlayerController.Instance.DestroyCrossLine();
    }

    void Refresh()
    {
        // Starts with every button and the chest panel hidden. The road-type branches below switch
        // the double button on, but its final state is set after the gold sums are known.
        doubleRewardBtn.SetActive(false);
        openBoxBtn.SetActive(false);
        SecondPanel.SetActive(false);
        bool isComplete = SceneControl.Instance.IsCompleteStage;
        if (isComplete)
        {
            // Sprite arrays are read at indices 0 to 2 (title, big, small), so each needs at least
            // three entries.
            resulImage.titleImage.sprite = victorySprite[0];
            resulImage.bigImage.sprite = victorySprite[1];
            resulImage.smallImage.sprite = victorySprite[2];
            resulImage.goldImage.color = shallowColor;
            passEffect.SetActive(true);
            SceneControl.Instance.VictoryNumber += 1;
            string levelMark = "level-" + GameMgr.Instance.CurLevel;
            SDKControl.Instance.DoFinishLevel(levelMark);
        }
        else
        {
            resulImage.titleImage.sprite = failtureSprite[0];
            resulImage.bigImage.sprite = failtureSprite[1];
            resulImage.smallImage.sprite = failtureSprite[2];
            resulImage.goldImage.color = deepColor;
            passEffect.SetActive(false);
            SceneControl.Instance.FailureNumber += 1;
            string levelMark = "level-" + GameMgr.Instance.CurLevel;
            SDKControl.Instance.DoFailLevel(levelMark);
        }
        // `awardItem[1]` and the pass gold both need a completed stage with this first-pass flag
        // set.
        bool isGet = SceneControl.Instance.GetIsFirstPass;
        // Only a normal road can show the second award item. Boss, Bonus and Guide roads show just
        // the first.
        if (SceneGen.Instance.GetRoadType == RoadType.Boss || SceneGen.Instance.GetRoadType == RoadType.Bonus)
        {
            doubleRewardBtn.SetActive(true);
            awardItem[0].SetActive(true);
            awardItem[1].SetActive(false);
        }
        else if (SceneGen.Instance.GetRoadType == RoadType.normal)
        {
            doubleRewardBtn.SetActive(true);
            awardItem[0].SetActive(true);
            awardItem[1].SetActive(isComplete && isGet);
        }
        else if (SceneGen.Instance.GetRoadType == RoadType.Guide)
        {
            doubleRewardBtn.SetActive(false);
            awardItem[0].SetActive(true);
            awardItem[1].SetActive(false);
        }
        int curLevel = GameMgr.Instance.CurLevel;
        if (isComplete && isGet)
        {
            // Reads the stage config one below the current level, e.g. `CurLevel` 3 reads entry 2.
            awardGoldNumber = Launch.Instance.ScriptableObjectAssetsCtr.stageConfig.GetInfo(curLevel - 1).passLevelGold;
        }
        else
        {
            awardGoldNumber = 0;
        }
        awardGoldText.text = "+ " + awardGoldNumber.ToString();
        // Gold goes into the wallet here, before any ad, so the video reward only has to add the
        // same sum once more.
        CurrencyMgr.Instance.AddCurrency(CurrencyType.Gold, awardGoldNumber);

        enemyNumber = SceneControl.Instance.GetCurKillAwardGold;
        enemyGoldText.text = "+ " + enemyNumber;
        CurrencyMgr.Instance.AddCurrency(CurrencyType.Gold, enemyNumber);
        // `GoldAnimationCOrotinue` shrinks this parent to scale 0 and hides it, so its scale is
        // restored on each showing. It stays hidden when there is no kill gold.
        enemyGoldText.transform.parent.localScale = Vector3.one;
        enemyGoldText.transform.parent.gameObject.SetActive(enemyNumber > 0);
        goldTween.enabled = false;
        // Also clears `isStopInput`, re-enabling the buttons for this showing.
        FirstPanelControl(true);

        UIShowModeSys.Instance.PlayResultModeAnimation(isComplete);
        SkinMgr.Instance.ReturnSkinDataId();
        SkinSys.Instance.SetSinComponent(SkinBaseItem.SkinType.PlayBody);

        // Final button state, e.g. pass gold 0 and kill gold 15 still shows it. With both at 0 it
        // stays hidden.
        doubleRewardBtn.SetActive(awardGoldNumber + enemyNumber > 0);


        if (awardGoldNumber + enemyNumber > 0)
        {
            SDKControl.Instance.DoStatistics(211, "结算双倍金币出现");
        }
    }

    public void Btn_OnVedioDoubleAwardClick()
    {
        if (isStopInput)
            return;
        SDKControl.Instance.ShowAd(AdType.VIDEO, "9", CallBack);
        SDKControl.Instance.DoStatistics(210, "结算双倍金币播放");
    }
    void CallBack(bool _isSuccess)
    {
        // Time scale is restored even when the ad fails. Only a successful ad pays out.
        Time.timeScale = 1;
        if (!_isSuccess)
            return;
        TaskMgr.Instance.UpdateTask(TaskMgr.VedioTaskId, 1);
        SoundSys.Instance.PlaySoundByType(SoundType.Button, 1, 1, 0);
        // Adds the sum a second time, e.g. 50 + 20 = 70 credited in `Refresh` plus 70 here, and
        // the text shows "+ 140".
        CurrencyMgr.Instance.AddCurrency(CurrencyType.Gold, awardGoldNumber + enemyNumber);
        awardGoldText.text = "+ " + (awardGoldNumber + enemyNumber) * 2;
        doubleRewardBtn.SetActive(false);
        // The mask duration becomes the delay before the dialog closes, so the exit happens under
        // the mask.
        float waitTime = MaskDynamicMgr.Instance.ShowMaskEffect();
        StartCoroutine(FirstPanelContinue(waitTime));

    }

    // Update is called once per frame
    void Update()
    {
    }


    /// <summary>
    /// Every entry through here clears `isStopInput` and replays the first panel's animation with a
    /// 0.1-second cross-fade.
    /// </summary>
    void FirstPanelControl(bool isActive)
    {
        isStopInput = false;
        FristPanel.SetActive(isActive);
        firstPanelAni.CrossFade("FirstPanel_Animation", 0.1f);
    }

    public void GoldAnimation()
    {
        // Reads `SceneControl` directly rather than `enemyNumber`, and skips the animation when no
        // kill gold was earned.
        if (SceneControl.Instance.GetCurKillAwardGold <= 0)
            return;
        StartCoroutine(GoldAnimationCOrotinue());
    }

    IEnumerator GoldAnimationCOrotinue()
    {
        goldTween.enabled = true;
        // Waits one frame after enabling the tween before spawning the gold effect at the
        // kill-gold text's position.
        yield return null;
        UIAnimPool.Instance.ResultCreateGoldEffect(WorldToScreen(enemyGoldText.rectTransform));
        float curTime = 0;
        float totalTime = 1;
        // Moves the kill gold into the award text over one second. With award 50 and kill 20, at
        // 0.5 s the award shows 60 and the kill text 10. The clamp makes the last pass land
        // exactly on the end values.
        while (curTime < totalTime)
        {
            curTime += Time.deltaTime;
            curTime = Mathf.Min(curTime, totalTime);
            awardGoldText.text = "+ " + (awardGoldNumber + (int)(enemyNumber * (curTime / totalTime)));
            enemyGoldText.text = "+ " + (int)(enemyNumber * (1 - curTime / totalTime));
            yield return null;
        }
        enemyGoldText.text = "+ " + 0;
        awardGoldText.text = "+ " + (awardGoldNumber + enemyNumber);
        goldTween.enabled = false;
        // After counting, the kill-gold parent shrinks to 0 over one second and is then
        // deactivated. `Refresh` undoes both next time.
        Sequence sequence = DOTween.Sequence();
        sequence.Append(enemyGoldText.transform.parent.DOScale(0, 1)).AppendCallback(() =>
         {
             enemyGoldText.transform.parent.gameObject.SetActive(false);
         });
    }

    /// <summary>
    /// Converts the rect's world position to a screen point through the UI canvas camera, then into
    /// local coordinates of this dialog's `RectTransform`. The `Vector2` result returns with z = 0.
    /// </summary>
    private Vector3 WorldToScreen(RectTransform trans)
    {
        Vector2 localPos;
        Camera uiCamera = UIMgr.Instance.GetComponent<Canvas>().worldCamera;
        Vector2 screenPoint = RectTransformUtility.WorldToScreenPoint(uiCamera, trans.transform.position);
        RectTransformUtility.ScreenPointToLocalPointInRectangle(GetComponent<RectTransform>(), screenPoint, uiCamera, out localPos);
        return localPos;
    }
    public void FirstPanelContinueClick()
    {
        if (isStopInput)
            return;
        SoundSys.Instance.PlaySoundByType(SoundType.Button, 1, 1, 0);
        float waitTime = MaskDynamicMgr.Instance.ShowMaskEffect();
        StartCoroutine(FirstPanelContinue(waitTime));

    }



    /// <summary>
    /// `isStopInput` is set before the wait so clicks during the mask are ignored. Deactivating
    /// this object triggers `OnDisable`. The lines after it still run in this same step because no
    /// yield follows. The fly-in gold effect plays only if some gold was earned.
    /// </summary>
    IEnumerator FirstPanelContinue(float waitTime)
    {
        isStopInput = true;
        yield return new WaitForSeconds(waitTime);
        SecondPanel.SetActive(false);
        FristPanel.SetActive(false);
        gameObject.SetActive(false);
        SceneControl.Instance.GoBackHomeWindow(RoadType.normal);
        if ((awardGoldNumber + enemyNumber) > 0)
        {
            UIAnimaPool_2.Instance.CreateGoldEffect();
        }

    }

}
