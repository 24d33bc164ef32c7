/// <summary>
/// 音效类型, the index of its clip in SoundSys
/// </summary>
public enum SoundType
{
    Button,
    OpenBox
}
