/*
 * Destroys its own game object at Start whenever a main-game instance exists.
 */
using UnityEngine;

public class XDestroyInMainGame : MonoBehaviour {

	void Start ()
	{
		if(XMain.Instance != null)
		{
			Destroy(this.gameObject);
		}
	}
}
