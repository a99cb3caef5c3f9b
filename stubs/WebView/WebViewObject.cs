// Stand-in for the in-app web view plugin (WebViewObject): plain. There is no browser here, so no
// page loads and the page never calls back; it keeps the address, the margins and the visibility.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
	Action<string> callback;

	public string Url { get; private set; }
	public bool Visibility { get; private set; }
	public int MarginLeft { get; private set; }
	public int MarginTop { get; private set; }
	public int MarginRight { get; private set; }
	public int MarginBottom { get; private set; }

	public void Init(Action<string> cb)
	{
		callback = cb;
	}

	public void SetMargins(int left, int top, int right, int bottom)
	{
		MarginLeft = left;
		MarginTop = top;
		MarginRight = right;
		MarginBottom = bottom;
	}

	public void SetVisibility(bool v)
	{
		Visibility = v;
	}

	public void LoadURL(string url)
	{
		Url = url;
	}
}
