using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Game : UnitySingleton<Game>
{
	/// <summary>
	/// 进入登录场景，开始加载配置和存档
	/// </summary>
	private void Start()
	{
		StartCoroutine(enter_login_scene());
		ConfigMgr.Instance.StartCoroutine(ConfigMgr.Instance.Init());
		// 场景里的主角和摄像机
		Instantiate(Resources.Load<GameObject>("Map/Scene")).name = "Scene";
		// 登录场景里的隐私协议页和版本更新页
		Instantiate(Resources.Load<GameObject>("UI/PrivacyPolicyUI")).name = "PrivacyPolicyUI";
		GameObject version = Instantiate(Resources.Load<GameObject>("UI/VersionUI"));
		version.name = "VersionUI";
		version.GetComponent<VersionUI_UICtrl>().Android_url = "market://details?id=YOUR_APP_PACKAGE";
	}

	/// <summary>
	/// Loads an asset bundle asynchronously from the path get_file returns and unloads it again, so
	/// the same bundle can be loaded on the next call; the coroutine hands nothing back.
	/// </summary>
	private IEnumerator get_asset(string name)
	{
		AssetBundleCreateRequest asset_loading = AssetBundle.LoadFromFileAsync(AssetBundleDir.instance.get_file(name));
		yield return asset_loading;
		AssetBundle ab = asset_loading.assetBundle;
		if (ab != null)
			ab.Unload(false);
	}

	/// <summary>
	/// Loads the "Login" scene asynchronously and yields until the load completes.
	/// </summary>
	private IEnumerator enter_login_scene()
	{
		yield return SceneManager.LoadSceneAsync("Login");
	}
}
