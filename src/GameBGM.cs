/*
 * Plays looping music on a single AudioSource created on first use and kept across scenes with
 * DontDestroyOnLoad. Play does nothing when the saved BGM setting is off and won't restart the
 * track already playing. Stop halts the source and clears the playing flag, so the next Play
 * always restarts.
 */
using UnityEngine;

/// <summary>
/// 背景音乐：一个跨场景的AudioSource循环播放，设置里关掉音乐时不播放
/// </summary>
public static class GameBGM
{
    private static AudioSource _source;
    private static BGM _current;
    private static bool _isPlaying;

    public static void Play(BGM bgm)
    {
        // The setting is read on every call; turning it off doesn't stop music already playing,
        // since only Play checks it.
        if (!DB.LoadES2ToBool(DBKey.BGM))
            return;

        if (_source == null)
        {
            GameObject obj = new GameObject("GameBGM");
            Object.DontDestroyOnLoad(obj);
            _source = obj.AddComponent<AudioSource>();
            _source.loop = true;
            // A freshly created source hasn't played anything, so the same-track check can't skip
            // the first Play.
            _isPlaying = false;
        }

        //同一首音乐正在播放，不重新开始
        if (_isPlaying && _current.Equals(bgm))
            return;

        // Reached for a different track, or when nothing is playing; the same enum value while
        // playing returns early above.
        _current = bgm;
        _isPlaying = true;
        // Loaded by the enum member's name; a missing asset leaves the clip null.
        _source.clip = Resources.Load("Audio/BGM/" + bgm.ToString(), typeof(AudioClip)) as AudioClip;
        _source.Play();
    }

    public static void Stop()
    {
        _isPlaying = false;
        if (_source != null)
        {
            _source.Stop();
        }
    }
}
