/*
 * First-person hand rig built on X1st. It handles the ShotAction animation event, which triggers
 * the entity's action by index, and toggles visibility of its child skinned meshes.
 */
using UnityEngine;

//1인칭 캐릭터
public class XHand : X1st
{
    SkinnedMeshRenderer[] skinn;
    [HideInInspector]
    public bool isVisible;
    #region function...
    // Use this for initialization
    public override void Start()
    {
        base.Start();
        isVisible = true;
    }
    // Update is called once per frame
    public override void Update()
    {
        base.Update();
    }

	#region Animation Event
	void ShotAction()
	{
		XActionManager.UseAction(parentEntity.index);
	}
	#endregion
    #endregion
    public void SkinnMeshVisible(bool enable)
    {
        if (camView != eCamera_View.eCAMERA_1st)
            return;

        // Renderers are collected on the first call only, so children added later aren't toggled.
        if (skinn == null) skinn = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
        for (int i = 0; i < skinn.Length; ++i)
        {
            skinn[i].enabled = enable;
            // Renderers keep updating while off screen whatever the enable flag.
            skinn[i].updateWhenOffscreen = true;
        }
        isVisible = enable;

    }
}
