/*
 * One stat row showing a localized name with either a single value or a before/after upgrade pair.
 */
using UnityEngine;

public class XUICardDetail_Status_Item : XUIBase {

    public UILabel label_name;
    public UILabel label_value;
    public GameObject object_upgrade;
    public UILabel label_value_before;
    public UILabel label_value_after;

    public void SetStatus(string nameKey, string value)
    {
        label_name.text = nameKey.GetLocalize();
		label_value.text = value.GetLocalize();
		if(object_upgrade != null)
		{
			object_upgrade.SetActive(false);
		}
    }

    public void SetStatus_Upgrade(string nameKey, string beforeValue, string afterValue)
    {
        // An unchanged value falls back to the single-value layout, which also hides the upgrade
        // object.
        if(string.Equals(beforeValue, afterValue))
        {
            SetStatus(nameKey, beforeValue);
            return;
        }
        label_name.text = nameKey.GetLocalize();
        if(label_value != null)
        {
            // The single value is cleared so that only the before/after pair is visible.
            label_value.text = null;
        }
        
        if(object_upgrade != null)
        {
            object_upgrade.SetActive(true);
        }
        label_value_before.text = beforeValue.GetLocalize();
        label_value_after.text = afterValue.GetLocalize();
    }
}
