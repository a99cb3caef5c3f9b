/*
 * Sizes DATA from MAP_USE.ENUM_MAX when built, giving three slots by default.
 */
namespace TypeDefine
{
	// DECIMAL型ベースの汎用可変データ型クラス
	public class MAP_USE_DATA : BASE_VARIABLE
	{
		public MAP_USE_DATA()
		{
			DATA = new decimal[ MAP_USE.ENUM_MAX ];
		}
	}
}
