/// <summary>
/// Bit flags that can be OR-ed, e.g. ally | enemy is 0x6.
/// </summary>
public static class eActionTarget
{	
	public const uint
		self		      		= 0x00000001,
		ally		      		= 0x00000002,
		enemy		      		= 0x00000004,

		object_ally	 			= 0x00000008,	// 근접 공격시 기어 장애물 오브젝트 Ally 및 Enemy 히트용(자기 타입Key를 무시할 수 있음으로 직접 해당 객체의 정보에 정의된 타입으로 분류해 내야함)
		object_enemy         	= 0x00000010,
		
		structure_ally       	= 0x00000020,
		structure_enemy   		= 0x00000040;
}
