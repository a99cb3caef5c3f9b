/*
 * Holds the kind of one token as a public TokenTypes field, set by the constructor.
 */
using System;

namespace TalnoLia
{
    /// <summary>
    /// XML Token
    /// </summary>
    public class Token
    {
        public TokenTypes Type;

        public Token(TokenTypes type)
        {
            Type = type;
        }
    }
}
