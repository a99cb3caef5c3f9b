/*
 * Toggles the new and upgrade badges of a card alarm independently, and ignores a badge that is
 * not assigned.
 */
using UnityEngine;

public class XUICard_Alarm : XUIBase
{
	public GameObject object_new;//new icon as default
	public GameObject object_Upgrade;

	public void SetNewEnable(bool isNew)
	{
		if (object_new != null)
		{
			object_new.SetActive(isNew);
		}
	}

	public void SetUpgradeEnable(bool isUpgrade)
	{
		if (object_Upgrade != null)
		{
			object_Upgrade.SetActive(isUpgrade);
		}
	}
}
