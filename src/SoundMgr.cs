/*
 * Plays sounds through one AudioSource added to the singleton's object. No playback happens while
 * IsOpenAudio is false.
 */
using UnityEngine;

/// <summary>
/// 音效
/// </summary>
public class SoundMgr : UnitySingleton<SoundMgr>
{
    /// <summary>
    /// 是否开启音效
    /// </summary>
    public bool IsOpenAudio = true;

    private AudioSource audioSource;

    public override void Awake()
    {
        base.Awake();
        audioSource = gameObject.AddComponent<AudioSource>();
    }

    /// <summary>
    /// 播放 Resources 下的音效（路径带扩展名）；isLoop 时作为循环音乐播放
    /// </summary>
    public void play_one_shot(string path, bool isLoop)
    {
        if (!IsOpenAudio)
            return;
        // Resources.Load takes paths without an extension, so everything from the last dot is cut:
        // Sound/click.mp3 becomes Sound/click. A path with no dot makes Substring throw.
        AudioClip clip = Resources.Load<AudioClip>(path.Substring(0, path.LastIndexOf('.')));
        if (isLoop)
        {
            // A looping clip replaces the current one, while one-shots play on top of it.
            audioSource.clip = clip;
            audioSource.loop = true;
            audioSource.Play();
        }
        else audioSource.PlayOneShot(clip);
    }
}
