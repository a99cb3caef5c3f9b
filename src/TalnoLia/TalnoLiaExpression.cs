/*
 * Turns a text statement into a postfix token list once, then evaluates that list over decimal
 * values whenever asked. The constructor runs Tokenize, which sorts the characters into numbers,
 * names, parentheses and operators and decides which +, - and ! are unary, and then ToPostfix,
 * which reorders the tokens by precedence and associativity. Evaluate walks the list with a value
 * stack, reading and writing the variable table that SetVariable fills, so assignments stay in the
 * table for later calls. Some bad input throws at construction, and some only at evaluation, such
 * as an empty statement.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace TalnoLia
{
    /// <summary>
    /// Expression of a table column, such as "(KILL >= 10 && WIN > 0) || !PLAYED". Numbers,
    /// variable names, + - * / %, comparisons (&gt;= &gt; == &lt;= &lt; !=), &amp;&amp; ||, unary ! and -,
    /// = (assigns a variable) and parentheses. The statement is parsed once into postfix order;
    /// SetVariable fills the variables and Decision evaluates it, non-zero meaning true.
    /// </summary>
    public class TalnoLiaExpression
    {
        /// <summary>
        /// Tokenize sets Unary from the token before the operator. In Evaluate it chooses between
        /// Unary and Binary, and in ToPostfix it gives the operator top precedence and stops it
        /// from popping.
        /// </summary>
        class OperatorToken : Token
        {
            public OperatorTypes Operator;
            public bool Unary;
            public OperatorToken(OperatorTypes op, bool unary) : base(TokenTypes.Operator) { Operator = op; Unary = unary; }
        }

        class ParenthesisToken : Token
        {
            public ParenthesisTypes Parenthesis;
            public ParenthesisToken(ParenthesisTypes parenthesis) : base(TokenTypes.Parenthesis) { Parenthesis = parenthesis; }
        }

        class NumericToken : Token
        {
            public decimal Value;
            public NumericToken(decimal value) : base(TokenTypes.Numeric) { Value = value; }
        }

        class VariableToken : Token
        {
            public string Name;
            public VariableToken(string name) : base(TokenTypes.Variable) { Name = name; }
        }

        /// <summary>
        /// A value on the evaluation stack: a number, or a variable that an assignment can write.
        /// </summary>
        class ComputableToken : Token
        {
            public decimal Value;
            /// <summary>
            /// Name is set when the value was read from a variable or produced by an assignment. A
            /// null Name marks a computed value, which an assignment rejects as its target.
            /// </summary>
            public string Name;
            public ComputableToken(decimal value, string name) : base(TokenTypes.Computable) { Value = value; Name = name; }
        }

        List<Token> m_postfix = new List<Token>();
        /// <summary>
        /// SetVariable and Evaluate share this table, and it keeps its contents between
        /// evaluations, so a value written by "=" in one call is seen by the next.
        /// </summary>
        Dictionary<string, decimal> m_variables = new Dictionary<string, decimal>();

        public TalnoLiaExpression(string statement)
        {
            m_postfix = ToPostfix(Tokenize(statement));
        }

        public void SetVariable(string name, decimal value)
        {
            m_variables[name] = value;
        }

        public decimal Evaluate()
        {
            Stack<ComputableToken> stack = new Stack<ComputableToken>();
            foreach (Token token in m_postfix)
            {
                switch (token.Type)
                {
                    case TokenTypes.Numeric:
                        stack.Push(new ComputableToken(((NumericToken)token).Value, null));
                        break;
                    case TokenTypes.Variable:
                        {
                            string name = ((VariableToken)token).Name;
                            decimal value;
                            // Every name must already be in the table, even the target of an
                            // assignment: "X = 5" throws for an unknown X unless X was set first.
                            if (!m_variables.TryGetValue(name, out value))
                            {
                                throw new Exception("Expression: unknown variable " + name);
                            }
                            stack.Push(new ComputableToken(value, name));
                        }
                        break;
                    case TokenTypes.Operator:
                        {
                            OperatorToken op = (OperatorToken)token;
                            // Stack.Pop on an empty stack throws InvalidOperationException. For
                            // example, in "(A+)" the + finds only A, because Tokenize does not
                            // check what comes before ')'.
                            ComputableToken right = stack.Pop();
                            if (op.Unary)
                            {
                                stack.Push(new ComputableToken(Unary(op.Operator, right.Value), null));
                            }
                            else
                            {
                                ComputableToken left = stack.Pop();
                                if (op.Operator == OperatorTypes.Assignment)
                                {
                                    if (left.Name == null)
                                    {
                                        throw new Exception("Expression: assignment to a value");
                                    }
                                    // The result is pushed back carrying the target's name, so
                                    // assignments can chain. In "X = Y = 3", Y gets 3 and then X
                                    // gets 3.
                                    m_variables[left.Name] = right.Value;
                                    stack.Push(new ComputableToken(right.Value, left.Name));
                                }
                                else
                                {
                                    stack.Push(new ComputableToken(Binary(op.Operator, left.Value, right.Value), null));
                                }
                            }
                        }
                        break;
                }
            }

            // An empty statement leaves no values. "10KILL" tokenizes as the number 10 and the
            // name KILL with no operator between them, so it leaves two values.
            if (stack.Count != 1)
            {
                throw new Exception("Expression: malformed statement");
            }
            return stack.Pop().Value;
        }

        public bool Decision()
        {
            // Any non-zero result counts as true. For example, "KILL" alone with KILL set to 0.5
            // is true.
            return Evaluate() != 0;
        }

        static decimal Unary(OperatorTypes op, decimal value)
        {
            switch (op)
            {
                case OperatorTypes.Minus: return -value;
                case OperatorTypes.Plus: return value;
                // Gives 1 for 0 and 0 for any other value, so !3 is 0 and !0 is 1.
                case OperatorTypes.Exclamation: return value == 0 ? 1 : 0;
            }
            throw new Exception("Expression: " + op + " is not unary");
        }

        static decimal Binary(OperatorTypes op, decimal left, decimal right)
        {
            switch (op)
            {
                case OperatorTypes.Plus: return left + right;
                case OperatorTypes.Minus: return left - right;
                case OperatorTypes.Multiply: return left * right;
                // Decimal division and modulus by zero throw DivideByZeroException.
                case OperatorTypes.Divide: return left / right;
                case OperatorTypes.Modulus: return left % right;
                case OperatorTypes.GreaterOrEqual: return left >= right ? 1 : 0;
                case OperatorTypes.Greater: return left > right ? 1 : 0;
                case OperatorTypes.Equal: return left == right ? 1 : 0;
                case OperatorTypes.LessOrEqual: return left <= right ? 1 : 0;
                case OperatorTypes.Less: return left < right ? 1 : 0;
                case OperatorTypes.NotEqual: return left != right ? 1 : 0;
                // Both operands are evaluated before And or Or runs. So "B != 0 && A / B > 1" with
                // B = 0 still divides and throws, and an assignment on either side always takes
                // effect.
                case OperatorTypes.And: return (left != 0 && right != 0) ? 1 : 0;
                case OperatorTypes.Or: return (left != 0 || right != 0) ? 1 : 0;
            }
            throw new Exception("Expression: " + op + " is not binary");
        }

        /// <summary>
        /// A higher number binds tighter. For example, "A + B * C &gt;= 10" becomes A B C * + 10
        /// &gt;=.
        /// </summary>
        static int Precedence(OperatorToken op)
        {
            if (op.Unary)
            {
                // Unary operators bind tightest, so "-A * B" is (-A) * B and "!A && B" is (!A) &&
                // B.
                return 7;
            }

            switch (op.Operator)
            {
                case OperatorTypes.Multiply:
                case OperatorTypes.Divide:
                case OperatorTypes.Modulus:
                    return 6;
                case OperatorTypes.Plus:
                case OperatorTypes.Minus:
                    return 5;
                case OperatorTypes.GreaterOrEqual:
                case OperatorTypes.Greater:
                case OperatorTypes.LessOrEqual:
                case OperatorTypes.Less:
                    return 4;
                case OperatorTypes.Equal:
                case OperatorTypes.NotEqual:
                    return 3;
                case OperatorTypes.And:
                    return 2;
                case OperatorTypes.Or:
                    return 1;
                default:
                    // Assignment binds loosest, so in "X = A + 1" the sum is computed before it is
                    // assigned.
                    return 0;   // Assignment
            }
        }

        static Associativenesses Associativeness(OperatorToken op)
        {
            // Assignment is right-associative, so "X = Y = 3" groups as X = (Y = 3). Left
            // association would try to assign into the computed X = Y.
            return (op.Unary || op.Operator == OperatorTypes.Assignment) ? Associativenesses.Right : Associativenesses.Left;
        }

        static List<Token> Tokenize(string statement)
        {
            List<Token> tokens = new List<Token>();
            int i = 0;
            while (i < statement.Length)
            {
                char c = statement[i];
                if (char.IsWhiteSpace(c))
                {
                    ++i;
                    continue;
                }

                // Digits and dots are collected together. ".5" parses as 0.5, but "1.2.3" reaches
                // decimal.Parse, which throws FormatException.
                if (char.IsDigit(c) || c == '.')
                {
                    int start = i;
                    while (i < statement.Length && (char.IsDigit(statement[i]) || statement[i] == '.'))
                    {
                        ++i;
                    }
                    // With InvariantCulture the dot is the decimal separator whatever the
                    // machine's culture is.
                    tokens.Add(new NumericToken(decimal.Parse(statement.Substring(start, i - start), CultureInfo.InvariantCulture)));
                    continue;
                }

                // A name starts with a letter or underscore and may contain digits after that. So
                // "K2" is one name, while "2K" is the number 2 followed by the name K.
                if (char.IsLetter(c) || c == '_')
                {
                    int start = i;
                    while (i < statement.Length && (char.IsLetterOrDigit(statement[i]) || statement[i] == '_'))
                    {
                        ++i;
                    }
                    tokens.Add(new VariableToken(statement.Substring(start, i - start)));
                    continue;
                }

                // Parentheses are not matched here; ToPostfix checks that they balance.
                if (c == '(' || c == ')')
                {
                    tokens.Add(new ParenthesisToken(c == '(' ? ParenthesisTypes.Open : ParenthesisTypes.Close));
                    ++i;
                    continue;
                }

                // A + - or ! with no value before it is unary.
                Token last = tokens.Count == 0 ? null : tokens[tokens.Count - 1];
                bool afterValue = last != null && (last.Type == TokenTypes.Numeric || last.Type == TokenTypes.Variable
                    || (last.Type == TokenTypes.Parenthesis && ((ParenthesisToken)last).Parenthesis == ParenthesisTypes.Close));
                // The two-character operators are tried first, so ">=" is not split into '>' and a
                // stray '='.
                string two = i + 1 < statement.Length ? statement.Substring(i, 2) : string.Empty;

                OperatorTypes op;
                int length = 2;
                switch (two)
                {
                    case ">=": op = OperatorTypes.GreaterOrEqual; break;
                    case "<=": op = OperatorTypes.LessOrEqual; break;
                    case "==": op = OperatorTypes.Equal; break;
                    case "!=": op = OperatorTypes.NotEqual; break;
                    case "&&": op = OperatorTypes.And; break;
                    case "||": op = OperatorTypes.Or; break;
                    default:
                        length = 1;
                        switch (c)
                        {
                            case '+': op = OperatorTypes.Plus; break;
                            case '-': op = OperatorTypes.Minus; break;
                            case '*': op = OperatorTypes.Multiply; break;
                            case '/': op = OperatorTypes.Divide; break;
                            case '%': op = OperatorTypes.Modulus; break;
                            case '>': op = OperatorTypes.Greater; break;
                            case '<': op = OperatorTypes.Less; break;
                            case '=': op = OperatorTypes.Assignment; break;
                            case '!': op = OperatorTypes.Exclamation; break;
                            default: throw new Exception("Expression: unexpected '" + c + "'");
                        }
                        break;
                }

                // Only a one-character +, - or ! with no value before it is unary, as in "-A",
                // "(-A)" or "A * -B". Other cases throw: a binary operator with no value before it
                // ("* A", "A && && B", or "!=" at the start), and '!' directly after a value ("A
                // !B").
                bool unary = !afterValue && length == 1 && (op == OperatorTypes.Plus || op == OperatorTypes.Minus || op == OperatorTypes.Exclamation);
                if (!unary && (!afterValue || op == OperatorTypes.Exclamation))
                {
                    throw new Exception("Expression: operator '" + statement.Substring(i, length) + "' out of place");
                }
                tokens.Add(new OperatorToken(op, unary));
                i += length;
            }

            return tokens;
        }

        /// <summary>
        /// Shunting-yard: orders the tokens so each operator follows its operands.
        /// </summary>
        static List<Token> ToPostfix(List<Token> tokens)
        {
            List<Token> output = new List<Token>();
            Stack<Token> stack = new Stack<Token>();
            foreach (Token token in tokens)
            {
                switch (token.Type)
                {
                    case TokenTypes.Numeric:
                    case TokenTypes.Variable:
                        output.Add(token);
                        break;
                    case TokenTypes.Operator:
                        {
                            OperatorToken op = (OperatorToken)token;
                            // '(' is not an operator token, so the loop stops there. Operators
                            // inside parentheses never pop the ones outside.
                            while (stack.Count > 0 && stack.Peek().Type == TokenTypes.Operator)
                            {
                                OperatorToken top = (OperatorToken)stack.Peek();
                                // A unary operator's operand has not been read yet, so it pops
                                // nothing. "A * -B" keeps '*' on the stack and gives A B - *.
                                if (op.Unary)
                                {
                                    break;
                                }
                                // Pops on higher precedence, or on equal precedence with left
                                // association. For example, "A - B - C" gives A B - C -, that is
                                // (A - B) - C.
                                if (Precedence(top) > Precedence(op) || (Precedence(top) == Precedence(op) && Associativeness(op) == Associativenesses.Left))
                                {
                                    output.Add(stack.Pop());
                                }
                                else
                                {
                                    break;
                                }
                            }
                            stack.Push(op);
                        }
                        break;
                    case TokenTypes.Parenthesis:
                        if (((ParenthesisToken)token).Parenthesis == ParenthesisTypes.Open)
                        {
                            stack.Push(token);
                        }
                        else
                        {
                            while (stack.Count > 0 && stack.Peek().Type == TokenTypes.Operator)
                            {
                                output.Add(stack.Pop());
                            }
                            if (stack.Count == 0)
                            {
                                throw new Exception("Expression: unbalanced ')'");
                            }
                            // Drops the '(' itself; parentheses never reach the postfix list.
                            stack.Pop();
                        }
                        break;
                }
            }

            while (stack.Count > 0)
            {
                // A '(' still on the stack at the end was never closed.
                if (stack.Peek().Type == TokenTypes.Parenthesis)
                {
                    throw new Exception("Expression: unbalanced '('");
                }
                output.Add(stack.Pop());
            }

            return output;
        }
    }
}
