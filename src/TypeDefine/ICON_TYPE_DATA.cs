/*
 * Sizes the inherited DATA array to ICON_TYPE.ENUM_MAX decimal slots during construction.
 */
namespace TypeDefine
{
    using System.Xml.Serialization;

    public class ICON_TYPE_DATA : BASE_VARIABLE
    {
        public ICON_TYPE_DATA()
        {
            this.DATA = new decimal[ICON_TYPE.ENUM_MAX];
        }
    }
}
