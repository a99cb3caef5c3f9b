using UnityEngine;
using System.Collections;

public class XUIBase : MonoBehaviour
{
	[System.NonSerialized]
	public string uiKey;

    UIPanel[] panels = null;

	XUIHomeTitle uiHomeTitle;

	public string titleName = string.Empty;

	/// <summary>
	/// UI를 노출할지 결정한다. 추가/추상화할 것이 아니라 이 함수를 UI에서 오버라이드하여 사용.
	/// </summary>
	/// <param name="visible">If set to <c>true</c> visible.</param>
	public virtual void SetVisible(bool visible)
	{
		if (gameObject == null)
			return;

		// The home title child is created only once, on the first SetVisible call for a window
		// with a titleName.
		if(useHomeTitle==true && uiHomeTitle == null)
		{
			var homeTitleObj = NGUITools.AddChild(this.gameObject, XUIManager.Instance.uiHomeTitle.gameObject);
			if(homeTitleObj != null)
			{
				uiHomeTitle = homeTitleObj.GetComponent<XUIHomeTitle>();
				if(uiHomeTitle != null)
					uiHomeTitle.VisibleTitle(visible, this);
			}

		}

		// FSM에서 Back이 동작할 때 이전 UI를 찾을 수 없어 XUIOption이 고장나는 문제가 있음. 임시로 FSM에서 Back을 무시하는 방식으로 예외처리...
		if (useHomeTitle == true)
		{
			XUIOption.beforeUi = this;
		}

		if (gameObject.activeSelf != visible)
			gameObject.SetActive(visible);

        if (visible)
        {
            UpdateParam();

            // Synchronize the sount setting for Billboard.
            AudioSource[] audios = gameObject.GetComponentsInChildren<AudioSource>(true);
            for (int i = 0; i < audios.Length; ++i)
            {
                // Child audio sources are resynced to the effects volume each time the window is
                // shown.
                audios[i].volume = XSoundManager.Instance.VolumeFXSound;
            }
        }
	}

	protected virtual void LateUpdate()
	{
		if (updateParam == true)
		{
			UpdateParam();
		}
	}

	/// <summary>
	/// 창에 데이터를 표시하는 함수는 이 함수로 작성해야 가비지 생성과 오버헤드를 방지한다.
	/// </summary>
	public virtual void UpdateParam()
	{
		updateParam = false;
	}

	public bool updateParam
	{
		get;
		set;
	}

	//--------------------------------------------------------------------------------
	// for fade
	//--------------------------------------------------------------------------------

	public void IgnoreFadeIn()
	{
        // Panels are gathered only by the fade coroutines, so this does nothing until a fade has
        // run.
        if (panels == null || panels.Length <= 0)
        {
            return;
        }

		SetAlpha(1f);
	}

	public IEnumerator FadeIn(float duration)
	{
		if (duration == 0f)
		{
			// duration is zero means just visual it in frame.
            yield break;
		}

		// The window is made visible before the fade starts, so the zero-alpha frame is what
		// appears first.
		SetVisible(true);

		FindPanels();

		float currentAlpha = 0f;
		float alphaSpeed = 1f / duration;
		SetAlpha(0f);
		// need to update panel. 1 frame delayed.
		yield return null;

		// The step is duration-scaled. For example, with a duration of 0.5 at 60 fps, alpha rises
		// about 0.033 per frame and the fade finishes in about 30 frames.
		while (currentAlpha < 1f)
		{
			currentAlpha += Time.deltaTime * alphaSpeed;
			if (currentAlpha > 1f)
				currentAlpha = 1f;
			SetAlpha(currentAlpha);
			yield return null;
		}
	}

	public IEnumerator FadeOut(float duration)
	{
		if (duration == 0f)
		{
			// duration is zero means just visual it to frame.
			yield break;
		}

		FindPanels();

		float currentAlpha = 1f;
		float alphaSpeed = 1f / duration;
		SetAlpha(1f);
		// need to update panel. 1 frame delayed.
		yield return null;

		while (currentAlpha != 0f)
		{
            currentAlpha -= Time.deltaTime * alphaSpeed;
            if (currentAlpha < 0f)
                currentAlpha = 0f;
            SetAlpha(currentAlpha);
            yield return null;
		}

        // 페이드 아웃 이후에 Home Lobby를 표시.
        SetVisible(false);
        // Every completed fade-out shows the home lobby preset, regardless of which window faded
        // out.
        XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.Lobby, true);
	}

    public bool Visible
    {
        get
        {
            return gameObject.activeSelf;
        }        
    }

	private void SetAlpha(float alpha)
	{
        System.Array.ForEach(panels, (panel) => panel.alpha = alpha);
	}

	private void FindPanels()
	{
		// Panels are cached on the first lookup, so panels added later are not faded.
		if (panels == null)
            panels = GetComponentsInChildren<UIPanel>();
	}

	public bool useHomeTitle
	{
		get
		{
			return string.IsNullOrEmpty(titleName) == false;
		}
	}



	public virtual void OnClickHomeTitle()
	{
		
	}
	
}
