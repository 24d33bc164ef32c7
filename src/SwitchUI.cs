using System;
using UnityEngine;

/// <summary>
/// 开关: shows on or off, and flips on a click.
/// </summary>
public class SwitchUI : MonoBehaviour
{
    public GameObject onGo;
    public GameObject offGo;
    private bool isOn;

    public void InitData(bool on)
    {
        isOn = on;
        onGo.SetActive(on);
        offGo.SetActive(!on);
    }

    public void OnHandleClick(Action action)
    {
        InitData(!isOn);
        action();
    }
}
