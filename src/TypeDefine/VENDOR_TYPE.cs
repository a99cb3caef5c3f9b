using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TypeDefine
{
/// <summary>
/// 벤더 타입
/// </summary>
[JsonConverter(typeof(StringEnumConverter))]
public enum VENDOR_TYPE : byte
{
	/// <summary>
	/// The values are sent by name, so renaming a member breaks stored or sent data.
	/// </summary>
	NONE,			//< 없음
	DEVELOPMENT,	//< 개발
	GUEST,			//< 게스트
	PC,			//< PC
	PLAYSTORE,		//< 구글 플레이 스토어
	APPLECENTER,	//< 애플 센터

	FACEBOOK,		//< Facebook
}
}
