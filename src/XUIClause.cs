/*
 * Shows the service terms in a native web view, in two steps, inside the rectangle marked by two
 * scene objects. Initialize converts the marker positions to base-resolution screen coordinates,
 * replaces any existing XWeb and opens the first or second URL according to clauseStep. It falls
 * back to localized URLs when the update manager has none. Agree moves from step 0 to step 1; in
 * step 1 it toggles the check mark and the accept button. Close saves the "clause" preference,
 * tracks an event and hides the panel, which closes the web view.
 */
using UnityEngine;

public class XUIClause: XUIBase
{
	public GameObject[] screenPos;

	public GameObject objIcon;
	public UIButton btnAccept;

	/// <summary>
	/// 0 shows the first document and 1 the second. Only OnClickAgree changes this value.
	/// </summary>
	int clauseStep = 0;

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

	public void Initialize()
	{
		// 약관 동의 버튼 비활성화
		objIcon.SetActive(false);
		btnAccept.isEnabled = false;

		Vector3 v0 = XUIManager.Instance.uiCamera.WorldToScreenPoint(screenPos[0].transform.position);
		Vector3 v1 = XUIManager.Instance.uiCamera.WorldToScreenPoint(screenPos[1].transform.position);

		// Scales pixel positions by base screen height over maximum fullscreen height, so the web
		// view uses base-resolution coordinates.
		float multiply = XDevice.BaseScreenHeight / XDevice.maximumFullscreenResolutionHeight;
		v0 *= multiply;
		v1 *= multiply;

		int x = (int)v0.x;
		// Flips Y, because the web view measures from the top of the screen.
		int y = (int)(XDevice.BaseScreenHeight - v0.y); // 상단 Y값이 0
		int w = (int)v0.x;
		int h = (int)(v1.y); // 유니티 폭 때문에 생기는 높이값 보정

		// Removes any earlier view, so only one web view is open at a time.
		XWeb web = gameObject.GetComponent<XWeb>();
		if (web != null)
		{
			web.CloseURL();
			Destroy(web);
		}

		web = gameObject.AddComponent<XWeb>();
		if (web != null)
		{
			string url = string.Empty;

			if (clauseStep == 0)
			{
				url = XUpdateManager.Instance.clause1;
				if (string.IsNullOrEmpty(url))
				{
					url = GameDesignDataExtend.GetLocalize("TERMS_OF_SERVICE_WEB");
				}
			}
			else
			{
				url = XUpdateManager.Instance.clause2;
				if (string.IsNullOrEmpty(url))
				{
					url = GameDesignDataExtend.GetLocalize("PRIVACY_POLICY_WEB");
				}
			}

			web.OpenURL(url, x, y, w, h);
		}
	}

	public void OnClickClose()
	{
		if (Input.touchCount > 1)
		{
			return;
		}

		// Saves the agreement flag before the panel hides.
		PlayerPrefs.SetInt("clause", 1);

		com.adjust.sdk.AdjustEvent adEvent = new com.adjust.sdk.AdjustEvent("YOUR_ADJUST_EVENT_TOKEN");
		com.adjust.sdk.Adjust.trackEvent(adEvent);

		SetVisible(false);
	}

	public void OnClickAgree()
	{
		if (Input.touchCount > 1)
		{
			return;
		}

		if (clauseStep == 0)
		{
			// 첫번째 단계 누르면, 이용약관 2번째 단계로 넘어감
			clauseStep = 1;
			Initialize();
		}
		else
		{
			// 두번째 단계에서는 법적 필요 체크 유무를 처리
			if (objIcon.activeSelf)
			{
				objIcon.SetActive(false);
				btnAccept.isEnabled = false;
			}
			else
			{
				objIcon.SetActive(true);
				btnAccept.isEnabled = true;
			}
		}
	}

	/// <summary>
	/// Draws the web view rectangle between the two markers in the editor.
	/// </summary>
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
