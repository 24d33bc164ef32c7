using UnityEngine;

/// <summary>
/// 循环外景: the scenery that loops while the game runs.
/// </summary>
public class TestEnvironment : MonoBehaviour
{
    public static TestEnvironment Instance;
    public GameObject loopEnvironment;

    void Awake()
    {
        Instance = this;
    }

    public void EndLoopEnvironment()
    {
        loopEnvironment.SetActive(false);
    }
}
