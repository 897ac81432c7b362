/*
 * Builds paths inside the StreamingAssets folder through one shared instance, joining the folder
 * and the name with a slash.
 */
using UnityEngine;

/// <summary>
/// 资源包所在目录
/// </summary>
public class AssetBundleDir
{
    public static readonly AssetBundleDir instance = new AssetBundleDir();

    public string get_file(string name)
    {
        return Application.streamingAssetsPath + "/" + name;
    }
}
