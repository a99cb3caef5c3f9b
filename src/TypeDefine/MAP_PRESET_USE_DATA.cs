/*
 * Sizes DATA from MAP_PRESET_USE.ENUM_MAX, giving three slots that include the unnamed index 1.
 */
namespace TypeDefine
{
	// DECIMAL型ベースの汎用可変データ型クラス
	public class MAP_PRESET_USE_DATA : BASE_VARIABLE
	{
		public MAP_PRESET_USE_DATA()
		{
			DATA = new decimal[ MAP_PRESET_USE.ENUM_MAX ];
		}
	}
}
