/*
 * Sets the label to a parent screen's titleName and points the close button, also fired by Escape
 * when buttons aren't blocked, at that parent's OnClickHomeTitle.
 */
using UnityEngine;

public class XUIHomeTitle : XUIBase
{
	public UIButton btnClose = null;

	public UILabel txtTitle = null;

	private void Update()
	{
		if (!XUIManager.IsBlockButton && Input.GetKeyUp(KeyCode.Escape))
		{
			EventDelegate.Execute(btnClose.onClick);
		}
	}

	public void VisibleTitle(bool visible, XUIBase parentUI = null)
	{
		SetVisible(visible);
		if (visible && parentUI != null)
		{
			txtTitle.text = parentUI.titleName;
			// Clearing first leaves only the newest parent's handler, so reopening the title for
			// another screen never fires the old one.
			btnClose.onClick.Clear();
			btnClose.onClick.Add(new EventDelegate(delegate()
			{
				parentUI.OnClickHomeTitle();
			}));
		}
	}
}
