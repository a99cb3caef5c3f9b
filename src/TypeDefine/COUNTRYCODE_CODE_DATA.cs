/*****************************************************************************************************
 * 国定義
 *****************************************************************************************************/
using System.Xml.Serialization;

namespace TypeDefine 
{
    public class COUNTRYCODE_CODE_DATA : BASE_VARIABLE
    {
        public COUNTRYCODE_CODE_DATA()
        {
            // Allocates DATA with COUNTRYCODE_CODE.ENUM_MAX decimal entries, indices 0 to ENUM_MAX
            // - 1, each zero until set.
            DATA = new decimal[COUNTRYCODE_CODE.ENUM_MAX];
        }
    }
}
