/*
 * Deactivates the object deactiveTime seconds after each enable and then calls ReleaseMPObject on
 * it. If any child Animator has a "deactive" parameter, it first sets that bool on every
 * initialized Animator and waits deactiveAnimLength more before hiding. HideObject takes the same
 * path immediately.
 */
using UnityEngine;

public class DeactivebyTime : MonoBehaviour
{
	public float deactiveTime = 2.0f;
	public float deactiveAnimLength = 1.0f;

	private bool useDeactiveAnim = false;
	private Animator[] anim;

	private void Awake()
	{
		// The Animator scan runs only in Awake, so deactiveAnimLength must already be positive
		// then for the animated path to be chosen.
		if( deactiveAnimLength > 0 )
		{
			anim = gameObject.GetComponentsInChildren<Animator>(true);
			for( int i = 0; i < anim.Length; i++ )
			{
				if( anim[i] == null )
					continue;
				for( int k = 0; k < anim[i].parameters.Length; k++ )
				{
					if( !useDeactiveAnim && anim[i].parameters[k].name.Equals("deactive") )
					{
						useDeactiveAnim = true;
					}
				}
			}
		}
	}

	void OnEnable()
	{
		// Drops timers pending from an earlier enable, so each enable schedules exactly one hide.
		CancelInvoke();

		if( useDeactiveAnim )
			Invoke( "Deactive", deactiveTime );
		else
			Invoke( "Hide", deactiveTime );
	}
	//force close object
	public void HideObject()
	{
		// Deactive and Hide return early while the component is disabled, so it is enabled first.
		enabled = true;

		if( useDeactiveAnim )
			Deactive();
		else
			Hide();
	}

	void Deactive()
	{
		if( !enabled )
			return;
		for( int i = 0; i < anim.Length; i++ )
		{
			if( anim[i].isInitialized )
				anim[i].SetBool("deactive",true);
		}
		Invoke ("Hide", deactiveAnimLength);
	}

	void Hide()
	{
		if( !enabled )
			return;
		gameObject.SetActive( false );
		gameObject.ReleaseMPObject();
	}
}
