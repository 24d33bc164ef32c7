/*
 * Key-and-chest reward screen that shows the player's keys and gold, plus the top prize (gold, a
 * body model or a trail icon) that BoxGroup sets through HeightestAwardCtr. BoxItem invokes
 * OnOpenBoxAction after each opened chest. The dialog subscribes while enabled, counts openings
 * and refreshes which controls show. When no keys are left the home button appears, together with
 * a video button that grants three keys unless nine chests are already open. Going home closes the
 * dialog and then chooses the next one: a gun unlock or, after three victories, a video skin
 * offer.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class BoxDlg : MonoBehaviour {

    public Text goldText;

    // 钥匙ui
    public GameObject[] keyGo;

    // 钥匙控制组
    public GameObject keyControlGo;

    // 获取钥匙的视频按钮
    public GameObject vedioButtonGo;

    // 主页按钮
    public GameObject homeButtonGo;

    // 开箱数字
    public Action OnOpenBoxAction;

    /// <summary>
    /// Chests opened since the dialog was last enabled; reset in OnEnable and raised by
    /// KeyChangeFollowOpenBox.
    /// </summary>
    private int openBoxNumber = 0;
    [Header("最高奖励")]
    public GameObject skinGo;
    public GameObject mode;
    public GameObject goldAwardGo;
    public Text awardGoldText;
    public GameObject trailGo;
    private PlayerModeListConfig _playerModeListConfig;
    private TrailIconListConfig _trailIconListConfig;

    private void Awake () {
        _playerModeListConfig = Launch.Instance.ScriptableObjectAssetsCtr._playerModeListConfig;
        _trailIconListConfig = Launch.Instance.ScriptableObjectAssetsCtr._trailIconListConfig;
    }

    private void OnEnable () {
        openBoxNumber = 0;
        Refresh ();
        // Subscribed in OnEnable and removed in OnDisable so the handler is attached once per
        // enable and a hidden dialog does not count openings.
        OnOpenBoxAction += KeyChangeFollowOpenBox;

    }
    private void OnDisable () {
        OnOpenBoxAction -= KeyChangeFollowOpenBox;

    }

    private void KeyChangeFollowOpenBox () {
        openBoxNumber++;
        Refresh ();
    }

    public void Btn_OnVedioGetThreeKeyClick () {
        SDKControl.Instance.ShowAd (AdType.VIDEO, "4", CallBack);
        SDKControl.Instance.DoStatistics (16, "Boss额外三个钥匙获得");
    }

    private void CallBack (bool _isSuccess) {
        // 时间恢复
        Time.timeScale = 1;
        // A failed ad only restores time scale; the three keys are added only on success, then
        // Refresh updates the icons.
        if (!_isSuccess) return;
        // 激活任务系统
        TaskMgr.Instance.UpdateTask (TaskMgr.VedioTaskId, 1);
        // 获取钥匙
        CurrencyMgr.Instance.AddCurrency (CurrencyType.Key, 3);
        // 刷新
        Refresh ();
        Debugger.LogError ("看广告获取钥匙...........");
        // 音效
        SoundSys.Instance.PlaySoundByType (SoundType.Button, 1);
    }
    private void Refresh () {
        int count = CurrencyMgr.Instance.GetKey;
        // One icon per key: with count 2, the icons at index 0 and 1 show and every other icon
        // hides.
        for (int i = 0; i < keyGo.Length; i++) {
            // ui显示
            keyGo[i].SetActive (i < count);
        }
        if (count <= 0) {
            // 钥匙ui控制组
            keyControlGo.SetActive (false);
            // 获取钥匙的视频按钮
            vedioButtonGo.SetActive (true);
        } else {
            // 钥匙ui控制组
            keyControlGo.SetActive (true);
            // 获取钥匙的视频按钮
            vedioButtonGo.SetActive (false);
        }
        // After nine openings, matching the nine chests BoxGroup builds, both the key group and
        // the video button hide whatever the key count.
        if (openBoxNumber >= 9) {
            keyControlGo.SetActive (false);
            vedioButtonGo.SetActive (false);
        }
        // The home button shows only when no keys are left, so the player leaves once keys run
        // out.
        if (count <= 0) {
            homeButtonGo.SetActive (true);
        } else {
            homeButtonGo.SetActive (false);
        }
        goldText.text = CurrencyMgr.Instance.GetGold.ToString ();

    }
    /// <summary>
    /// 回到主窗口
    /// </summary>
    public void Btn_OnGoBackMainWindowClick () {
        // 音效
        SoundSys.Instance.PlaySoundByType (SoundType.Button, 1);
        // 关闭当前窗口
        gameObject.SetActive (false);

        UIAnimaPool_2.Instance.CreateGoldEffect();

        // Lets other screens refresh their key display after keys were spent here.
        if (ActionMgr.Instance.OnRefreshKeyImageAction != null) {
            ActionMgr.Instance.OnRefreshKeyImageAction();
        }

        // OpenDlg runs after this dialog is deactivated, so the follow-up dialog is decided on the
        // way back.
        OpenDlg ();
    }

    /// <summary>
    /// 开启窗口方法
    /// </summary>
    private void OpenDlg () {

        //判断是否解锁新的枪支
        bool isUnlockGun = false;
        // Gun ids are i + 1. A gun counts as newly unlocked when its passLevel equals
        // HeightestLevel - 1, the current level is the highest one and JudgeSkinSwitch is false
        // for it; e.g. HeightestLevel 5, CurLevel 5 and a gun with passLevel 4 is added to the new
        // unlocks.
        for (int i = 0, j = SkinMgr.Instance.GetModeCount (SkinBaseItem.SkinType.Gun); i < j; i++) {
            if (SkinMgr.Instance.GetGunInfo (i + 1).passLevel == GameMgr.Instance.HeightestLevel - 1) {
                if ((GameMgr.Instance.HeightestLevel == GameMgr.Instance.CurLevel) &&
                    !SkinMgr.Instance.JudgeSkinSwitch (SkinMgr.Instance.GetGunInfo (i + 1).index, SkinBaseItem.SkinType.Gun)) {
                    isUnlockGun = true;
                    SkinMgr.Instance.AddNewUnlock (SkinMgr.Instance.GetGunInfo (i + 1).index);
                }
            }
        }
        // A gun unlock takes precedence; the victory branch runs only when no gun was unlocked.
        if (isUnlockGun) {
            UIMgr.Instance.ShowDlg (UIDlgId.UnLockGunDlg);
        } else if (SceneControl.Instance.VictoryNumber >= 3) {
            // 解锁对应的皮肤
            List<int> notUnlockModeList = SkinMgr.Instance.GetNotUnlockPlayMode (SkinBaseItem.GetSkinType.Vedio);
            List<int> notUnlockTrailList = SkinMgr.Instance.GetNotUnlockTrailing(SkinBaseItem.GetSkinType.Vedio);
            // The video offer opens only if some video-unlockable body model or trail is still
            // locked.
            if (notUnlockModeList.Count > 0 || notUnlockTrailList.Count > 0) UIMgr.Instance.ShowDlg (UIDlgId.VictoryVedioDlg);
            // Three victories are consumed even when nothing is offered, so VictoryNumber 4
            // becomes 1.
            SceneControl.Instance.VictoryNumber -= 3;
        }
    }
    /// <summary>
    /// Called by BoxGroup while it builds the chests. Exactly one of the three prize displays is
    /// active, the one matching type, and the gold text is set in every case.
    /// </summary>
    public void HeightestAwardCtr (int indexId, AwardType type, int goldNumber = 100) {
        goldAwardGo.SetActive (type == AwardType.Gold);
        skinGo.SetActive (type == AwardType.PlayMode);
        trailGo.SetActive (type == AwardType.Trailing);
        awardGoldText.text = goldNumber.ToString ();
        if (type == AwardType.PlayMode) {
            CreateModeWithLoots (indexId);
        }
        if (type == AwardType.Trailing) {
            trailGo.GetComponent<Image> ().sprite = _trailIconListConfig.GetSprite (SkinMgr.Instance.GetTrailingInfo (indexId).trailName);
        }

    }
    /// <summary>
    /// Replaces any previous preview with the model for this body skin, placed at the origin of
    /// skinGo with unit scale and no rotation.
    /// </summary>
    private void CreateModeWithLoots (int index) {
        if (mode != null) {
            Destroy (mode);
        }
        string name = SkinMgr.Instance.GetPlayModeInfo (index).modeName;
        mode = _playerModeListConfig.GetMode (name);
        mode.transform.SetParent (skinGo.transform);
        mode.transform.localPosition = Vector3.zero;
        mode.transform.localScale = Vector3.one;
        mode.transform.localEulerAngles = new Vector3 (0, 0, 0);
        mode.GetComponent<AvatarControl> ().MaterialControl ();
    }
}
