/*
 * Boots the Loading scene by hand instead of calling Restart, with background music switched off
 * in saved data first. The test then checks the bar and its percent label on every frame until the
 * Game scene opens.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LoadingTests : GameTest
{
    [Fact]
    public void TheBarClimbsToFullAndOnlyThenTheGameSceneOpens()
    {
        PlayerPrefs.SetInt("Key_BGMusicStatus", 0);
        Engine.Reset();
        GameScene.Start();
        Image bar = Get<Image>("Canvas/Loading/Bar");
        Text text = Get<Text>("Canvas/Loading/Text");
        float last = 0;
        while (Engine.Find("Launch") == null)
        {
            // The bar never moves back, and the label shows the truncated percent, for example
            // 0.456 → "45%".
            Assert.True(bar.fillAmount >= last);
            last = bar.fillAmount;
            Assert.Equal((int)(last * 100) + "%", text.text);
            Engine.Frame(Commands.FrameTime);
        }
        // The frame that opened the Game scene was the one that brought the bar to full.
        Assert.Equal(1, bar.fillAmount);
        Assert.Equal("100%", text.text);
        Assert.Null(Engine.Find("Canvas/Loading"));
        Assert.True(Find("Canvas/MainWindow").activeInHierarchy);
        // The music switch saved before start is what the sound manager reads.
        Assert.False(SoundManager.Instance.GetBgMusicStatus);
    }
}
