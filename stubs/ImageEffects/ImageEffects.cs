// Stand-ins for the camera image effects that NcPostEffect switches on and off: the Unity Standard
// Assets MotionBlur and VignetteAndChromaticAberration, the Kino AnalogGlitch. Plain: nothing is
// drawn here; they keep what is set.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class MotionBlur : MonoBehaviour
	{
		public float blurAmount = 0.8f;
	}

	public class VignetteAndChromaticAberration : MonoBehaviour
	{
		public float intensity = 0.036f;
	}
}

public class AnalogGlitch : MonoBehaviour
{
	public float scanLineJitter;
	public float verticalJump;
	public float horizontalShake;
	public float colorDrift;
}
