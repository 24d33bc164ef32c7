using UnityEngine;

/// <summary>
/// Starts the game scene: holds the config assets and loads the saved settings.
/// </summary>
public class Launch : MonoBehaviour
{
    public static Launch Instance;
    public ScriptableObjectAssetsCtr ScriptableObjectAssetsCtr;

    void Awake()
    {
        Instance = this;
        SoundManager.Instance.InitData();
    }
}
