/*
 * Replaces its children with a fresh prefab copy on every enable. When `isSpringUp` is set, it
 * passes `speed` to the copy's `SpringUpTrigger`, which must exist on the prefab.
 */
using UnityEngine;

public class Spawner : MonoBehaviour
{
    [Header("Prefab")]
    public GameObject prefab;
    [Header("是否大跳道具")]
    public bool isSpringUp;
    [Header("大跳道具的速度")]
    public float speed = 30;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnEnable()
    {
        SpawnerPrefab();
    }

    private void SpawnerPrefab()
    {
        foreach (Transform item in transform)
        {
            // Unity's `Destroy` takes effect at frame end, so old children still exist briefly
            // beside the new copy.
            GameObject.Destroy(item.gameObject);
        }
        GameObject obj = Instantiate(prefab);
        obj.transform.SetParent(transform);
        obj.transform.localPosition = Vector3.zero;
        if (isSpringUp)
            obj.GetComponent<SpringUpTrigger>().springUpSpeed = speed;
    }
}
