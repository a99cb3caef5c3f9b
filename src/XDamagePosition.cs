/*
 * Stores an inspector-set Transform and a Vector3 range; the component has no behavior of its own.
 */
using UnityEngine;

[AddComponentMenu("XXX/Action/DamagePosition")]
public class XDamagePosition : MonoBehaviour 
{
	public Transform DamagedPosition;
	public Vector3 RandomRange = Vector3.zero;
}
