using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class XWeb : MonoBehaviour
{
	private WebViewObject webViewObject;

	/// <summary> 웹창 띄우기 </summary>
	public void OpenURL(string _url, int _x, int _y, int _width, int _height)
    {
		if (webViewObject == null)
		{
			webViewObject = gameObject.AddComponent<WebViewObject>();
		}

		// Every message from the page is loaded as a scene name. The callback is registered again
		// on each call.
		webViewObject.Init(msg =>
		{
			string scene = msg;
			SceneManager.LoadScene(scene);
		});

		webViewObject.SetMargins(_x, _y, _width, _height);
		webViewObject.SetVisibility(true);

		// The timestamp query makes each open request a different URL.
		StartCoroutine("LoadURL", _url + "?" + System.DateTime.Now.ToString("yyyy/MM/dd/hh/mm/ss"));
	}
	/// <summary>
	/// Only spaces are percent-encoded; other characters pass through unchanged.
	/// </summary>
	IEnumerator LoadURL(string _url)
	{
		//웹뷰에는 한글이 깨져서 로드되는 문제가 종종 있습니다. web server를 설정하거나 urlEncode를 하는 방식으로 우회하시기를 권합니다.
		webViewObject.LoadURL(_url.Replace(" ", "%20"));
		yield break;
	}

	/// <summary> 웹창 닫기 </summary>
	public void CloseURL()
    {
		if (webViewObject == null)
			return;

		webViewObject.SetVisibility(false);
		// The field is cleared so that the next OpenURL adds a fresh component.
		Destroy(webViewObject);
		webViewObject = null;

		StopAllCoroutines();
    }
}
