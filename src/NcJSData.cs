/*
 * Plain data holders for combat commands: a command id, a projectile target with squared distance
 * and damage type, an area target with damage type, and a periodic check setup built from a
 * command table row.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class XCMDValue
{
	public ushort commandID = 1;
}

//발사체 발사 타켓 리스트
public class XFireTarget
{
	public XRootEntity target;
	public float sqrDist;
	public TypeDefine.DAMAGE_TYPE damageType = TypeDefine.DAMAGE_TYPE.SHOT_BODY;
	
	public XFireTarget() { }

	public XFireTarget(XRootEntity _target, float _sqrDist, XEntityHitBox hitBox)
	{
		target = _target;
		sqrDist = _sqrDist;
		
		// Damage type stays body unless a hitbox is given and its hit type is head.
		if (hitBox != null && hitBox.hitType == TypeDefine.HIT_TYPE.HEAD)
			damageType = TypeDefine.DAMAGE_TYPE.SHOT_HEAD;
	}
}

//지역 마법 리스트
public class XAOEEntity
{
	public XRootEntity target;
	public TypeDefine.DAMAGE_TYPE dmgType;

	public XAOEEntity() { }

	public XAOEEntity(XRootEntity _target, TypeDefine.DAMAGE_TYPE _dmgType)
	{
		target = _target;
		dmgType = _dmgType;
	}
}

//주기적 공격
public class NcInterValue
{
	public GameDesignData.COMMAND_Table.Row cmdTable;
	public int collisionLayer;
	public float startDelay;
	public float checkDelay;
	public float dot;
	public float destroyTime;
	public int checkCount;
	public List<XRootEntity> realTimeTarget = new List<XRootEntity>();	//전체 검사에서 나온 반경안의 타켓

	public NcInterValue(GameDesignData.COMMAND_Table.Row _table, float _dot)
	{
		cmdTable = _table;
		dot = _dot;

		collisionLayer = XActionManager.GetTargetLayer(_table.TARGET);
		// Table values are in milliseconds. For example, a DURATION of 2500 becomes 2.5 seconds.
		destroyTime = _table.DURATION * 0.001f;
		startDelay = _table.CHECK_CYCLE_PRETIME * 0.001f;
		checkDelay = 0f;
		// A CHECK_NUM of -1 means effectively unlimited checks and is stored as 10,000,000.
		checkCount = cmdTable.CHECK_NUM == -1 ? 10000000 : cmdTable.CHECK_NUM;
	}
}
