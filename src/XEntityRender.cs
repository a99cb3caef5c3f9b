/*
 * Builds the extra overlay materials drawn on an entity's first-person and third-person meshes.
 * InitMeshInfo collects the weapon and skinned renderers under each view's root. UpdateEffect then
 * rebuilds each collected renderer's material array as its first material followed by overlays
 * drawn from revive state, the last-attacker marker, an enemy outline and the active buff list.
 * SetEffectType and RemoveEffectType edit that buff list and call UpdateEffect again.
 * GetEffectData resolves material sets by code from the shared action data.
 */
using System;
using System.Collections.Generic;
using GameDesignData;
using TypeDefine;
using UnityEngine;

[Serializable]
public class XEffectMaterialData
{
	public string effectCode;

	/// <summary>
	/// False by default, so a material set reaches the first-person renderers only when this is
	/// switched on.
	/// </summary>
	public bool show1st;

	public bool show3rd = true;

	/// <summary>
	/// Overlay materials appended after a renderer's own material; SetMaterial compares them by
	/// shader name.
	/// </summary>
	public Material[] materials;
}

[Serializable]
public class XEffectType
{
	/// <summary>
	/// RemoveEffectType needs actionID, effectType and buffClass to all match before it removes an
	/// entry.
	/// </summary>
	public ushort actionID;

	public DEFINE_BUFF_TYPE effectType;

	public BUFF_CLASS buffClass = BUFF_CLASS.BUFF;

	public XEffectMaterialData effectData;

	public XEffectType()
	{
	}

	public XEffectType(ushort _actionID, DEFINE_BUFF_TYPE _effectType, BUFF_CLASS _buffClass, XEffectMaterialData _effectData)
	{
		this.actionID = _actionID;
		this.effectType = _effectType;
		this.buffClass = _buffClass;
		this.effectData = _effectData;
	}
}

public class XEntityRender : MonoBehaviour
{
	public static float OutLinePower = 1f;

	private List<Renderer> _1stRendererList = new List<Renderer>();

	private List<Renderer> _3rdRendererList = new List<Renderer>();

	/// <summary>
	/// Active buff overlays; duplicates are allowed, so adding the same buff twice needs two
	/// removals.
	/// </summary>
	private List<XEffectType> nowEffectList = new List<XEffectType>();

	private List<Material> _1stMaterialList = new List<Material>();

	private List<Material> _3rdMaterialList = new List<Material>();

	/// <summary>
	/// Scratch list reused for every renderer so that building each material array does not
	/// allocate a new list.
	/// </summary>
	private List<Material> _tMat = new List<Material>();

	private SkinnedMeshRenderer[] _1stSkinRenderer;

	private SkinnedMeshRenderer[] _3rdSkinRenderer;

	private XEffectType deathEffect;

	private XEffectType aed_loop_Effect;

	private XEffectType aed_end_Effect;

	private XEffectType aed_target_Effect;

	[HideInInspector]
	public XEntity parentEntity;

	/// <summary>
	/// Last off-screen update flag written to the skinned renderers, so they are only touched when
	/// it changes.
	/// </summary>
	private bool prevUpdateOffScreen;

	public bool isAedLoop
	{
		get;
		set;
	}

	public bool isAedEnd
	{
		get;
		set;
	}

	private void Awake()
	{
	}

	/// <summary>
	/// Each special effect stays null when the action data has no material set under that code.
	/// </summary>
	private void Start()
	{
		XEffectMaterialData effectData = this.GetEffectData("DEATH");
		if (effectData != null)
		{
			this.deathEffect = new XEffectType(0, (DEFINE_BUFF_TYPE)999, BUFF_CLASS.DEBUFF, effectData);
		}
		effectData = this.GetEffectData("AED_End");
		if (effectData != null)
		{
			this.aed_loop_Effect = new XEffectType(0, (DEFINE_BUFF_TYPE)1000, BUFF_CLASS.BUFF, effectData);
		}
		effectData = this.GetEffectData("AED_End");
		if (effectData != null)
		{
			this.aed_end_Effect = new XEffectType(0, (DEFINE_BUFF_TYPE)1001, BUFF_CLASS.BUFF, effectData);
		}
		effectData = this.GetEffectData("AED_Target");
		if (effectData != null)
		{
			this.aed_target_Effect = new XEffectType(0, (DEFINE_BUFF_TYPE)1002, BUFF_CLASS.BUFF, effectData);
		}
	}

	private void Update()
	{
	}

