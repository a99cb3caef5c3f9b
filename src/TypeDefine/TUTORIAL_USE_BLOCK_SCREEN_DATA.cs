/*
 * Sizes DATA to TUTORIAL_USE_BLOCK_SCREEN.ENUM_MAX decimals, one per value from NONE to OFF.
 */
namespace TypeDefine
{
    public class TUTORIAL_USE_BLOCK_SCREEN_DATA : BASE_VARIABLE
    {
        public TUTORIAL_USE_BLOCK_SCREEN_DATA() : base()
        {
            DATA = new decimal[TUTORIAL_USE_BLOCK_SCREEN.ENUM_MAX];
        }
    }
}
