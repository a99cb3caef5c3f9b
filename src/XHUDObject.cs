using UnityEngine;

/// <summary>
/// One HUD effect kept by XUIManager: the resource code it was asked for and, once the load has
/// finished, the object made from it.
/// </summary>
public class XHUDObject
{
	public int id;
	public GameObject loadedHUD;

	public XHUDObject(int _id)
	{
		id = _id;
	}
}
