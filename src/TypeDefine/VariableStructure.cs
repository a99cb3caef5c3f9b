/*
 * A LogicalExpression pairs a parsed statement with variable names and indices into a
 * BASE_VARIABLE's DATA array. Check binds each name to its value, then evaluates the statement.
 */
using TalnoLia;

namespace TypeDefine
{
   	public class BASE_VARIABLE
    {
        public decimal[]    DATA;
    }

    public class LogicalExpression<T> where T : BASE_VARIABLE
    {
        public LogicalExpression(string statement, string[] variableName, int[] variable)
        {
            m_statement = new TalnoLiaExpression(statement);
            
            m_variableName = variableName;
            m_variable = variable;
        }

       /// <summary>
       /// 해당 조건을 충족하는가?
       /// </summary>
       public bool Check(T data)
        {
            // Name i takes DATA at index i of m_variable, and these bindings stay on the shared
            // statement between calls.
            for(int i=0, max=m_variableName.Length; i<max; ++i)
            {
				m_statement.SetVariable(m_variableName[i], data.DATA[m_variable[i]]);
            }
            return m_statement.Decision();
        }

        TalnoLiaExpression m_statement;
        string[] m_variableName;
        int[] m_variable;

        /// <summary>
        /// 이 LogicalExpression이 사용하는 변수의 인덱스 리스트
        /// </summary>
        public int[] GetUsedVariableIndex()
        {
            // Returns the stored array itself, so changing it changes what Check reads.
            return m_variable;
        }
    }
}
