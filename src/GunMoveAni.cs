using UnityEngine;

/// <summary>
/// Spins the chosen gun of the preview stand.
/// </summary>
public class GunMoveAni : MonoBehaviour
{
    public float rotateSpeed = 90;
    private bool isRotate;

    public void ChoseRotateMode(bool _isRotate)
    {
        isRotate = _isRotate;
        if (!isRotate)
        {
            transform.localEulerAngles = Vector3.zero;
        }
    }

    void Update()
    {
        if (isRotate)
        {
            transform.Rotate(Vector3.up * rotateSpeed * Time.deltaTime, Space.Self);
        }
    }
}
