/*
 * Checks the boss reward dialog's suit preview and its one-run video trial, the road laid when a
 * game starts, and two scenery behaviours. The trial test depends on the loss result putting the
 * owned suit back.
 */
using System.Linq;
using SDKs;
using UnityEngine;
using Xunit;

public class RoadTests : GameTest
{
    [Fact]
    public void TheBossSuitIsPreviewedThenWornForOneRunWithoutBeingOwned()
    {
        // The boss preview model plays its changing clip and holds the gun in the right palm and
        // the trail in the left.
        Run("show Canvas/BossAwardDlg");
        AvatarControl model = Get<AvatarControl>("Canvas/BossAwardDlg/ModeParent/Body_06(Clone)");
        Assert.Equal("ChangingRole", model.anim.PlayingClip);
        Assert.NotNull(model.palmRNode.Find("Gun_04(Clone)"));
        Assert.NotNull(model.palmLNode.Find("Trail_06(Clone)"));
        // Reopening replaces the preview model instead of stacking a second one under ModeParent.
        Run("hide Canvas/BossAwardDlg", "show Canvas/BossAwardDlg", "wait 0.1");
        Assert.Equal(1, Find("Canvas/BossAwardDlg/ModeParent").transform.childCount);

        // The video trial starts a run at once: both dialogs close, index 6 is worn while still
        // unowned, the player model is swapped and three road nodes are laid.
        Run("click Canvas/BossAwardDlg Btn_OnVedioTrailClick");
        Assert.False(Find("Canvas/BossAwardDlg").activeSelf);
        Assert.False(Find("Canvas/MainWindow").activeSelf);
        Assert.Equal(6, SkinMgr.Instance.GetPlayerModeIndex);
        Assert.False(SkinMgr.Instance.JudgeSkinSwitch(6, SkinBaseItem.SkinType.PlayBody));
        Assert.NotNull(Engine.Find("Systems/Player/Body_06(Clone)"));
        Assert.Equal(3, Find("Systems/SceneGen/Road/RoadNodes").transform.childCount);

        // Losing the trial run sets both the body and the gun index back to 1, and the player
        // model is rebuilt only a moment later, hence the 0.1 s wait.
        Run("finish lose 0");
        Assert.Equal(1, SkinMgr.Instance.GetPlayerModeIndex);
        Assert.Equal(1, SkinMgr.Instance.GetGunModeIndex);
        Run("wait 0.1");
        Assert.NotNull(Engine.Find("Systems/Player/Body_01(Clone)"));
    }

    [Fact]
    public void WithoutBossDataTheStageOffersTheFirstSuit()
    {
        // Level 2 has no boss entry, so the dialog falls back to offering Body_01.
        GameMgr.Instance.CurLevel = 2;
        Run("show Canvas/BossAwardDlg");
        Assert.NotNull(Engine.Find("Canvas/BossAwardDlg/ModeParent/Body_01(Clone)"));
        Run("click Canvas/BossAwardDlg Btn_OnExitClick");
        Assert.False(Find("Canvas/BossAwardDlg").activeSelf);
    }

    [Fact]
    public void StartingAGameLaysTheRoadWithItsObstaclesAndProps()
    {
        Run("click Canvas/MainWindow Btn_OnStartGameClick");
        Assert.False(Find("Canvas/MainWindow").activeSelf);
        Assert.Contains("DoStartLevel level-1", AndroidSDK.Log);
        Transform nodes = Find("Systems/SceneGen/Road/RoadNodes").transform;
        Assert.Equal(3, nodes.childCount);
        // Nodes are laid end to end from z = 50: each node starts where the previous node's
        // nodeLength ends, so a first node 40 long would put the second at 90.
        float z = 50;
        foreach (Transform node in nodes)
        {
            Assert.Equal(z, node.localPosition.z, 3);
            z += node.GetComponent<RoadClipNode>().nodeLength;
            // The three obstacles of each node sit on the first root's three points, in order,
            // within 1 mm.
            Transform[] points = node.GetComponent<RoadClipNode>().listRootPoss[0].listPos.ToArray();
            Transform obstacles = node.Find("Obstacles");
            Assert.Equal(3, obstacles.childCount);
            for (int i = 0; i < 3; i++)
            {
                Assert.True(Vector3.Distance(points[i].position, obstacles.GetChild(i).position) < 0.001f);
            }
            // The gold prop sits at its spawner's origin, while the spawner itself is placed away
            // from the world origin.
            Transform prop = node.Find("PropsSpawner/Prop_Gold(Clone)");
            Assert.Equal(Vector3.zero, prop.localPosition);
            Assert.NotEqual(Vector3.zero, prop.position);
            Assert.Equal(30, node.Find("SpringSpawner/SpringUp(Clone)").GetComponent<SpringUpTrigger>().springUpSpeed);
        }
        Assert.NotNull(Engine.Find("Scenery(Clone)"));
    }

    [Fact]
    public void TheTriggerMovesItsObstaclesOnlyOnceThePlayerEnters()
    {
        Transform obstacle = Find("Environment/ScrollForward/Obstacle").transform;
        Transform back = Find("Environment/ScrollForward/FObstacle").transform;
        GameObject other = new GameObject("Other");
        // A collider on an unrelated object reaching the trigger leaves the rear obstacle where it
        // was, at z 60.
        Find("Environment/ScrollForward").SendMessage("OnTriggerEnter", other.AddComponent<BoxCollider>());
        Run("wait 0.5");
        Assert.Equal(60, back.position.z, 3);

        // Once the player enters, the rear obstacle moves in below z 51 within 1 s and the front
        // obstacle turns.
        Run("enter Environment/ScrollForward", "wait 1");
        Assert.True(back.position.z < 51);
        Assert.NotEqual(Quaternion.identity, obstacle.localRotation);
    }

    [Fact]
    public void SceneBoxesBobUpAndDown()
    {
        Transform box = Find("Environment/Box_01").transform;
        float start = box.localPosition.y;
        float low = start, high = start;
        // 90 steps of 0.0333 s cover about 3 s, in which the box must both rise above and fall
        // below its start.
        for (int i = 0; i < 90; i++)
        {
            Run("wait 0.0333");
            low = Mathf.Min(low, box.localPosition.y);
            high = Mathf.Max(high, box.localPosition.y);
        }
        Assert.True(high > start && low < start);
    }
}
