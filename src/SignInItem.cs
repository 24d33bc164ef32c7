/*
 * One day's cell in the sign-in dialog. InitData stores the reward info and day number. RevertData
 * then fills in the day label, shows the icon, sprite or model for the reward type, and picks the
 * background by day. Refresh compares the shared sign-in count with this cell's index to show the
 * tick, the highlight or the greyed mask, and it runs on every sign-in refresh action while the
 * cell is enabled. GetAwardClick, called by the dialog, grants the reward with a multiplier,
 * advances the count and fires that action so every cell updates. A model reward also plays a
 * periodic special idle animation from Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class SignInItem : MonoBehaviour {
    [Header("Day")]
    public Text dayText;
    [Header("奖励icon")]
    public GameObject goldIcon;     //金币奖励
    public GameObject powIcon;      //体力奖励
    public Image trailImage;        //拖尾奖励
    public Image gunImage;          //枪械奖励
    public GameObject modeParent;   //模型的载体
    public GameObject mode;          //模型奖励
    [Header("奖励信息")]
    public Text mesText;            //信息展示-用于简单图标
    [Header("底图")]
    public Image loadImage;
    [Header("底图集合")]
    public Sprite[] loadSprites;

    [Header("遮罩-已领")]
    public GameObject maskGo;
    [Header("选中")]
    public GameObject selectGo;
    [Header("勾")]
    public GameObject gouGo;

    public DayType dayType = DayType.One;
    public SignInInfo info;             //对应信息

    private SignInDlg signInDlg;
    

    private TrailIconListConfig _trailIconListConfig;
    private GunIconListConfig _gunIconListConfig;
    private PlayerModeListConfig _playerModeListConfig;

    /// <summary>
    /// Copied from TaskMgr by Refresh; GetAwardClick depends on this value and isNotGet being
    /// current.
    /// </summary>
    private int curNumber = 1;  //当前为第几次签到
    /// <summary>
    /// Holds JudgeSignInCondition's result. GetAwardClick proceeds only when it is true, and the
    /// dialog shows its claim buttons for the same true value.
    /// </summary>
    private bool isNotGet;      //当前是否已经领取奖励
    #region 特殊动画部分
    /// <summary>
    /// Countdown in seconds to the next special idle. After it fires, it is reloaded with the
    /// length of one special clip plus NormalIdleTimes normal clips.
    /// </summary>
    private float SecondsTillIdleSpecial = 1; //一定时间后会播放，特殊待机动画
    [Header("播放多少次普通待机次数后播放特殊待机动作")] public int NormalIdleTimes = 8;
    #endregion


    private void OnEnable() {
        ActionMgr.Instance.OnSignInRefreshAction += this.Refresh;
    }

    private void OnDisable() {
        ActionMgr.Instance.OnSignInRefreshAction -= this.Refresh;
    }

    public void InitData(SignInInfo _info, SignInDlg _dlg, int index) {
        this.info = _info;
        this.signInDlg = _dlg;
        // index is 1-based and cast straight to DayType. The background lookup later subtracts 1,
        // so index must run from 1 to loadSprites.Length.
        this.dayType = (DayType)index;
        this.RevertData();
        
    }

    private void RevertData() {
        _trailIconListConfig = Launch.Instance.ScriptableObjectAssetsCtr._trailIconListConfig;
        _gunIconListConfig = Launch.Instance.ScriptableObjectAssetsCtr._gunIconListConfig;
        _playerModeListConfig = Launch.Instance.ScriptableObjectAssetsCtr._playerModeListConfig;
        //Day 可控制显示
        switch (dayType) {
            case DayType.One:
                this.dayText.text = "第一天";
                break;
            case DayType.Two:
                this.dayText.text = "第二天";
                break;
            case DayType.Three:
                this.dayText.text = "第三天";
                break;
            case DayType.Four:
                this.dayText.text = "第四天";
                break;
            case DayType.Five:
                this.dayText.text = "第五天";
                break;
            case DayType.Six:
                this.dayText.text = "第六天";
                break;
            case DayType.Seven:
                this.dayText.text = "第七天";
                break;
            default:
                break;
        }

        goldIcon.SetActive(info.awardType == AwardType.Gold);
        powIcon.SetActive(info.awardType == AwardType.Power);
        this.trailImage.gameObject.SetActive(info.awardType == AwardType.Trailing);
        this.gunImage.gameObject.SetActive(info.awardType == AwardType.Gun);
        this.modeParent.SetActive(info.awardType == AwardType.PlayMode);
        switch (info.awardType) {
            case AwardType.Gold:
                this.mesText.gameObject.SetActive(true);
                this.mesText.text = "金币+" + info.number;
                break;
            case AwardType.Power:
                this.mesText.gameObject.SetActive(true);
                this.mesText.text = "体力+" + info.number;
                break;
            case AwardType.Trailing:
                this.mesText.gameObject.SetActive(false);
                this.trailImage.sprite = _trailIconListConfig.GetSprite(SkinMgr.Instance.GetTrailingInfo(info.number).trailName);
                break;
            case AwardType.Gun:
                this.mesText.gameObject.SetActive(false);
                this.gunImage.sprite = _gunIconListConfig.GetObject(SkinMgr.Instance.GetGunInfo(info.number).gunName);
                break;
            case AwardType.PlayMode:
                this.mesText.gameObject.SetActive(false);
                // Destroys any model held from an earlier init, then fetches the next one and
                // parents it under modeParent at unit scale and zero offset.
                if (this.mode != null)
                    Destroy(this.mode);
                mode = _playerModeListConfig.GetMode(SkinMgr.Instance.GetPlayModeInfo(info.number).modeName);
                mode.transform.SetParent(this.modeParent.transform);
                mode.transform.localScale = Vector3.one;
                mode.transform.localPosition = Vector3.zero;
                break;
            default:
                break;
        }
        //底图
        this.loadImage.sprite = this.loadSprites[(int)this.dayType - 1];
        //完成——显示
        this.Refresh();
    }

    /// <summary>
    /// Returns early until InitData has set info, because OnEnable can subscribe this method before
    /// that happens.
    /// </summary>
    private void Refresh() {
        if (info == null)
            return;
        curNumber = TaskMgr.Instance.GetSignInNumber;
        isNotGet = TaskMgr.Instance.JudgeSignInCondition();
        //勾
        gouGo.SetActive(curNumber > info.index - 1);
        //选中——遮罩
        selectGo.SetActive(curNumber == info.index - 1 && isNotGet);
        //置灰——遮罩
        maskGo.SetActive(curNumber < info.index - 1 || (curNumber == info.index - 1 && !isNotGet));
    }

    public void Btn_OnGetAwardClick() {
    }

    /// <summary>
    /// Only today's cell acts: the reward must be claimable and the cell's index must follow the
    /// current count. GetSignInAward runs after the reward is granted, and the action then makes
    /// every subscribed cell refresh.
    /// </summary>
    public void GetAwardClick(int mul) {
        if (!isNotGet)
            return;
        if (curNumber != info.index - 1)
            return;

        this.GetCurAward(mul);
        TaskMgr.Instance.GetSignInAward();
        if (ActionMgr.Instance.OnSignInRefreshAction != null) {
            ActionMgr.Instance.OnSignInRefreshAction();
        }
    }

    /// <summary>
    /// 获取奖励
    /// </summary>
    private void GetCurAward(int _multiple) {
        switch (info.awardType) {
            case AwardType.Gold:
                // Only gold and stamina scale with the multiplier; each skin reward adds the skin
                // once.
                CurrencyMgr.Instance.AddCurrency(CurrencyType.Gold, info.number * _multiple);
                UIAnimaPool_2.Instance.CreateGoldEffect();
                break;
            case AwardType.Power:
                PowMgr.Instance.AddPow(info.number * _multiple, true);
                UIAnimPool.Instance.CreatePowNumEffect();
                break;
            case AwardType.Trailing:
                SkinMgr.Instance.AddSkin( info.number, SkinBaseItem.SkinType.Trailing);
                SkinSys.Instance.SetSinComponent(SkinBaseItem.SkinType.Trailing);
                this.PlayEfffect();
                break;
            case AwardType.Gun:
                SkinMgr.Instance.AddSkin(info.number, SkinBaseItem.SkinType.Gun);
                SkinSys.Instance.SetSinComponent(SkinBaseItem.SkinType.Gun);
                this.PlayEfffect();
                break;
            case AwardType.PlayMode:
                SkinMgr.Instance.AddSkin(info.number, SkinBaseItem.SkinType.PlayBody);
                SkinSys.Instance.SetSinComponent(SkinBaseItem.SkinType.PlayBody);
                this.PlayEfffect();
                break;
            default:
                break;
        }
    }

    private void PlayEfffect() {
        PlayerController.Instance.CreateUpGradeEffect();

        SkinSys.Instance.ChangeModeAni();
    }

    /// <summary>
    /// Runs only for a model reward with a model present. When the countdown reaches 0 it
    /// crossfades to Show_02, queues Show_01, and resets the countdown. For example, a 2 s special
    /// clip and a 1 s normal clip with 8 repeats give 10 s.
    /// </summary>
    private void UpdateSpecialAnimation() {
        if (mode == null)
            return;
        if (info.awardType != AwardType.PlayMode)
            return;
        if (this.SecondsTillIdleSpecial > 0) {
            this.SecondsTillIdleSpecial -= Time.deltaTime;
            if (SecondsTillIdleSpecial <= 0) {
                string idleAnimationSpecial = "Show_02";

                mode.GetComponent<AvatarControl>().anim.CrossFade(idleAnimationSpecial);
                string idleAnimationNormal = "Show_01";
                mode.GetComponent<AvatarControl>().anim.PlayQueued(idleAnimationNormal);

                SecondsTillIdleSpecial = mode.GetComponent<AvatarControl>().anim[idleAnimationSpecial].length + mode.GetComponent<AvatarControl>().anim[idleAnimationNormal].length * NormalIdleTimes; 
            }
        }
    }

    private void Update() {
        UpdateSpecialAnimation();
    }
}
