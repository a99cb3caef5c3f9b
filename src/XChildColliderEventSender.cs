/*
 * Relays Unity trigger and collision callbacks received on this object to subscribers of its six
 * events. A parent can then handle a child's collider without a script on the child that knows
 * about it.
 */
using UnityEngine;
using System;

/// <summary>
/// collider 컴포넌트 이벤트를 부모에게 전달하는 자식콜라이더
/// </summary>
public class XChildColliderEventSender : MonoBehaviour
{
    public event Action<Collider> eventTriggerEnter;
    public event Action<Collider> eventTriggerStay;
    public event Action<Collider> eventTriggerExit;

    public event Action<Collision> eventCollisionEnter;
    public event Action<Collision> eventCollisionStay;
    public event Action<Collision> eventCollisionExit;

	/// <summary>
	/// Each handler checks for null because raising an event with no subscribers would throw.
	/// </summary>
	public void OnTriggerEnter(Collider col)
	{
        if (eventTriggerEnter != null)
            eventTriggerEnter(col);
	}
    public void OnTriggerStay(Collider col)
    {
        if (eventTriggerStay != null)
            eventTriggerStay(col);
    }
    public void OnTriggerExit(Collider col)
    {
        if (eventTriggerExit != null)
            eventTriggerExit(col);
    }
    public void OnCollisionEnter(Collision collision)
    {
        if (eventCollisionEnter != null)
            eventCollisionEnter(collision);
    }
    public void OnCollisionStay(Collision collision)
    {
        if (eventCollisionStay != null)
            eventCollisionStay(collision);
    }
    public void OnCollisionExit(Collision collision)
    {
        if (eventCollisionExit != null)
            eventCollisionExit(collision);
    }
}
