/*
 * Builds a track. `RootList` holds a formation, a list of positions that `RoadClipNode` fills with
 * obstacles. `RoadClip` spawns its environment prefab at a fixed world position on `Start`.
 * `SyncGenerateRoadx` then lays `num` randomly chosen segments end to end under `roadNodeRoot`,
 * each asked to spawn its own obstacles.
 */
using System.Collections.Generic;
using UnityEngine;


public class RootList : MonoBehaviour
{
    public List<Transform> listPos;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


}
public class RoadClip : MonoBehaviour
{
    [Header("终点位置")]
    public Transform endPosTf;
    public int num;
    [Header("基础预设个数")]
    [Header("第一段的Z偏移值")]
    public float offsetZ = 50;
    [Header("外景预设")]
    public GameObject environmentPrefab;
    [Header("Node根节点")]
    public Transform roadNodeRoot;
    [Header("赛道基础预设")]
    public List<GameObject> roadNodes;
    [Header("复活点")]
    public Transform[] revivePos;

    // Use this for initialization
    void Start()
    {
        if (environmentPrefab != null)
        {
            GameObject env = Instantiate(environmentPrefab);
            // The environment is placed at a fixed world height and is not parented to the track.
            env.transform.position = new Vector3(0, -67.6f, 0);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SyncGenerateRoadx()
    {
        Vector3 pos = new Vector3(0, 0, offsetZ);
        for (int i = 0; i < num; i++)
        {
            // The integer `Random.Range` excludes its upper bound, so any prefab index from 0 to
            // Count−1 can be picked. The list must not be empty.
            GameObject roadPrefab = roadNodes[Random.Range(0, roadNodes.Count)];
            GameObject node = Instantiate(roadPrefab);
            node.transform.SetParent(roadNodeRoot);
            // Each prefab needs a `RoadClipNode`. With `offsetZ` 50 and lengths 30 then 40,
            // segments start at z 50 and 80, and the next would start at 120.
            float z = node.GetComponent<RoadClipNode>().nodeLength;
            node.transform.localPosition = pos;
            node.GetComponent<RoadClipNode>().GenerateObstaclePrefab();
            pos.z += z;
        }
    }

}
