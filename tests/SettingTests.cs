/*
 * Flips the sound and vibration switches in the settings dialog, checks that they reach the audio
 * sources and outlast Restart, then covers both exit buttons.
 */
using UnityEngine;
using Xunit;

public class SettingTests : GameTest
{
    [Fact]
    public void SwitchesFlipReachTheSoundAndSurviveANewStart()
    {
        AudioSource music = Get<AudioSource>("Systems/SoundSys/BgMusic");
        AudioSource effects = Get<AudioSource>("Systems/SoundSys/SoundEffect");
        Run("show Canvas/SettingDlg");
        Assert.True(Find("Canvas/SettingDlg/VoiceSwitch/On").activeSelf);
        Assert.True(Find("Canvas/SettingDlg/VibrateSwitch/On").activeSelf);

        Run("click Canvas/SettingDlg Btn_OnVoiceSwitchClick", "click Canvas/SettingDlg Btn_OnVibrateSwitchClick");
        Assert.True(Find("Canvas/SettingDlg/VoiceSwitch/Off").activeSelf);
        Assert.False(Find("Canvas/SettingDlg/VoiceSwitch/On").activeSelf);
        Assert.True(Find("Canvas/SettingDlg/VibrateSwitch/Off").activeSelf);
        // With sound off the music is muted, and an effect request plays nothing, so the played
        // count stays the same.
        Assert.True(music.mute);
        int played = effects.played.Count;
        SoundSys.Instance.PlaySoundByType(SoundType.Button);
        Assert.Equal(played, effects.played.Count);

        // Restart builds new sound objects, so both sources are looked up again before the saved
        // state is checked.
        Restart();
        music = Get<AudioSource>("Systems/SoundSys/BgMusic");
        effects = Get<AudioSource>("Systems/SoundSys/SoundEffect");
        Assert.True(music.mute);
        Run("show Canvas/SettingDlg");
        Assert.True(Find("Canvas/SettingDlg/VoiceSwitch/Off").activeSelf);
        Assert.True(Find("Canvas/SettingDlg/VibrateSwitch/Off").activeSelf);

        Run("click Canvas/SettingDlg Btn_OnVoiceSwitchClick");
        Assert.False(music.mute);
        // Turning sound back on lets effects play again, and the last clip played is the one
        // requested.
        SoundSys.Instance.PlaySoundByType(SoundType.OpenBox);
        Assert.Equal("OpenBox", effects.played[effects.played.Count - 1].name);

        Run("click Canvas/SettingDlg Btn_OnExitClick");
        Assert.False(Find("Canvas/SettingDlg").activeSelf);
        Run("show Canvas/SettingDlg", "click Canvas/SettingDlg Btn_OnExitGameClick");
        Assert.True(Engine.QuitRequested);
    }
}
