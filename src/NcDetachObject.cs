using TypeDefine;
using UnityEngine;

/// <summary>
/// Forwards runtime effect speed changes to a linked object. Create attaches it to a parent in
/// code.
/// </summary>
public class NcDetachObject : NcEffectBehaviour
{
	// Link 된 GameObject.
	public GameObject m_LinkGameObject = null;

	// Start is called just before any of the
	// Update methods is called the first time.
	public void Start() { base.Start(); }

	// 부모 GameObject 에 컴포넌트를 추가하고 링크를 설정한다.
	public static void Create(GameObject parentObj, GameObject linkObject, XValue value)
	{
		// The link and value are set after AddComponent returns.
		NcDetachObject component = parentObj.AddComponent<NcDetachObject>();
		component.m_LinkGameObject = linkObject;
		component.m_updateValue = value;
	}

	public override void OnUpdateEffectSpeed(float fSpeedRate, bool bRuntime)
	{
		// Only speed changes made at runtime reach the linked object.
		if (bRuntime)
		{
			AdjustSpeedRuntime(m_LinkGameObject, fSpeedRate);
		}
	}
}
