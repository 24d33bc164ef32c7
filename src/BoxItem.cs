/*
 * One chest in the grid. BoxGroup calls InitData to reset the visuals and to set whether this
 * chest holds the top prize, with its award type and skin id. A click pays one key through
 * CurrencyMgr. On success the open coroutine plays the Open clip, spawns the particle effect and
 * grants the award (gold, a trail skin, or a body skin with its model). Last, it notifies BoxDlg
 * through OnOpenBoxAction. Each chest starts its idle clip after its own random delay of 1 to 2
 * seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BoxItem : MonoBehaviour {
    // 角色模型根节点
    public GameObject modeParent;
    // 角色模型
    public GameObject modeGo;
    // 金币模型
    public GameObject goldGo;
    // 拖尾icon模型
    public GameObject trailingIconGo;
    // 金币数字
    public Text goldText;
    // 宝箱
    public GameObject boxGo;
    [Header("开箱粒子")]
    public GameObject openBoxEfffect;
    [HideInInspector]
    public BoxGroup _boxGroup;
    [HideInInspector]
    public BoxDlg _boxDlg;
    // 金币数量
    private int goldNumber = 0;
    private PlayerModeListConfig _playerModeListConfig;
    private TrailIconListConfig _trailIconListConfig;
    private AwardType _awardType;
    private bool isHeighest = false;
    /// <summary>
    /// Set only after a successful key payment and never cleared here; BoxGroup replaces the chests
    /// instead of reusing them.
    /// </summary>
    private bool isEnter = false;
    private int indexId = 1;
    /// <summary>
    /// 投入使用
    /// </summary>
    /// <param name="isThis"></param>
    /// <param name="awardType"></param>
    public void InitData (bool isThis, AwardType awardType = AwardType.Gold, int index = 1) {
        // Only the top chest uses the group's heightestGoldAward; other gold chests roll their own
        // amount.
        isHeighest = isThis;
        this._awardType = awardType;
        modeParent.SetActive (false);
        goldGo.SetActive (false);
        trailingIconGo.SetActive (false);
        boxGo.SetActive (true);
        indexId = index;
        // icon图集获取
        _playerModeListConfig = Launch.Instance.ScriptableObjectAssetsCtr._playerModeListConfig;
        _trailIconListConfig = Launch.Instance.ScriptableObjectAssetsCtr._trailIconListConfig;
    }
    /// <summary>
    /// 内容初始化
    /// </summary>
    private void OnEnable () {
        StartCoroutine (RandomPlayAnimator ());

    }

    private IEnumerator RandomPlayAnimator () {
        // 动画组件
        Animation boxAni = boxGo.GetComponent<Animation> ();
        // The float Range includes both ends, so the delay is anywhere from 1 to 2 seconds.
        yield return new WaitForSeconds (UnityEngine.Random.Range (1f, 2f));
        boxAni.CrossFade ("Idel", 0.1f);
    }
    /// <summary>
    /// 钥匙开宝箱
    /// </summary>
    public void Btn_OnOpenBoxClick () {
        // isEnter latches on the first paid click so each box opens only once. It is never reset here,
        // because BoxGroup rebuilds the boxes instead.
        if (isEnter) return;
        // The key is spent through the callback; the chest opens only if OnOpenBoxPayResult gets
        // success.
        CurrencyMgr.Instance.PayCurrency (CurrencyType.Key, 1, OnOpenBoxPayResult);

    }

    IEnumerator OpenBoxStatueCorotinue () {
        // 动画组件
        Animation boxAni = boxGo.GetComponent<Animation> ();
        boxAni.CrossFade ("Open", 0.1f);
        // Waits the full length of the Open clip before revealing the reward.
        float clipTime = boxAni.GetClip ("Open").length;
        yield return new WaitForSeconds (clipTime);
        SoundSys.Instance.PlaySoundByType (SoundType.OpenBox);
        GameObject go = Instantiate (openBoxEfffect, transform);
        go.transform.localPosition = Vector3.zero;
        go.transform.localEulerAngles = Vector3.zero;
        go.transform.localScale = Vector3.one;
        switch (_awardType) {
            case AwardType.Gold:
                if (isHeighest) {
                    // Reads the value BoxGroup computed in its OnEnable.
                    goldNumber = _boxGroup.heightestGoldAward;
                } else {
                    // base = HeightestLevel / 3 * 10 + 10, then a random value from 75% to 125% of
                    // it, truncated; level 7 gives base 30, so 22.5 to 37.5 becomes 22 to 37 gold.
                    int baseValue = GameMgr.Instance.HeightestLevel / 3 * 10 + 10;

                    goldNumber = (int)UnityEngine.Random.Range (baseValue * 0.75f, baseValue * 1.25f);
                }
                goldText.text = goldNumber.ToString ();
                CurrencyMgr.Instance.AddCurrency (CurrencyType.Gold, goldNumber);
                goldGo.SetActive (true);
                break;
            // Power and Gun grant nothing here, but the chest still hides and reports its opening
            // below.
            case AwardType.Power:
                break;
            case AwardType.Trailing:
                trailingIconGo.SetActive (true);
                trailingIconGo.GetComponent<Image> ().sprite = _trailIconListConfig.GetSprite(SkinMgr.Instance.GetTrailingInfo(indexId).trailName);
                // 设置皮肤
                SkinMgr.Instance.AddSkin (indexId, SkinBaseItem.SkinType.Trailing);
                SkinSys.Instance.SetSinComponent (SkinBaseItem.SkinType.Trailing);
                PlayerController.Instance.CreateUpGradeEffect ();
                SkinSys.Instance.ChangeModeAni ();
                break;
            case AwardType.Gun:
                break;
            case AwardType.PlayMode:
                modeParent.SetActive (true);
                // 设置皮肤
                SkinMgr.Instance.AddSkin (indexId, SkinBaseItem.SkinType.PlayBody);
                SkinSys.Instance.SetSinComponent (SkinBaseItem.SkinType.PlayBody);
                PlayerController.Instance.CreateUpGradeEffect ();
                SkinSys.Instance.ChangeModeAni ();
                // The model is built after the skin is added and applied.
                CreateMode (_awardType, indexId);
                break;
            default:
                break;
        }
        //隐藏箱子
        boxGo.SetActive (false);
        // 发起事件显示进度
        _boxDlg.OnOpenBoxAction();
    }
    /// <summary>
    /// 构建人形（传入参数）
    /// </summary>
    /// <param name="index">模型索引号</param>
    private void CreateMode (AwardType awardType, int index) {
        // Gold shows no model. Only PlayMode builds one, and it replaces any earlier model.
        if (awardType == AwardType.Gold) return;
        if (modeGo != null) {
            Destroy (modeGo.gameObject);
        }
        // 模型名字
        string name = string.Empty;
        if (awardType == AwardType.PlayMode) {
            name = SkinMgr.Instance.GetPlayModeInfo (index).modeName;
            // 模型资源
            modeGo = _playerModeListConfig.GetMode (name);
            // 设置层级关系
            modeGo.transform.SetParent (modeParent.transform);
            // 设置缩放
            modeGo.transform.localScale = Vector3.one;
            // 位置
            modeGo.transform.localPosition = Vector3.zero;
            // 材质控件
            modeGo.GetComponent<AvatarControl> ().MaterialControl ();
        }

    }
    private void OnOpenBoxPayResult (bool isSuccess) {
        if (isSuccess) {
            SoundSys.Instance.PlaySoundByType (SoundType.Button, 1);
            isEnter = true;
            // Stops the pending idle coroutine so its delayed Idel crossfade cannot override the
            // Open clip.
            StopAllCoroutines ();
            StartCoroutine (OpenBoxStatueCorotinue ());
        } else {
            // On failure only a hint shows and isEnter stays false, so the chest can be clicked
            // again.
            ShowDynamicTextMgr.Instance.ShowHintText ("钥匙不足");
        }
    }
}
