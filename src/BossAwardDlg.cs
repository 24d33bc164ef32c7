/*
 * Each time this boss reward dialog is enabled it reads the boss award list for the current passed
 * boss level, builds a suit preview model under modeParent and plays its changing-role animation.
 * The video button requests a rewarded ad, and CallBack handles the result. On success CallBack
 * counts the video task, applies the boss suit trial with the dataId from the last OnEnable, sets
 * the body skin, starts the game and closes the dialog.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BossAwardDlg : MonoBehaviour {

    public Transform modeParent;

    public GameObject mode;
    private StageConfig _stageConfig;
    private SkinDataId dataId;

    private AvatarControl avatarCtr;

    private void OnEnable () {
        _stageConfig = Launch.Instance.ScriptableObjectAssetsCtr.stageConfig;
        List<int> bossList = _stageConfig.GetInfo (SceneControl.Instance.GetCurPassBossLevel).bossAwardData;
        // 创建并初始化 SkinDataId。
        dataId = new SkinDataId(1, 1, 1);

        // Only the first three entries of bossAwardData are used; with fewer than three entries
        // the default id (1, 1, 1) stays.
        if (bossList.Count >= 3) {
            dataId = new SkinDataId(bossList[0], bossList[1], bossList[2]);
        }

        if (mode != null) {
            // The previous preview is destroyed first so re-enabling the dialog replaces the model
            // instead of stacking another one.
            Destroy (mode);
        }
        // avatarCtr is passed by ref and filled by this call, so it has to come before
        // PlayAnimation_ChangingRole below.
        mode = UIShowModeSys.Instance.CreateBossSuitTrail (dataId, ref avatarCtr);
        // 设置层级关系为显示的容器。
        mode.transform.SetParent (modeParent);
        // 瞄点
        mode.transform.localPosition = Vector3.zero;
        // 重置初始欧拉角度
        mode.transform.localEulerAngles = Vector3.zero;
        // 设置初始的缩放
        mode.transform.localScale = Vector3.one;
        avatarCtr.PlayAnimation_ChangingRole ("ChangingRole");
        SDKControl.Instance.DoStatistics (231, "Boss套装试用播放");
    }

    public void Btn_OnExitClick () {
        gameObject.SetActive (false);
    }

    public void Btn_OnVedioTrailClick () {
        SDKControl.Instance.ShowAd (AdType.VIDEO, "11", CallBack);
        SDKControl.Instance.DoStatistics (230, "Boss套装试用播放");
    }

    private void CallBack (bool _isSuccess) {
        // 时间恢复
        Time.timeScale = 1;
        if (!_isSuccess) return;
        // 激活任务系统
        TaskMgr.Instance.UpdateTask (TaskMgr.VedioTaskId, 1);
        // 激活试用套装的功能
        SkinMgr.Instance.OnTrailBossSuit (dataId);
        SkinSys.Instance.SetSinComponent (SkinBaseItem.SkinType.PlayBody);
        // 开始游戏
        MainWindow.Instance.Btn_OnStartGameClick ();
        gameObject.SetActive (false);
    }
}
