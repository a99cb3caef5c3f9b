/*
 * Sizes the inherited DATA to one decimal per value below TEXT_TYPE.ENUM_MAX.
 */
namespace TypeDefine
{
    public class TEXT_TYPE_DATA : BASE_VARIABLE
    {
        public TEXT_TYPE_DATA() : base()
        {
            DATA = new decimal[TEXT_TYPE.ENUM_MAX];
        }
    }
}
