/*
 * Holds the on/off switches for background music, sound effects and vibration, stored in
 * PlayerPrefs. InitData loads all three, and each Set method flips one switch and writes it back
 * as 1 or 0; the getters only read. The flags are static, so every instance shares them, and the
 * lazy Instance creates one object on first access.
 */
using UnityEngine;

/// <summary>
/// 音效管理
/// </summary>
public class SoundManager
{

    private static SoundManager _instance;
    /// <summary>
    /// 单粒
    /// </summary>
    public static SoundManager Instance
    {
        get
        {
            // Nothing is loaded when the object is created, so InitData must be called to read the
            // stored values.
            if (_instance == null)
            {
                _instance = new SoundManager();
            }
            return _instance;
        }
    }


    //标记背景音乐的开启和关闭
    private static bool isBgMusicOpen = true;

    //标记音效的开启和关闭
    private static bool isSoundEffectOpen = true;

    //震动
    private static bool isVibrateOpen = true;
    /// <summary>
    /// 背景音乐状态
    /// </summary>
    public bool GetBgMusicStatus
    {
        get { return isBgMusicOpen; }
    }

    /// <summary>
    /// 音效状态
    /// </summary>
    public bool GetSoundEffectStatus
    {
        get { return isSoundEffectOpen; }
    }
    public bool GetVibrateStatus
    {
        get { return isVibrateOpen; }
    }

    //存储标记
    private readonly string Key_BGMusicStatus = "Key_BGMusicStatus";
    private readonly string Key_SoundEffectStatus = "Key_SoundEffectStatus";
    private readonly string Key_VibrateStatus = "Key_VibrateStatus";
    /// <summary>
    /// A missing key defaults to 1, so every switch starts on. Only a stored 0 turns a switch off;
    /// any other value counts as on.
    /// </summary>
    public void InitData()
    {
        int status1 = PlayerPrefs.GetInt(Key_BGMusicStatus,1);
        int status2 = PlayerPrefs.GetInt(Key_SoundEffectStatus,1);
        int status3 = PlayerPrefs.GetInt(Key_VibrateStatus,1);
        
        //背景音乐开关
        if (status1 == 0)
        {
            isBgMusicOpen = false;
        }
        else
        {
            isBgMusicOpen = true;
        }
        //音效开关
        if (status2 == 0)
        {
            isSoundEffectOpen = false;
        }
        else
        {
            isSoundEffectOpen = true;
        }
        if (status3 == 0)
        {
            isVibrateOpen = false;
        }
        else
        {
            isVibrateOpen = true;
        }
    }

    //设置音效开关
    public void SetSoundEffectStatus()
    {
        // Toggles first and then stores the new state, 1 for on and 0 for off.
        isSoundEffectOpen = !isSoundEffectOpen;
        int status = 1;
        if (isSoundEffectOpen)
        {
            status = 1;
        }
        else
        {
            status = 0;
        }
        PlayerPrefs.SetInt(Key_SoundEffectStatus, status);
    }

    /// <summary>
    /// Returns the same value as GetSoundEffectStatus.
    /// </summary>
    public  bool GetCurVoiceState()
    {
        if (isSoundEffectOpen)
            return true;
        else
            return false;
    }
    //设置背景开关
    public void SetBgMusicStatus()
    {
        isBgMusicOpen = !isBgMusicOpen;
        int status = 1;
        if (isBgMusicOpen)
        {
            status = 1;
        }
        else
        {
            status = 0;
        }
        PlayerPrefs.SetInt(Key_BGMusicStatus, status);
    }

    /// <summary>
    /// Returns the same value as GetBgMusicStatus.
    /// </summary>
    public  bool GetCurBgMusicState()
    {
        if (isBgMusicOpen)
            return true;
        else
            return false;
    }
    /// <summary>
    /// 更改震动
    /// </summary>
    public void SetVibrateStatus()
    {
        // Vibration is toggled and stored the same way as the other two switches.
        isVibrateOpen = !isVibrateOpen;
        int status = 1;
        if (isVibrateOpen)
        {
            status = 1;
        }
        else
        {
            status =0 ;
        }
        PlayerPrefs.SetInt(Key_VibrateStatus, status);
    }
    /// <summary>
    /// 获取震动当前状态
    /// </summary>
    public bool GetCurVibrateState()
    {
        if (isVibrateOpen)
            return true;
        else
            return false;
    }
}
