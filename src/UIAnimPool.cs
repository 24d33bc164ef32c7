/*
 * Spawns a copy of an effect prefab under this object at a local position, with the power number
 * at the parent's origin. It activates the copy and destroys it one second later; Instance is
 * whichever pool awoke last.
 */
using UnityEngine;

/// <summary>
/// UI特效: the power number and the result's gold.
/// </summary>
public class UIAnimPool : MonoBehaviour
{
    public static UIAnimPool Instance;
    public GameObject powNumEffect;
    public GameObject goldEffect;

    void Awake()
    {
        Instance = this;
    }

    public void CreatePowNumEffect()
    {
        CreateEffect(powNumEffect, Vector3.zero);
    }

    public void ResultCreateGoldEffect(Vector3 pos)
    {
        CreateEffect(goldEffect, pos);
    }

    private void CreateEffect(GameObject prefab, Vector3 pos)
    {
        GameObject effect = Instantiate(prefab, transform);
        effect.transform.localPosition = pos;
        effect.SetActive(true);
        Destroy(effect, 1);
    }
}
