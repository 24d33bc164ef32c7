using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 场景生成: lays the level's road and holds the props its spawners place.
/// </summary>
public class SceneGen : MonoBehaviour
{
    public static SceneGen Instance;
    public RoadClip roadClip;
    [Header("道具预设, in PropType order")]
    public GameObject[] propPrefabs;
    public Dictionary<PropType, GameObject> dicProp;
    private RoadType roadType = RoadType.normal;

    void Awake()
    {
        Instance = this;
        dicProp = new Dictionary<PropType, GameObject>();
        for (int i = 0; i < propPrefabs.Length; i++)
        {
            dicProp[(PropType)i] = propPrefabs[i];
        }
    }

    public RoadType GetRoadType
    {
        get { return roadType; }
    }

    public void CreateRoad()
    {
        roadClip.SyncGenerateRoadx();
    }

    /// <summary>
    /// Clears the road laid; the next one is of roadType.
    /// </summary>
    public void ResetRoad(RoadType type)
    {
        roadType = type;
        foreach (Transform node in roadClip.roadNodeRoot)
        {
            Destroy(node.gameObject);
        }
    }
}
