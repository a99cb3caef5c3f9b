/*
 * Level-up popup. When it is shown, it fills before and after labels for the account level and the
 * deck cost from the level table. A close request first skips any running effect animations, and
 * only a later request hides the popup.
 */
using UnityEngine;

public class XUIAccountLevelUp : XUIBase {

	public UILabel label_level_before;
	public UILabel label_level_now;

	public UILabel label_deck_cost_before;
	public UILabel label_deck_cost_now;


	public Animator[] disableAnimator;

	public override void SetVisible(bool visible)
	{
		base.SetVisible(visible);
		if (visible)
		{
			InitUI();
		}
	}

	void Update ()
	{
		if (!XUIManager.IsBlockButton && Input.GetKeyUp (KeyCode.Escape)) {
			OnClickClose();
		}
	}

	private void InitUI()
	{
		short nowLevel = XEntityManager.Instance.Level;
		label_level_before.text = (nowLevel - 1).ToString();
		label_level_now.text = nowLevel.ToString();

		GameDesignData.LEVEL_Table.Row level_row = XTableManager.TableLevel.Get(nowLevel);
		// 12 is used when the table has no row for the current level. The previous-level lookup
		// reuses this variable, so if that row is missing the "before" label repeats the current
		// value. For example, level 5 with a row for 5 but none for 4 shows the same count twice.
		short nowDeckCost = 12;
		if(level_row != null)
		{
			nowDeckCost = level_row.MAX_GRADE_COUNT;
		}
		label_deck_cost_now.text = (nowDeckCost).ToString();

		level_row = XTableManager.TableLevel.Get((short)(nowLevel - 1));
		if(level_row != null)
		{
			nowDeckCost = level_row.MAX_GRADE_COUNT;
		}
		label_deck_cost_before.text = (nowDeckCost).ToString();
	}

	public void OnClickClose()
	{
		// A close press while any animator is below 90% only jumps the effects forward; a later
		// press hides the popup.
		if (IsAnimating)
		{
			ForceEffectEnd();
		}
		else
		{
			SetVisible(false);
		}
	}

	private void ForceEffectEnd()
	{
		if(disableAnimator != null)
		{
			for(int i = 0; i < disableAnimator.Length; ++i)
			{
				if(disableAnimator[i] == null) continue;
				int hashCode = disableAnimator[i].GetCurrentAnimatorStateInfo(0).fullPathHash;
				// Restarting the current state at 0.9 matches the IsAnimating threshold, so the
				// next check no longer counts it as running.
				disableAnimator[i].Play(hashCode, 0, 0.9f);
			}
		}
	}

	public bool IsAnimating
	{
		get
		{
			if(disableAnimator == null)
			{
				return false;
			}
			for(int i = 0; i < disableAnimator.Length; ++i)
			{
				if(disableAnimator[i] == null) continue;
				if(disableAnimator[i].GetCurrentAnimatorStateInfo(0).normalizedTime < 0.9f)
				{
					return true;
				}
			}
			return false;
		}
	}
}
