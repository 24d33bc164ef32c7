using UnityEngine;

/// <summary>
/// 大跳道具: throws the player up at springUpSpeed.
/// </summary>
public class SpringUpTrigger : MonoBehaviour
{
    public float springUpSpeed;
}
