/*
 * Plays each sound once on one shared AudioSource created on first use and kept across scenes; the
 * saved SE setting is checked on every call, and because there is a single source, a new sound
 * cuts off one still playing.
 */
using UnityEngine;

/// <summary>
/// 音效：一个跨场景的AudioSource播放一次，设置里关掉音效时不播放
/// </summary>
public static class GameSE
{
    private static AudioSource _source;

    public static void Play(SE se)
    {
        if (!DB.LoadES2ToBool(DBKey.SE))
            return;

        if (_source == null)
        {
            GameObject obj = new GameObject("GameSE");
            Object.DontDestroyOnLoad(obj);
            _source = obj.AddComponent<AudioSource>();
        }

        // Loaded by the enum member's name on every play; a missing asset leaves the clip null.
        _source.clip = Resources.Load("Audio/SE/" + se.ToString(), typeof(AudioClip)) as AudioClip;
        _source.Play();
    }
}
