/*
 * Settings dialog with sound and vibration toggles. On enable, each SwitchUI is initialised from
 * SoundManager's current state. A click passes a callback to the switch's OnHandleClick; the
 * callback toggles the setting in SoundManager and, for sound, also refreshes SoundSys.
 */
using UnityEngine;

public class SettingDlg : MonoBehaviour {
    public SwitchUI voiceSwitch;    //声音开关
    public SwitchUI vibrateSwitch;  //震动开关



    void OnEnable() {
        this.Refresh();
    }

    private void Refresh() {
        bool enableVibrate = SoundManager.Instance.GetCurVibrateState();
        vibrateSwitch.InitData(enableVibrate);

        bool isBgmOn = SoundManager.Instance.GetCurVoiceState();
        this.voiceSwitch.InitData(isBgmOn);
    }

    /// <summary>
    /// 震动开关
    /// </summary>
    public void Btn_OnVibrateSwitchClick() {
        vibrateSwitch.OnHandleClick(() => {
            SoundManager.Instance.SetVibrateStatus();
        });
    }

    /// <summary>
    /// 声音开关
    /// </summary>
    public void Btn_OnVoiceSwitchClick() {
        this.voiceSwitch.OnHandleClick(() => {
            SoundManager.Instance.SetBgMusicStatus();
            // One switch toggles both background music and sound effects, and SoundSys is then
            // refreshed to apply the new state.
            SoundManager.Instance.SetSoundEffectStatus();


            SoundSys.Instance.refresh();
        });
    }

    /// <summary>
    /// 关闭按钮
    /// </summary>
    public void Btn_OnExitClick() {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// 退出游戏
    /// </summary>
    public void Btn_OnExitGameClick() {
        Application.Quit();
        this.gameObject.SetActive(false);
    }
   
       
}
