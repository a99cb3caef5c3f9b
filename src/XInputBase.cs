/*
 * Base input handler. XInputManager enables it when its inputMode matches and forwards touches to
 * Begin, Drag and End, which do nothing here.
 */
using UnityEngine;

public class XInputBase : MonoBehaviour {
	[HideInInspector]
	public eInput_Mode inputMode;

	void Start () 
	{
		
	}
	
	void Update () 
	{
		
	}

	public virtual void Begin(int touchID, Vector3 pos)
	{

	}

	public virtual void Drag(int touchID, Vector3 pos)
	{
		
	}

	public virtual void End(int touchID, Vector3 pos)
	{
		
	}
}
