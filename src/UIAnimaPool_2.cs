using UnityEngine;

/// <summary>
/// UI特效: the gold flying to the gold count.
/// </summary>
public class UIAnimaPool_2 : MonoBehaviour
{
    public static UIAnimaPool_2 Instance;
    public GameObject goldEffect;

    void Awake()
    {
        Instance = this;
    }

    public void CreateGoldEffect()
    {
        GameObject effect = Instantiate(goldEffect, transform);
        effect.SetActive(true);
        Destroy(effect, 1);
    }
}
