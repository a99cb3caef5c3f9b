/*
 * Opens the localized fan-page URL in a native web view, placed between two marker objects with
 * the same coordinate conversion as the terms panel. It then replays the panel's tweens. Escape or
 * the close button hides the panel, and hiding closes and removes the web view.
 */
using UnityEngine;

public class XUIFanpage : XUIBase
{
	public GameObject[] screenPos;

	public override void SetVisible(bool visible)
	{
		base.SetVisible(visible);

		if (visible)
		{
			Initialize();
		}
		else
		{
			XWeb web = gameObject.GetComponent<XWeb>();
			if (web != null)
			{
				web.CloseURL();
				Destroy(web);
			}
		}
	}

	void Update()
	{
		if(XUIManager.IsBlockButton == false && Input.GetKeyUp(KeyCode.Escape))
		{
			OnClickClose();
		}
	}

	public void Initialize()
	{
		Vector3 v0 = XUIManager.Instance.uiCamera.WorldToScreenPoint(screenPos[0].transform.position);
		Vector3 v1 = XUIManager.Instance.uiCamera.WorldToScreenPoint(screenPos[1].transform.position);

		// Converts marker pixels to base-resolution coordinates, with Y flipped so it counts from
		// the top.
		float mutiply = XDevice.BaseScreenHeight / XDevice.maximumFullscreenResolutionHeight;
		v0 *= mutiply;
		v1 *= mutiply;

		int x = (int)v0.x;
		int y = (int)(XDevice.BaseScreenHeight - v0.y); // 상단 Y값이 0
		int w = (int)v0.x;
		int h = (int)(v1.y); // 유니티 폭 때문에 생기는 높이값 보정

		XWeb web = gameObject.AddComponent<XWeb>();
		if (web == null)
		{
			return;
		}

		web.OpenURL(GameDesignDataExtend.GetLocalize("FANPAGE_WEB"), x, y, w, h);

		// Restarts every tween under the panel from its start each time the panel is shown.
		UITweener[] tween = gameObject.GetComponentsInChildren<UITweener>();
		for (int i = 0; i < tween.Length; ++i)
		{
			tween[i].ResetToBeginning();
			tween[i].PlayForward();
		}
	}

	public void OnClickClose()
	{
		// Multi-touch presses are ignored.
		if (Input.touchCount > 1)
		{
			return;
		}

		SetVisible(false);
	}

	void OnDrawGizmos()
	{
		if (screenPos == null || screenPos.Length < 2)
		{
			return;
		}

		Gizmos.color = Color.cyan;
		Vector3 center = (screenPos[0].transform.position + screenPos[1].transform.position) * 0.5f;
		Vector3 size = new Vector3(screenPos[0].transform.position.x - screenPos[1].transform.position.x, screenPos[0].transform.position.y - screenPos[1].transform.position.y, screenPos[0].transform.position.z - screenPos[1].transform.position.z);
		Gizmos.DrawWireCube(center, size);
	}
}
