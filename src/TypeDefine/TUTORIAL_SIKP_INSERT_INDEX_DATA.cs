/*
 * Sizes the inherited DATA to TUTORIAL_SIKP_INSERT_INDEX.ENUM_MAX decimals at each construction.
 */
namespace TypeDefine
{
    public class TUTORIAL_SIKP_INSERT_INDEX_DATA : BASE_VARIABLE
    {
        public TUTORIAL_SIKP_INSERT_INDEX_DATA() : base()
        {
            DATA = new decimal[TUTORIAL_SIKP_INSERT_INDEX.ENUM_MAX];
        }
    }
}
