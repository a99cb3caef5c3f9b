using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TypeDefine
{
/// <summary>
/// 구매 상태
/// </summary>
[JsonConverter(typeof(StringEnumConverter))]
public enum PURCHASE_STATE : byte
{
	/// <summary>
	/// The states run from ID generation through consumption to refund.
	/// </summary>
	NONE,					//< 없음
	GENERATE_ID_COMPLETED,	//< 구매 ID 생성 완료
	CONSUME_COMPLETED,		//< 소비 완료
	REFUND_COMPLETED,		//< 환불 완료
}
}
