/*
 * Drives a first-person Animator each frame from the parent entity's property. It sets the walk
 * blend speed and jump state, the upper-body shot or reload state with its playback speed, and a
 * second layer used while firstStart is set. Awake caches the animator only when camView is
 * first-person. Start subscribes the shot and reload end handlers on the property and rewinds the
 * animator. OnDestroy unsubscribes them and clears the controller. Update runs move, upper, then
 * skill, so UpdateSkill's speed reset overrides the speed UpdateUpper set in the same frame.
 */
using UnityEngine;
using System.Collections;
using System;


//1인칭 캐릭터
public class X1st : MonoBehaviour
{
	public eCamera_View camView;
	
    [NonSerialized]
    public Animator animator;

	[NonSerialized]
	public XEntity parentEntity;

	private float fixSpeed;
	private float speed;

    private int animatorMoveBlendState;

    private float m_shotAnimSpeed = 1f;
    private float m_shotReloadSpeed = 1f;
	#region function...
	public virtual void Awake()
	{
		// Other views keep animator null, so IsData fails and Update does nothing for them.
		if (camView != eCamera_View.eCAMERA_1st)
			return;

		animator = gameObject.GetComponent<Animator>();
        // The hash is cached once so ResetAnimator can test and play the state without rehashing
        // the name.
        animatorMoveBlendState = Animator.StringToHash("move blend tree");
    }

    /// <summary>
    /// Scans the parameters in order with an exact, case-sensitive name match; a null animator or
    /// no match returns false.
    /// </summary>
    public bool HasParameterInAnimator(Animator anim, string name)
    {
        if (anim != null)
        {
            for (var i = 0; i < anim.parameters.Length; i++)
            {
                if (string.Equals(anim.parameters[i].name, name)) {
                    return true;
                }
            }
        }
        return false;
    }
    

	// Use this for initialization
    public virtual void Start()
    {
        ResetObject();
    }

    /// <summary>
    /// Called from Start, so parentEntity and its property must already be set by then or no
    /// handlers are attached. A repeated call attaches them only once, so OnDestroy removes them.
    /// </summary>
    protected virtual void ResetObject() {
        if (parentEntity == null || parentEntity.property == null) {
            return;
        }

        parentEntity.property.OnShotEnd -= this.OnShotEnd;
        parentEntity.property.OnReloadEnd -= this.OnReloadEnd;
        parentEntity.property.OnShotEnd += this.OnShotEnd;
        parentEntity.property.OnReloadEnd += this.OnReloadEnd;
        
        if (GameDesignDataExtend.IsCanUse(animator)) {
            ResetAnimator();
        }
    }

	public virtual void OnDestroy()
	{
		if (animator != null && animator.runtimeAnimatorController != null)
        {
			animator.runtimeAnimatorController = null;
		}

		if (parentEntity != null && parentEntity.property != null) {
			parentEntity.property.OnShotEnd -= this.OnShotEnd;
			parentEntity.property.OnReloadEnd -= this.OnReloadEnd;
		}

		parentEntity = null;
    }

	/// <summary>
	/// True only when animator, parentEntity and its property are all set; Update separately
	/// requires IsCanUse.
	/// </summary>
	public bool IsData()
	{
		if( animator == null )
			return false;
		if (parentEntity == null || parentEntity.property == null)
			return false;
		
		return true;
	}

	// Update is called once per frame
	public virtual void Update()
	{
		if (camView != eCamera_View.eCAMERA_1st)
			return;
		
		if( IsData() == false )
			return;
		
		if (!GameDesignDataExtend.IsCanUse(animator)) {
			return;
		}

        UpdateMove();
        UpdateUpper();
        UpdateSkill();
    }

	/// <summary>
	/// Speed eases toward the horizontal move magnitude, closing 10*deltaTime of the gap each
	/// frame. For example, speed 0, target 5 and deltaTime 0.02 give 0 + 5*0.2 = 1. The result is
	/// capped at 30, and values under 0.1 snap to 0. It also drops to 0 when acting isn't allowed,
	/// walk blend is off, or the controller is airborne.
	/// </summary>
	private void UpdateMove()
	{
		if (BSM_NetClient.Instance.IsCanActState == true && parentEntity.IsUseWalkBlend == true && parentEntity.controller.isGrounded == true)
		{
            Vector3 tempVt3 = parentEntity.property.moveDir;
            // The vertical component is dropped so jumping or falling doesn't feed the walk blend.
            tempVt3.y = 0;
            fixSpeed = tempVt3.magnitude;
            speed = speed + (fixSpeed - speed) * 10 * Time.deltaTime;

			if( speed > 30 )
				speed = 30;
			else if( speed < 0.1f )
				speed = 0;
		}
		else
		{
			speed = 0;
		}

        animator.SetFloat("Speed Blend", speed);
        animator.SetInteger("Move State", (int)parentEntity.property.eJumpSate);
    }

