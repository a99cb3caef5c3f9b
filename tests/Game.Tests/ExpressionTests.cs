/*
 * Tests the statement evaluator: operator precedence and associativity, assignment into variables,
 * named conditions read from a data array by index, and the exceptions raised for malformed input.
 * Eval builds a new expression on each call and sets no variables.
 */
using System;
using TalnoLia;
using TypeDefine;
using Xunit;

namespace Game.Tests
{
    public class ExpressionTests
    {
        static decimal Eval(string statement) { return new TalnoLiaExpression(statement).Evaluate(); }

        [Fact]
        public void Arithmetic_FollowsPrecedenceLeftAssociativityParenthesesAndUnaryMinus()
        {
            // Worked as 2 + 3*4 - (10/5)%3 = 2 + 12 - 2 = 12, so / and % share one level and group
            // left to right.
            Assert.Equal(12m, Eval("2 + 3 * 4 - 10 / 5 % 3"));
            Assert.Equal(3m, Eval("10 - 4 - 3"));
            Assert.Equal(20m, Eval("(2 + 3) * 4"));
            Assert.Equal(-6m, Eval("-2 * 3"));
            // Unary minus before a bracket: 5 - -(-3) = 5 - 3 = 2.
            Assert.Equal(2m, Eval("5 - -(1 - 4)"));
            Assert.Equal(1.5m, Eval("0.5 * 3"));
        }

        [Fact]
        public void Decisions_BindComparisonsBeforeEqualityBeforeAndBeforeOr()
        {
            // Read as (1 < 2) == 1, which is 1; binding == first would give 1 < 0, which is 0.
            Assert.Equal(1m, Eval("1 < 2 == 1"));
            // Read as 1 || (0 && 0), which is 1; grouping left to right would give 0.
            Assert.Equal(1m, Eval("1 || 0 && 0"));
            Assert.Equal(0m, Eval("!1 || 0"));
            Assert.Equal(1m, Eval("2 + 1 >= 3 && 4 != 5"));
        }

        [Fact]
        public void Assignment_IsRightAssociativeAndWritesTheVariables()
        {
            var e = new TalnoLiaExpression("A = B = C * 2");
            e.SetVariable("A", 0);
            e.SetVariable("B", 0);
            e.SetVariable("C", 4);
            Assert.Equal(8m, e.Evaluate());
            e.SetVariable("C", 1);
            Assert.Equal(2m, e.Evaluate());
            Assert.Throws<Exception>(() => Eval("3 = 2"));
        }

        [Fact]
        public void LogicalExpression_FillsEachNameFromItsDataIndex()
        {
            var check = new LogicalExpression<BASE_VARIABLE>("(KILL >= 10 && WIN > 0) || !PLAYED",
                new[] { "KILL", "WIN", "PLAYED" }, new[] { 2, 0, 1 });
            // The indices {2,0,1} map KILL, WIN and PLAYED to DATA[2], DATA[0] and DATA[1], so
            // here they are 10, 1 and 1.
            Assert.True(check.Check(new BASE_VARIABLE { DATA = new decimal[] { 1, 1, 10 } }));
            Assert.False(check.Check(new BASE_VARIABLE { DATA = new decimal[] { 1, 1, 9 } }));
            Assert.True(check.Check(new BASE_VARIABLE { DATA = new decimal[] { 0, 0, 0 } }));
        }

        [Theory]
        [InlineData("(1 + 2")]
        [InlineData("1 + 2)")]
        [InlineData("2 * * 3")]
        [InlineData("2 $ 3")]
        [InlineData("2 3")]
        [InlineData("UNSET + 1")]
        public void MalformedStatementsAndUnknownVariables_Throw(string statement)
        {
            Assert.Throws<Exception>(() => Eval(statement));
        }
    }
}
