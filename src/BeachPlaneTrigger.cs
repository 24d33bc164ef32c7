/*
 * Receives Unity collision callbacks, but the handler does nothing with them.
 */
using UnityEngine;
using DG.Tweening;

public class BeachPlaneTrigger : MonoBehaviour
{
    private bool isCollision;
    private void OnCollisionEnter(Collision col)
    {
    }
}
