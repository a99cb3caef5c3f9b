namespace TypeDefine
{
/// <summary>
/// Kind of stun a stun buff gives (its EFFECT_VALUE_01).
/// </summary>
public enum STUN_TYPE
{
	NONE,
	GRENADE,	//< 스턴 수류탄
}
}
