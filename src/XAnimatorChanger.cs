/*
 * On enable, gives the required Animator the controller listed for the current scene type, using
 * DefaultSceneType when no scene manager instance exists.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class XAnimatorChanger : MonoBehaviour {

	[Serializable]
	public struct ANIMATOR_SCENE
	{
		public eSceneType scene;
		public RuntimeAnimatorController controller;
	}

	public ANIMATOR_SCENE[] animators = new ANIMATOR_SCENE[0];
	public eSceneType DefaultSceneType = eSceneType.Lobby;

	public void OnEnable()
	{
		SetAnimator();
	}

	private void SetAnimator()
	{
		Animator animator = GetComponent<Animator>();
		if(animator == null)
		{
			return;
		}
		eSceneType currentSceneType = DefaultSceneType;
		if(XSceneManager.Instance != null)
		{
			currentSceneType = XSceneManager.CurrentSceneType;
		}
		// Entries are scanned in order, so when several match the scene the last one wins; with no
		// match the controller is left as it was.
		for(int i = 0 ; i < animators.Length; ++i)
		{
			if(animators[i].scene == currentSceneType)
			{
				animator.runtimeAnimatorController = animators[i].controller;
			}
		}
	}
}
