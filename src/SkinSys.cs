/*
 * Builds the player's visible model from SkinMgr's current skin IDs, and Start puts on the body,
 * which brings the gun and trail with it. SetSinComponent looks each part up by name in the list
 * configs that Launch holds and destroys the part it replaces. It parents the body to this object,
 * the gun to the right palm and the trail to the left palm. Launch.Instance and SkinMgr.Instance
 * must both be set before Start runs.
 */
using UnityEngine;

/// <summary>
/// 玩家皮肤: the player's own model, wearing the body, gun and trail that SkinMgr says.
/// </summary>
public class SkinSys : MonoBehaviour
{
    public static SkinSys Instance;
    private GameObject playerMode;
    private GameObject gunMode;
    private GameObject trailMode;
    private AvatarControl avatar;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        SetSinComponent(SkinBaseItem.SkinType.PlayBody);
    }

    /// <summary>
    /// Rebuilds the part of that type; a new body takes the gun and trail again.
    /// </summary>
    public void SetSinComponent(SkinBaseItem.SkinType type)
    {
        ScriptableObjectAssetsCtr assets = Launch.Instance.ScriptableObjectAssetsCtr;
        SkinDataId dataId = SkinMgr.Instance.GetCurSkinDataID;
        // A body also counts as needed when none exists yet, so a first call for Gun or Trailing
        // still builds the body and all three parts, and the gun and trail always have palms to
        // hang on.
        bool isBody = type == SkinBaseItem.SkinType.PlayBody || playerMode == null;
        if (isBody)
        {
            if (playerMode != null)
                Destroy(playerMode);
            playerMode = assets._playerModeListConfig.GetMode(SkinMgr.Instance.GetPlayModeInfo(dataId.playBodyID).modeName);
            playerMode.transform.SetParent(transform, false);
            avatar = playerMode.GetComponent<AvatarControl>();
        }
        if (isBody || type == SkinBaseItem.SkinType.Gun)
        {
            if (gunMode != null)
                Destroy(gunMode);
            gunMode = assets._gunListConfig.GetGunMode(SkinMgr.Instance.GetGunInfo(dataId.gunID).gunName);
            gunMode.transform.SetParent(avatar.palmRNode, false);
        }
        if (isBody || type == SkinBaseItem.SkinType.Trailing)
        {
            if (trailMode != null)
                Destroy(trailMode);
            trailMode = assets._trailListConfig.GetMode(SkinMgr.Instance.GetTrailingInfo(dataId.trailingID).trailName);
            trailMode.transform.SetParent(avatar.palmLNode, false);
        }
    }

    public void ChangeModeAni()
    {
        avatar.PlayAnimation_ChangingRole("ChangingRole");
    }
}
