/*
 * Spawns one prop each time the object is enabled. The prefab is looked up by `type` in
 * `SceneGen`'s `dicProp` table, then parented here at local origin.
 */
using UnityEngine;

public class PropsSpawner : MonoBehaviour
{
    public PropType type;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Runs on every enable, and `OnDisable` removes nothing, so re-enabling adds another child
    /// copy.
    /// </summary>
    private void OnEnable()
    {
        SpawnerPrefab();
    }

    private void OnDisable()
    {

    }

    private void SpawnerPrefab()
    {

        GameObject prefabs = SceneGen.Instance.dicProp[type];
        GameObject obj = Instantiate(prefabs);
        obj.transform.SetParent(transform);
        obj.transform.localPosition = Vector3.zero;
    }
}
