// Stand-in for the ScreenShot camera effect (UnityStandardAssets.ImageEffects.ScreenShot) that a
// buff's screen overlay switches on: plain, nothing is drawn. It stays on for disableTime seconds,
// counted down in tempTime, then switches itself off.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class ScreenShot : MonoBehaviour
	{
		public float disableTime;
		public float tempTime;
		public GameObject uiObject;

		void Update()
		{
			tempTime -= Time.deltaTime;
			if (tempTime <= 0f)
				enabled = false;
		}
	}
}
