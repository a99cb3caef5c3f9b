/*
 * Sizes DATA to TUTORIAL_USE_TAB_BUTTON.ENUM_MAX decimals, one per value up to OFF.
 */
namespace TypeDefine
{
    public class TUTORIAL_USE_TAB_BUTTON_DATA : BASE_VARIABLE
    {
        public TUTORIAL_USE_TAB_BUTTON_DATA() : base()
        {
            DATA = new decimal[TUTORIAL_USE_TAB_BUTTON.ENUM_MAX];
        }
    }
}
