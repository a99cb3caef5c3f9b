/*
 * Holds the nexus index, team and item code, then destroys its object on Start.
 */
using UnityEngine;

public class XAttrNexus : MonoBehaviour 
{
	public ushort Index;						// 인덱스 순서
	public TypeDefine.TEAM OWNER_TEAM = TypeDefine.TEAM.RED;
    public TypeDefine.ITEM_CODE itemCODE = TypeDefine.ITEM_CODE.NEXUS; 

	
	void Start()
	{
		Destroy(this.gameObject);
	}

}
