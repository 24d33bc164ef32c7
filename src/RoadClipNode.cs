/*
 * Fills one track segment with obstacles. The formation at `formationIndex` supplies the points,
 * and each point gets a random prefab from `obstacleList` under `obstacleRoot`.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RoadClipNode : MonoBehaviour
{


    [Header("赛道长度")]
    public float nodeLength;
    [Header("生成障碍物父节点")]
    public Transform obstacleRoot;
    [Header("障碍物列表")]
    public List<GameObject> obstacleList;

    [Header("障碍物编队列表")]
    public List<RootList> listRootPoss;
    [Header("选择编队Id")]
    public int formationIndex;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void GenerateObstaclePrefab()
    {
        // `formationIndex` must be a valid index into `listRootPoss`, and `obstacleList` must not
        // be empty.
        List<Transform> listPos = listRootPoss[formationIndex].listPos;
        for (int i = 0; i < listPos.Count; i++)
        {
            GameObject prefab = obstacleList[UnityEngine.Random.Range(0, obstacleList.Count)];
            GameObject node = Instantiate(prefab);
            node.transform.SetParent(obstacleRoot);
            // World position is set after parenting, so each obstacle lands exactly on its point
            // whatever `obstacleRoot`'s transform is.
            node.transform.position = listPos[i].position;
        }
    }

}
