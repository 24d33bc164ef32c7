using UnityEngine;

/// <summary>
/// 主界面
/// </summary>
public class MainWindow : MonoBehaviour
{
    public static MainWindow Instance;
    public Animation fadeAni;

    void Awake()
    {
        Instance = this;
    }

    public void PlayFadeInEffect()
    {
        gameObject.SetActive(true);
        fadeAni.CrossFade("MainWindow_FadeIn");
    }

    /// <summary>
    /// 开始游戏: leaves the main window and lays the level's road.
    /// </summary>
    public void Btn_OnStartGameClick()
    {
        SoundSys.Instance.PlaySoundByType(SoundType.Button);
        gameObject.SetActive(false);
        SceneGen.Instance.CreateRoad();
        SDKControl.Instance.DoStartLevel("level-" + GameMgr.Instance.CurLevel);
    }
}
