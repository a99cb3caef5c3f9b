/*
 * Sizes the inherited DATA array to BUFF_CODE.ENUM_MAX decimal slots.
 */
namespace TypeDefine
{
	public class BUFF_CODE_DATA : BASE_VARIABLE
	{
		public BUFF_CODE_DATA()
		{
			DATA = new decimal[BUFF_CODE.ENUM_MAX];
		}
	}
}
