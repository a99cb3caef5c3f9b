using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TypeDefine
{
/// <summary>
/// 타격 타입
/// </summary>
[JsonConverter(typeof(StringEnumConverter))]
public enum HIT_TYPE : byte
{
	/// <summary>
	/// Zero is NONE, so a default HIT_TYPE means no zone was hit.
	/// </summary>
	NONE,			//< 없음
	HEAD,			//< 머리
	UPPER1, 		//< 상반신
	UPPER2,			//< 상반신
	HIP,			//< 엉덩이
	LEFTUPARM,		//< 왼쪽 팔
	LEFTDOWNARM,	//< 왼쪽 팔
	LEFTHAND,		//< 왼쪽 손
	RIGHTUPARM,		//< 오른쪽 팔
	RIGHTDOWNARM,	//< 오른쪽 팔
	RIGHTHAND,		//< 오른쪽 손
	LEFTUPLEG,		//< 왼쪽 다리
	LEFTDOWNLEG,	//< 왼쪽 다리
	LEFTFOOT,		//< 왼쪽 발
	RIGHTUPLEG,		//< 오른쪽 다리
	RIGHTDOWNLEG,	//< 오른쪽 다리
	RIGHTFOOT,		//< 오른쪽 발
}
}