    /// <summary>
    /// Reload ends when the layer-0 "reload" state passes 95% of its time. Shot ends at 90% and
    /// then raises OnShotEnd. OnReloadBegin is raised on every frame the state is reload. The
    /// possibly changed state is written to the animator in the same frame.
    /// </summary>
    public void UpdateUpper() {
        if (parentEntity.property.eUpperState == eANIMATION_UPPER.UPPER_RELOAD) {
			if (parentEntity.property.OnReloadBegin != null) {
				parentEntity.property.OnReloadBegin();
			}
            if (animator.GetCurrentAnimatorStateInfo(0).IsName("reload")) {
                if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.95f) {
                    parentEntity.property.eUpperState = eANIMATION_UPPER.NULL;
                }
            }
        }

        if (parentEntity.property.eUpperState == eANIMATION_UPPER.UPPER_SHOT) {
            if (animator.GetCurrentAnimatorStateInfo(0).IsName("shot")) {
                if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.9f) {
                    parentEntity.property.eUpperState = eANIMATION_UPPER.NULL;
					if (parentEntity.property.OnShotEnd != null) {
						parentEntity.property.OnShotEnd();
					}
                }
            }
        }
        
        animator.SetInteger("Upper State", (int)parentEntity.property.eUpperState);
        
		// Reload states use m_shotReloadSpeed*SpeedLoad, shot uses m_shotAnimSpeed*FireSpeed, and
		// anything else uses 1. For example, 1.2*1.5 = 1.8, which is then multiplied by
		// skillAnimSpeed.
		float tempInt = 1;
        switch (parentEntity.property.eUpperState) {
			case eANIMATION_UPPER.UPPER_RELOAD:
			case eANIMATION_UPPER.UPPER_RELOAD_PUMP_ACTION_OUT:
				tempInt = m_shotReloadSpeed * parentEntity.status.SpeedLoad;
				break;
			case eANIMATION_UPPER.UPPER_SHOT:
				tempInt = m_shotAnimSpeed * parentEntity.status.FireSpeed;
                break;
            default:
                tempInt = 1;
                break;
        }

        animator.speed = tempInt * parentEntity.skillAnimSpeed;

		// Records this frame's final state as the previous state for other readers.
		parentEntity.property.eUpperBefore = parentEntity.property.eUpperState;
    }

    /// <summary>
    /// Runs only for controllers with a second layer. That layer's weight is 1 while firstStart is
    /// set. When its "switch" state passes 90%, firstStart clears and animator speed returns to 1.
    /// </summary>
    public void UpdateSkill()
	{
		animator.SetBool("Shot", parentEntity.property.skillShot);

		if(animator.layerCount > 1)
		{
			animator.SetLayerWeight(1, parentEntity.property.firstStart ? 1f : 0f);
			animator.SetBool("First Start", parentEntity.property.firstStart);

            if (animator.GetCurrentAnimatorStateInfo(1).IsName("switch"))
            {
                if (animator.GetCurrentAnimatorStateInfo(1).normalizedTime >= 0.9f)
                {
					parentEntity.property.firstStart = false;
					animator.speed = 1f;
                }
            }
		}
	}

	/// <summary>
	/// Needs at least two entries: index 0 is the shot multiplier and index 1 the reload
	/// multiplier.
	/// </summary>
	public void SetUpperSpeed(float[] speeds) {
		m_shotAnimSpeed = speeds[0];
		m_shotReloadSpeed = speeds [1];
	}

	/// <summary>
	/// Only for an entity with myViewer set. It restarts layer 0 at the move blend tree from time
	/// 0, if that state exists.
	/// </summary>
	public void ResetAnimator() {
		if (parentEntity == null || !parentEntity.myViewer) {
			return;
		}

        if (!GameDesignDataExtend.IsCanUse(animator)) {
            return;
        }

        if (animator.HasState(0, animatorMoveBlendState)) {
            animator.Play(animatorMoveBlendState, 0, 0);
        }
    }

    /// <summary>
    /// Polls once per frame until the animator exists and is initialized, then does the same
    /// restart as ResetAnimator.
    /// </summary>
    IEnumerator DelayResetAnimator()
    {
        while (animator == null || !animator.isInitialized) {
            yield return null;
        }
        if (animator.HasState(0, animatorMoveBlendState)) {
            animator.Play(animatorMoveBlendState, 0, 0);
        }
    }
	/// <summary>
	/// 상체 관련 애니메이션 제어
	/// 이동, 장전, shot 으로 제어됨.
	/// </summary>
	public bool IsNowUpperAction()
	{
		// Every state other than the four listed counts as an upper action, for example
		// UPPER_RELOAD_PUMP_ACTION_OUT.
		switch(parentEntity.property.eUpperState)
		{
			case eANIMATION_UPPER.NULL:
			case eANIMATION_UPPER.UPPER_SHOT:
			case eANIMATION_UPPER.UPPER_RELOAD:
			case eANIMATION_UPPER.ZOOM:
				return false;
			default:
				return true;
		}
	}

    /// <summary>
    /// Empty hook reached through the property's OnShotEnd subscription made in ResetObject;
    /// subclasses override it.
    /// </summary>
    public virtual void OnShotEnd() {

    }

    public virtual void OnReloadEnd() {

    }
#endregion

    public virtual void PlayEffect(int eventIndex) { }
    /// <summary>
    /// Defaults to the same effect as PlayEffect with the same index.
    /// </summary>
    public virtual void PlayEffectRandom(int eventIndex) {
        PlayEffect(eventIndex);
    }

	#region Animation Event
	public void bullet_fill()
    {
	}
    #endregion
}
