/// <summary>
/// 音效
/// </summary>
public class SoundMgr : UnitySingleton<SoundMgr>
{
    public void play_one_shot(string path, bool isLoop)
    {
    }
}
