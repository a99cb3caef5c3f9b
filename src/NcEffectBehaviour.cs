// Stand-in for the FXMaker effect base class NcEffectBehaviour, in the form this game's effect
// scripts (src/Nc*.cs) use: it holds the skill details an effect is started with (XValue, sent by
// the "UpdateValue" message before "NcStart"), the started flag, the pool reset, and the helpers
// that spawn follow-up effects and pass speed changes on.
using UnityEngine;

public class NcEffectBehaviour : MonoBehaviour
{
	[HideInInspector]
	public XValue m_updateValue;

	/// <summary>True from NcStart until the pool resets the object.</summary>
	protected bool bStart;

	public virtual void Start()
	{
	}

	/// <summary>Receiver of the "UpdateValue" message: the details of the skill that starts the effect.</summary>
	public void UpdateValue(XValue value)
	{
		m_updateValue = value;
	}

	public virtual void NcStart()
	{
		bStart = true;
	}

	/// <summary>
	/// Receiver of the "ResetObject" message the pool sends when it hands the object out again: the
	/// effect waits for its next NcStart, switched back on if it had switched itself off.
	/// </summary>
	protected virtual void ResetObject()
	{
		bStart = false;
		enabled = true;
	}

	protected virtual void OnDestroy()
	{
	}

	public virtual void OnUpdateEffectSpeed(float fSpeedRate, bool bRuntime)
	{
	}

	/// <summary>Passes a speed change made while running to every effect on the target and its children.</summary>
	public static void AdjustSpeedRuntime(GameObject target, float fSpeedRate)
	{
		if (target == null)
			return;

		NcEffectBehaviour[] effects = target.GetComponentsInChildren<NcEffectBehaviour>(true);
		for (int i = 0; i < effects.Length; i++)
			effects[i].OnUpdateEffectSpeed(fSpeedRate, true);
	}

	/// <summary>
	/// Takes a copy of the prefab from the action pool at this effect's place and starts it with the
	/// given skill details, as XActionActive starts an action's effects.
	/// </summary>
	protected GameObject CreateMPObject(GameObject prefab, XValue value)
	{
		if (prefab == null || XActionManager.ActionData == null)
			return null;

		GameObject obj = XActionManager.ActionData.GetMPObject(prefab, true);
		obj.transform.position = transform.position;
		obj.transform.rotation = transform.rotation;
		obj.SendMessage("UpdateValue", value, SendMessageOptions.DontRequireReceiver);
		obj.SendMessage("NcStart", SendMessageOptions.DontRequireReceiver);
		return obj;
	}
}
