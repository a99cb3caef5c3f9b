namespace TypeDefine
{
/// <summary>
/// Who a command or action may reach (the TARGET column of the ACTION and COMMAND tables). Flags:
/// a value combines any of them, and NONE lets every target through.
/// </summary>
[System.Flags]
public enum DEFINE_TARGET : uint
{
	TARGET_NONE				= 0,
	TARGET_SELF				= 1 << 0,	//< 자신
	TARGET_ALLY				= 1 << 1,	//< 아군
	TARGET_ENEMY			= 1 << 2,	//< 적군
	TARGET_OBJECT_SELF		= 1 << 3,	//< 아군 오브젝트
	TARGET_OBJECT_ENEMY		= 1 << 4,	//< 적군 오브젝트
	TARGET_STRUCTURE_SELF	= 1 << 5,	//< 아군 구조물
	TARGET_STRUCTURE_ENEMY	= 1 << 6,	//< 적군 구조물
}
}
