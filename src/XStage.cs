/*
 * Scene root for a loaded map. Awake registers the static Instance and creates the root containers
 * for spawned entities and effects. Start then fills a table of per-layer cull distances from the
 * inspector settings before applying device shader settings. IsDistanceUpdated reports whether
 * that table is ready.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class maplayercull_t {
	public LayerMask layerMask;
	public float cullDistance;
}

public class XStage : MonoBehaviour {
	[HideInInspector] public GameObject effectInstacne = null;	// 해당 맵에 생성되는 임팩트, 폭팔등의 이펙트가 생성되는 공간
	[HideInInspector] public GameObject entityInstacne = null;	// 케릭터, 어트리뷰트 등의 개체들이 생성 되는 공간

	[HideInInspector] public TypeDefine.MAP_CODE key = 0;	// 로딩시에 정해지는 맵의 키값.
	[HideInInspector] public string scenename = string.Empty;

	[HideInInspector] public List<Renderer> rangeObject = new List<Renderer>(); 
	[HideInInspector] public List<Bounds> rangeBound = new List<Bounds>(); 
	public maplayercull_t[] layerCullDistance;
	[HideInInspector] public float[] layerDistances;

	public int coolDownRespawnMax = 1;		// 맵 오브젝트의 최대 스폰 가능 수
	public float coolDownRespawnTime = 3f;
	public int mapObjectCount;
	public Light _1stLight;
	public Light _3rdLight;

	public static XStage Instance { get; set; }
	public bool IsDistanceUpdated { get; private set; }

	void Awake() 
	{
		Instance = this;
		entityInstacne = new GameObject("_entityinstance");
		effectInstacne = new GameObject("_instance");
	}

	IEnumerator Start()
	{
		// Waits for the distance table to be built before shader setup runs.
		yield return StartCoroutine("LayderDistanceUpdate");
		XDevice.ShaderSetting();
		yield return null;
	}

	void OnGUI()
	{
	}

	IEnumerator LayderDistanceUpdate()
	{
		IsDistanceUpdated = false;
		if (layerCullDistance != null)
		{
			float defaultValue = 1000f;
			// One distance per Unity layer, 32 in all, each starting at 1000.
			layerDistances = new float[32];

			for (int i = 0; i < 32; ++i)
				layerDistances[i] = defaultValue;

			for (int i = 0; i < layerCullDistance.Length; ++i)
			{
				LayerMask layers = layerCullDistance[i].layerMask;
				LayerMask layercheckmask = (LayerMask)0;

				for (int j = 0; j < 31; ++j)
				{
					layercheckmask = (LayerMask)(1 << j);
					// The mask is shifted right once and bit j is tested, so a match means layer
					// j+1 is in the mask; layer 0 is never taken from a mask. E.g. mask 0b1000
					// (layer 3) matches at j = 2 and sets layerDistances[3]. Later entries
					// overwrite earlier ones.
					if ((((int)layers >> 1) & (int)layercheckmask) == (int)layercheckmask)
					{
						layerDistances[j+1] = layerCullDistance[i].cullDistance;
					}
				}
			}

			// The effect layers are fixed at 40 regardless of the inspector entries.
			layerDistances[LayerMask.NameToLayer("effect")] = 40f;
			layerDistances[LayerMask.NameToLayer("effect_heal")] = 40f;

			// Stays false when no cull entries are set, and layerDistances is then left unbuilt.
			IsDistanceUpdated = true;
		}
		yield return null;
	}

	void OnDestroy() 
	{
		rangeBound.Clear();		
		rangeObject.Clear();		

		entityInstacne = null;
		effectInstacne = null;

		if (Instance == this)
			Instance = null;

		// Unregisters this scene's name from the update manager.
		XUpdateManager.Remove(scenename);
	}
}