	/// <summary>
	/// Needs parentEntity to be set. It fills _3rdSkinRenderer, which UpdateEffect reads when the
	/// off-screen flag changes, and it should run again whenever the meshes under either root
	/// change.
	/// </summary>
	public void InitMeshInfo()
	{
		this._1stRendererList.Clear();
		this._3rdRendererList.Clear();
		GameObject thirdRoot = base.gameObject;
		if (this.parentEntity.property != null && this.parentEntity.property._3rdRoot != null)
		{
			thirdRoot = this.parentEntity.property._3rdRoot;
		}
		// Passing true also includes inactive objects, so weapons that are hidden now still
		// receive overlays once shown.
		XWeapon[] componentsInChildren = thirdRoot.GetComponentsInChildren<XWeapon>(true);
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			MeshRenderer weaponRenderer = componentsInChildren[i].GetComponent<MeshRenderer>();
			this.InitMeshShaderValue(weaponRenderer, this._3rdRendererList);
			// Only direct children of each weapon are scanned; deeper descendants are not
			// collected.
			for (int j = 0; j < componentsInChildren[i].transform.childCount; j++)
			{
				MeshRenderer childRenderer = componentsInChildren[i].transform.GetChild(j).GetComponent<MeshRenderer>();
				this.InitMeshShaderValue(childRenderer, this._3rdRendererList);
			}
		}
		this._3rdSkinRenderer = thirdRoot.GetComponentsInChildren<SkinnedMeshRenderer>(true);
		for (int k = 0; k < this._3rdSkinRenderer.Length; k++)
		{
			this.InitMeshShaderValue(this._3rdSkinRenderer[k], this._3rdRendererList);
		}
		GameObject firstRoot = base.gameObject;
		if (this.parentEntity.property != null && this.parentEntity.property._3rdRoot != null)
		{
			firstRoot = this.parentEntity.property._1stRoot;
		}
		componentsInChildren = firstRoot.GetComponentsInChildren<XWeapon>(true);
		for (int l = 0; l < componentsInChildren.Length; l++)
		{
			MeshRenderer weaponRenderer = componentsInChildren[l].GetComponent<MeshRenderer>();
			this.InitMeshShaderValue(weaponRenderer, this._1stRendererList);
			for (int m = 0; m < componentsInChildren[l].transform.childCount; m++)
			{
				MeshRenderer childRenderer = componentsInChildren[l].transform.GetChild(m).GetComponent<MeshRenderer>();
				this.InitMeshShaderValue(childRenderer, this._1stRendererList);
			}
		}
		this._1stSkinRenderer = firstRoot.GetComponentsInChildren<SkinnedMeshRenderer>(true);
		for (int n = 0; n < this._1stSkinRenderer.Length; n++)
		{
			this.InitMeshShaderValue(this._1stSkinRenderer[n], this._1stRendererList);
		}
		this.UpdateEffect();
	}

	private void InitMeshShaderValue(Renderer renderer, List<Renderer> rendererList)
	{
		if (renderer == null || rendererList == null)
		{
			return;
		}
		rendererList.Add(renderer);
	}

	/// <summary>
	/// Priority among the revive effects is loop, then end, then target, and at most one of them
	/// applies. The death marker, the outline and the buffs are added on top of it.
	/// </summary>
	public void UpdateEffect()
	{
		if (this.parentEntity.property == null)
		{
			return;
		}
		this._1stMaterialList.Clear();
		this._3rdMaterialList.Clear();
		if (this.isAedLoop)
		{
			this.SetMaterial(this.aed_loop_Effect.effectData);
		}
		else if (this.isAedEnd)
		{
			this.SetMaterial(this.aed_end_Effect.effectData);
		}
		else if (this.parentEntity.IsDead && XUIIngameController.FindAedTarget == this.parentEntity)
		{
			this.SetMaterial(this.aed_target_Effect.effectData);
		}
		bool updateOffScreen = false;
		if (this.deathEffect != null && XEntityController.Instance.lastAttacker == this.parentEntity)
		{
			this.SetMaterial(this.deathEffect.effectData);
			updateOffScreen = true;
		}
		// On low-end devices the outline is not appended as a material; the _lowOutline float set
		// further down is used instead.
		if (this.parentEntity.IsEnemy && XDevice.deviceLevel != eDeviceLevel.Low)
		{
			this._3rdMaterialList.Add(XActionManager.ActionData.cachedOutlineMaterial);
		}
		// Walks the list from newest to oldest, so when two effects share a shader, the most
		// recently added one is kept.
		for (int num = this.nowEffectList.Count - 1; num >= 0; num--)
		{
			if (this.nowEffectList[num].effectData != null && this.nowEffectList[num].effectData.materials != null)
			{
				// UAV overlays apply only to enemies, and they force skinned meshes to keep
				// updating while off screen.
				if (this.nowEffectList[num].effectType == DEFINE_BUFF_TYPE.UAV)
				{
					if (!this.parentEntity.IsEnemy)
					{
						continue;
					}
					updateOffScreen = true;
				}
				this.SetMaterial(this.nowEffectList[num].effectData);
			}
		}
		if (this.parentEntity.property._1stRoot.activeInHierarchy)
		{
			for (int i = 0; i < this._1stRendererList.Count; i++)
			{
				if (!(this._1stRendererList[i] == null))
				{
					this._tMat.Clear();
					// Renderer.material is the first material, so any overlays from a previous
					// update are dropped. Example: [base, outline] becomes [base] plus the current
					// overlay list.
					this._tMat.Add(this._1stRendererList[i].material);
					this._tMat.AddRange(this._1stMaterialList);
					this._1stRendererList[i].materials = this._tMat.ToArray();
				}
			}
		}
		if (this.parentEntity.property._3rdRoot.activeInHierarchy)
		{
			for (int j = 0; j < this._3rdRendererList.Count; j++)
			{
				if (!(this._3rdRendererList[j] == null))
				{
					this._tMat.Clear();
					this._tMat.Add(this._3rdRendererList[j].material);
					if (XDevice.deviceLevel == eDeviceLevel.Low)
					{
						if (this.parentEntity.IsEnemy)
						{
							this._3rdRendererList[j].material.SetFloat("_lowOutline", 1f);
						}
						else
						{
							this._3rdRendererList[j].material.SetFloat("_lowOutline", 0f);
						}
					}
					this._tMat.AddRange(this._3rdMaterialList);
					this._3rdRendererList[j].materials = this._tMat.ToArray();
				}
			}
		}
		// Leaves both lists empty between updates, so a later SetMaterial call starts from
		// nothing.
		this._1stMaterialList.Clear();
		this._3rdMaterialList.Clear();
		if (this.prevUpdateOffScreen != updateOffScreen)
		{
			for (int k = 0; k < this._3rdSkinRenderer.Length; k++)
			{
				this._3rdSkinRenderer[k].updateWhenOffscreen = updateOffScreen;
			}
			this.prevUpdateOffScreen = updateOffScreen;
		}
	}

	/// <summary>
	/// Appends the whole set to each enabled view's list unless any of its shaders is already
	/// present there. Example: a set with shaders A and B is skipped when A is already listed, even
	/// if B is not. Unity's implicit bool conversion turns the Material returned by Find into a
	/// found or not-found test.
	/// </summary>
	public void SetMaterial(XEffectMaterialData effectData)
	{
		bool alreadyAdded = false;
		if (effectData.show1st)
		{
			for (int i = 0; i < effectData.materials.Length; i++)
			{
				alreadyAdded = false;
				if (this._1stMaterialList.Find((Material x) => x.shader.name.Equals(effectData.materials[i].shader.name)))
				{
					alreadyAdded = true;
					break;
				}
			}
			if (!alreadyAdded)
			{
				this._1stMaterialList.AddRange(effectData.materials);
			}
		}
		if (effectData.show3rd)
		{
			for (int j = 0; j < effectData.materials.Length; j++)
			{
				alreadyAdded = false;
				if (this._3rdMaterialList.Find((Material x) => x.shader.name.Equals(effectData.materials[j].shader.name)))
				{
					alreadyAdded = true;
					break;
				}
			}
			if (!alreadyAdded)
			{
				this._3rdMaterialList.AddRange(effectData.materials);
			}
		}
	}

	/// <summary>
	/// Returns without change when the buff row is missing, has no material name, or names a
	/// material set that is not in the action data.
	/// </summary>
	public void SetEffectType(ushort actionID, int effectCode, short level)
	{
		if (XActionManager.ActionData == null)
		{
			return;
		}
		BUFF_Table.Row row = XTableManager.TableBuff.Get((BUFF_CODE)effectCode, level);
		if (row == null || string.IsNullOrEmpty(row.BUFF_MATERIAL))
		{
			return;
		}
		XEffectMaterialData effectData = this.GetEffectData(row.BUFF_MATERIAL);
		if (effectData == null)
		{
			return;
		}
		this.nowEffectList.Add(new XEffectType(actionID, row.TYPE, row.CLASS, effectData));
		this.UpdateEffect();
	}

	/// <summary>
	/// Removes only the first matching entry and then rebuilds. If nothing matches, the materials
	/// are left untouched.
	/// </summary>
	public void RemoveEffectType(ushort actionID, DEFINE_BUFF_TYPE effectType, int buffClass)
	{
		for (int i = 0; i < this.nowEffectList.Count; i++)
		{
			if (this.nowEffectList[i].actionID == actionID && this.nowEffectList[i].effectType == effectType && (int)this.nowEffectList[i].buffClass == buffClass)
			{
				this.nowEffectList.RemoveAt(i);
				this.UpdateEffect();
				break;
			}
		}
	}

	/// <summary>
	/// Linear search with a case-sensitive exact match; the first entry whose code matches wins.
	/// </summary>
	private XEffectMaterialData GetEffectData(string effectCode)
	{
		if (XActionManager.ActionData == null)
		{
			return null;
		}
		XActionData actionData = XActionManager.ActionData;
		for (int i = 0; i < actionData.effectShaderList.Length; i++)
		{
			if (actionData.effectShaderList[i].effectCode.Equals(effectCode))
			{
				return actionData.effectShaderList[i];
			}
		}
		return null;
	}
}
