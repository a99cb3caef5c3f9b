/*
 * Gives RESOURCE_CODE_DATA one decimal slot for each RESOURCE_CODE value below ENUM_MAX.
 */
namespace TypeDefine
{
	public class RESOURCE_CODE_DATA : BASE_VARIABLE
	{
	  public RESOURCE_CODE_DATA()
	  {
		DATA = new decimal[RESOURCE_CODE.ENUM_MAX];
	  }
	}   
}
