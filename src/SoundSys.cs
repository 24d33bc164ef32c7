/*
 * Plays a looping background track and short effects on two AudioSources that other code reaches
 * through the static Instance, set in Awake. Effects are looked up by casting SoundType to an
 * index into clipArray, so the array order must follow the enum. Mute flags come from
 * SoundManager's switches and change only when refresh runs, which Start does before the music
 * begins.
 */
using UnityEngine;

/// <summary>
/// 声音系统: plays the music and the effects (one clip a SoundType), following SoundManager's
/// switches.
/// </summary>
public class SoundSys : MonoBehaviour
{
    public static SoundSys Instance;
    public AudioSource bgMusicSource;
    public AudioSource soundEffectSource;
    public AudioClipStruct bgMusic;
    public AudioClipStruct[] clipArray;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        bgMusicSource.clip = bgMusic.clip;
        bgMusicSource.loop = true;
        BGMusicVolumeControl(bgMusic.volume);
        refresh();
        bgMusicSource.Play();
    }

    public void PlaySoundByType(SoundType type, float volume = 1, float pitch = 1, float delay = 0)
    {
        if (!SoundManager.Instance.GetSoundEffectStatus)
            return;
        AudioClipStruct clip = clipArray[(int)type];
        soundEffectSource.clip = clip.clip;
        // The clip's own volume scales the caller's: a clip at 0.8 played with volume 0.5 sounds
        // at 0.4.
        soundEffectSource.volume = clip.volume * volume;
        soundEffectSource.pitch = pitch;
        // All effects share one source, so a new effect replaces one that is still playing.
        soundEffectSource.PlayDelayed(delay);
    }

    public void BGMusicVolumeControl(float volume)
    {
        bgMusicSource.volume = volume;
    }

    /// <summary>
    /// Mutes what SoundManager has switched off.
    /// </summary>
    public void refresh()
    {
        bgMusicSource.mute = !SoundManager.Instance.GetBgMusicStatus;
        soundEffectSource.mute = !SoundManager.Instance.GetSoundEffectStatus;
    }
}
