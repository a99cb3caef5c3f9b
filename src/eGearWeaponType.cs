public enum eGearWeaponType
{
	/// <summary>
	/// Values start at zero in declared order.
	/// </summary>
	Grenade = 0,	//	발라당 01... 인티니티 3
	ThrowObject,	//	발라당 02... 오브 예/기관총 말고.. 닌교즈C4 연기. 통신기 등등	적진에 투척시 투척지점에 오브젝트 생성(지뢰,bullet,어썰트 힐러 유도탄,)
	ConstructObject,//	ex)지뢰, 고스트 레벨나기 전까지는 어둡고.. 짙은 안개, 자기장. 마스터보 XX 스킬. 캐릭터에 부착하는 도장 등등
	CastingObject 	//	캐스팅이펙트 타겟 중앙에 나타나고 스킬이 종료(통신기 수신 위치 표시) x
}
