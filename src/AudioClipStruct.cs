/*
 * Inspector-editable audio clip entry with blend and volume, each limited from 0 to 1.
 */
using UnityEngine;
[System.Serializable]
public class AudioClipStruct
{

    public AudioClip clip;   // 剪辑
    [Range(0, 1)]
    public float blend;      // 混合
    [Range(0, 1)]
    public float volume = 1; // 音量，默认为1
}
