/*
 * Sizes DATA to TUTORIAL_PANEL_TYPE.ENUM_MAX decimals, covering gap slots too.
 */
namespace TypeDefine
{
    public class TUTORIAL_PANEL_TYPE_DATA : BASE_VARIABLE
    {
        public TUTORIAL_PANEL_TYPE_DATA() : base()
        {
            DATA = new decimal[TUTORIAL_PANEL_TYPE.ENUM_MAX];
        }
    }
}
