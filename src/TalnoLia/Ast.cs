/*
 * Declares the value sets used to classify expression tokens: the token kind, the operator kind,
 * the associativity and the parenthesis side.
 */
namespace TalnoLia
{
	public enum TokenTypes
	{
		Operator,
		Parenthesis,
		Computable,
		Numeric,
		Variable,
	}

	internal enum Associativenesses
	{
		Left,
		Right,
	}

	internal enum OperatorTypes
	{
		Plus,
		Minus,
		Multiply,
		Divide,
		Assignment,
		Exclamation,
		Modulus,
		GreaterOrEqual,
		Greater,
		Equal,
		LessOrEqual,
		Less,
		NotEqual,
		And,
		Or,
	}

	internal enum ParenthesisTypes
	{
		Open,
		Close,
	}
}
