/*
 * Gives DATA one decimal slot for each index below ITEMGRADE_GRADE.ENUM_MAX.
 */
namespace TypeDefine
{
	// DECIMAL型ベースの汎用可変データ型クラス
	public class ITEMGRADE_GRADE_DATA : BASE_VARIABLE
	{
		public ITEMGRADE_GRADE_DATA()
		{
			DATA = new decimal[ ITEMGRADE_GRADE.ENUM_MAX ];
		}
	}
}
