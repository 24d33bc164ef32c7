using UnityEngine;

/// <summary>
/// The config assets, under the names the game reads them by.
/// </summary>
public class ScriptableObjectAssetsCtr : MonoBehaviour
{
    public StageConfig stageConfig;
    public GunConfig gunConfig;
    public PlayerModeConfig playerModeConfig;
    public TrailConfig trailConfig;
    public SignInConfig signInConfig;
    public GunIconListConfig _gunIconListConfig;
    public GunListConfig _gunListConfig;
    public PlayerModeListConfig _playerModeListConfig;
    public TrailIconListConfig _trailIconListConfig;
    public TrailListConfig _trailListConfig;
}
