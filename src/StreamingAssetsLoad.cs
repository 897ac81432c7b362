using UnityEngine;

/// <summary>
/// StreamingAssets 的 WWW 路径
/// </summary>
public static class StreamingAssetsLoad
{
    public static string GetLocalPath()
    {
        // On Android the streaming assets sit inside the APK under assets/.
        if (Application.platform == RuntimePlatform.Android)
            return "jar:file://" + Application.dataPath + "!/assets/";
        return "file://" + Application.streamingAssetsPath + "/";
    }
}
