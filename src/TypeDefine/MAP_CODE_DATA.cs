/*
 * Sizes DATA from MAP_CODE.ENUM_MAX at construction, giving 22 slots by default.
 */
namespace TypeDefine
{
	// DECIMAL型ベースの汎用可変データ型クラス
	public class MAP_CODE_DATA : BASE_VARIABLE
	{
		public MAP_CODE_DATA()
		{
			DATA = new decimal[ MAP_CODE.ENUM_MAX ];
		}
	}
}
