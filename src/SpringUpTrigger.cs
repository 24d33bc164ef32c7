using UnityEngine;

/// <summary>
/// 大跳道具: holds springUpSpeed, the speed the spawner gives it to throw the player up.
/// </summary>
public class SpringUpTrigger : MonoBehaviour
{
    public float springUpSpeed;
}
