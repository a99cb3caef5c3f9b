using UnityEngine;

/// <summary>
/// Placement marker that removes itself when the scene starts; its fields are read only before
/// then.
/// </summary>
public class XAttrMapTrigger : MonoBehaviour 
{
	public ushort Index;						// 인덱스 순서
	public TypeDefine.TEAM OWNER_TEAM;

	public int RespawnTime;						// 획득시 재생성 시간

	public Transform ObjEnterance;              // 로비에서 내려올때 등장하는 오브젝트
	public TypeDefine.ITEM_CODE itemCODE = 0;   // 사용할 타입 코드
	

	void Start () 
	{
		Destroy(this.gameObject);
	}
}
