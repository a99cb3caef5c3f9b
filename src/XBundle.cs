using System.Collections;
using UnityEngine;

/// <summary>
/// Asset bundles of the bundle file modes: each bundle is downloaded once into XLoadList (from the
/// cache when its checksum matches) and its assets are handed out through XLoadList.Get.
/// </summary>
public class XBundle
{
	/// <summary>
	/// Only the first caller of a file downloads it; the others find it registered and return.
	/// </summary>
	public static IEnumerator Download(load_t _data)
	{
		listData_t data = XLoadList.InsertBundle(_data.path, _data.file, _data.key);
		if (data == null)
		{
			yield break;
		}

		data.www = WWW.LoadFromCacheOrDownload(XUpdateManager.GetDataPath() + _data.file.ToLower(), XUpdateManager.Instance.Hash(_data.file.ToLower()));
		while (!data.www.isDone)
		{
			data.progress = data.www.progress;
			yield return null;
		}

		if (data.www.assetBundle == null || string.IsNullOrEmpty(data.www.error) == false)
		{
			data.www.Dispose();
			data.www = null;
			XLoadList.dicData.Remove(_data.file.ToLower());
			XUIManager.ShowErrorPopup(eErrorPopupType.BUNDLE_DOWNLOAD_FAIL);
			yield break;
		}

		data.progress = 1.0f;
		XLoadList.Insert(_data.path, _data.file, _data.key);
	}

	/// <summary>
	/// Waits for the bundle, then hands the asset to the request's callback by name or delegate.
	/// A request without a callback takes the asset from bundleGet itself.
	/// </summary>
	public static IEnumerator LoadBundle(load_t _data)
	{
		if (XLoadList.IsLoadComplete(_data.file) == false)
		{
			yield return XUpdateManager.Instance.StartCoroutine(Download(_data));
			while (XLoadList.IsLoading(_data.file))
			{
				yield return null;
			}
		}

		if (XLoadList.IsLoadComplete(_data.file) == false || _data.IsNullCallback())
		{
			yield break;
		}

		realData_t data = bundleGet(_data);
		if (string.IsNullOrEmpty(_data.callbackFunc) == false)
		{
			_data.gameObject.SendMessage(_data.callbackFunc, data);
		}
		else
		{
			_data.callbackAction(data);
		}
	}

	public static realData_t bundleGet(load_t _data)
	{
		return XLoadList.Get(_data);
	}
}
