/*
 * Keeps the last awakened player as Instance. CreateUpGradeEffect shows a one-second copy of the
 * upgrade template under the player, and DestroyCrossLine removes the aiming line if it is still
 * set.
 */
using UnityEngine;

/// <summary>
/// 玩家: its upgrade effect and its aiming line.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public static PlayerController Instance;
    public GameObject upGradeEffect;
    public GameObject crossLine;

    void Awake()
    {
        Instance = this;
    }

    public void CreateUpGradeEffect()
    {
        GameObject effect = Instantiate(upGradeEffect, transform);
        effect.SetActive(true);
        Destroy(effect, 1);
    }

    public void DestroyCrossLine()
    {
        if (crossLine != null)
        {
            Destroy(crossLine);
        }
    }
}
