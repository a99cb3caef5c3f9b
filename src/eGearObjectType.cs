public enum eGearObjectType{
	/// <summary>
	/// Values start at zero in declared order.
	/// </summary>
	Barrier = 0,	//	근접 공격 스킬 방어용(제자리 생성)
	Turret,
	Drone,
	AOEField,		//	범위 힐, 제자리 생성되는 오브젝트
	Trap,			//	캐릭터 or 좀비 등의 인식체 감지시 폭발하는 지뢰류
	Nexus,
	Portal,			//	짝지로 지정된 맵 이동이 가능한 폴
}
