/// ************************************************************
/// This File is auto generated. Don't edit this directly.
/// TYPEDEFINE_GAME_SCORE_TYPE.cs
/// ************************************************************

using System.Xml.Serialization;
using System.Xml.Schema;

namespace TypeDefine {
	public class DEFINE_GAME_SCORE_TYPE_DATA : BASE_VARIABLE {
		public DEFINE_GAME_SCORE_TYPE_DATA() {
			// Table length follows DEFINE_GAME_SCORE_TYPE.ENUM_MAX, read once when the object is
			// built.
			DATA = new decimal[(int)DEFINE_GAME_SCORE_TYPE.ENUM_MAX];
		}
	}

}
