/*
 * Derives from NcEffectBehaviour with empty Unity message handlers; only Start does work, and it
 * only calls the base class Start.
 */
using UnityEngine;

public class EffectScriptSample : NcEffectBehaviour
{
	//-------------------------------------------------------------------------------
	void Awake()
	{
	}
	// Use this for initialization
	void Start()
	{
		base.Start();
	}
	// Update is called once per frame
	void Update()
	{
	}
	//-------------------------------------------------------------------------------
	void FixedUpdate()
	{
	}
	//-------------------------------------------------------------------------------
	public void LateUpdate()
	{
	}
	//-------------------------------------------------------------------------------
	void OnDrawGizmos()
	{
	}
}
