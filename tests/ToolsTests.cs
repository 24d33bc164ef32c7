/*
 * Covers the tools layer: the screenshot key, the SDK bridge's callbacks, its logging and its
 * delayed ad load, and the pop and pulse tweens used on dialogs and video buttons.
 */
using System.IO;
using SDKs;
using UnityEngine;
using Xunit;

public class ToolsTests : GameTest
{
    [Fact]
    public void PressingCSavesNumberedPngScreenshots()
    {
        // Two presses write files numbered from 0, each starting with the eight-byte PNG
        // signature, and no third file appears.
        Run("key C", "key C");
        foreach (string name in new[] { "ScreenShot0.png", "ScreenShot1.png" })
        {
            byte[] png = File.ReadAllBytes(Path.Combine(Application.dataPath, "ScreenShot", name));
            Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, png[..8]);
        }
        Assert.False(File.Exists(Path.Combine(Application.dataPath, "ScreenShot", "ScreenShot2.png")));
    }

    [Fact]
    public void TheSdkBridgeHandsEachResultOnceAndLogsTheRest()
    {
        int results = 0;
        bool watched = false;
        // The ad result string is parsed and handed to the callback exactly once, here as true.
        SDKControl.Instance.ShowAd(AdType.VIDEO, "2", ok => { results++; watched = ok; });
        SDKControl.Instance.OnAdCallBack("true");
        Assert.Equal(1, results);
        Assert.True(watched);
        bool paid = true;
        // The payment callback is handed false, clearing the flag.
        SDKControl.Instance.DoPay("gift", ok => paid = ok);
        Assert.False(paid);

        // These calls only log their names and arguments.
        SDKControl.Instance.DoStatistics(231, "test");
        SDKControl.Instance.HideAd(AdType.BANNER);
        SDKControl.Instance.DoVibration(20);
        SDKControl.Instance.DoShare("hello");
        Assert.Contains("DoStatistics 231 test", AndroidSDK.Log);
        Assert.Contains("HideAd BANNER", AndroidSDK.Log);
        Assert.Contains("DoVibration 20", AndroidSDK.Log);
        Assert.Contains("DoShare hello", AndroidSDK.Log);

        // The full-screen video ad load is deferred: it is not logged at 4.9 s but is logged by
        // 5.1 s.
        SDKControl.Instance.LoadExpressFullScreenVideoAd();
        Run("wait 4.9");
        Assert.DoesNotContain("LoadExpressFullScreenVideoAd", AndroidSDK.Log);
        Run("wait 0.2");
        Assert.Contains("LoadExpressFullScreenVideoAd", AndroidSDK.Log);
    }

    [Fact]
    public void DialogsPopInAndPopOut()
    {
        // A dialog opens at scale 0.2, overshoots to about 1.2 after 0.2 s and settles at 1 by 0.4
        // s.
        Run("show Canvas/SignInDlg");
        Transform panel = Find("Canvas/SignInDlg/Panel").transform;
        Assert.Equal(0.2f, panel.localScale.x, 3);
        Run("wait 0.2");
        Assert.Equal(1.2f, panel.localScale.x, 1);
        Run("wait 0.2");
        Assert.Equal(1f, panel.localScale.x, 3);

        // Closing plays the reverse: the dialog stays active while it swells past 1, and 0.2 s
        // later it is hidden at scale 0.
        Run("click Canvas/SignInDlg Btn_OnExitClick");
        Assert.True(Find("Canvas/SignInDlg").activeSelf);
        Assert.True(panel.localScale.x > 1);
        Run("wait 0.2");
        Assert.False(Find("Canvas/SignInDlg").activeSelf);
        Assert.Equal(0f, panel.localScale.x, 3);
    }

    [Fact]
    public void VideoButtonsPulseAndWobbleWhileEnabled()
    {
        Run("show Canvas/SignInDlg");
        Transform button = Find("Canvas/SignInDlg/Panel/DoubleBtn").transform;
        // The double button pulses to 1.3 by 0.7 s, tilts to a negative angle by 0.83 s, is level
        // again by 1.45 s and reaches the 1.3 pulse again by 3.75 s.
        Run("wait 0.7");
        Assert.Equal(1.3f, button.localScale.x, 2);
        Run("wait 0.13");
        Assert.True(Mathf.DeltaAngle(0, button.localEulerAngles.z) < -1);
        Run("wait 0.62");
        Assert.Equal(0f, Mathf.DeltaAngle(0, button.localEulerAngles.z), 2);
        Run("wait 2.3");
        Assert.Equal(1.3f, button.localScale.x, 2);

        // Hiding the button freezes it at 1.3, and showing it again restarts the tween from scale
        // 1.
        Run("hide Canvas/SignInDlg/Panel/DoubleBtn", "wait 4");
        Assert.Equal(1.3f, button.localScale.x, 2);
        Run("show Canvas/SignInDlg/Panel/DoubleBtn", "wait 0.5");
        Assert.Equal(1f, button.localScale.x, 2);
    }
}
