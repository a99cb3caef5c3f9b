/*
 * Sizes the inherited DATA array to one decimal slot per RANDOMOBJECT_MAP element.
 */
using System.Xml.Serialization;
using TypeDefine;

namespace TypeDefine
{
public class RANDOMOBJECT_MAP_DATA : BASE_VARIABLE
{
	public RANDOMOBJECT_MAP_DATA()
	{
		DATA = new decimal[RANDOMOBJECT_MAP.ENUM_MAX];
	}
}

}
