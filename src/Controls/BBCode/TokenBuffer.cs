/*
 * Reads all of a lexer's tokens into a list up front, through the first one whose type is
 * int.MaxValue. A parser can then peek ahead with LA and advance with Consume.
 */
using System;
using System.Collections.Generic;

namespace CYSAREX.ControlLib.Controls.BBCode
{
    class TokenBuffer
    {
        private int position;
        private List<Token> tokens = new List<Token>();

        public TokenBuffer(Lexer lexer)
        {
            if (lexer == null)
                throw new ArgumentNullException("lexer");

            Token tok;
            do { tok = lexer.NextToken(); tokens.Add(tok); }
            while (tok.TokenType != int.MaxValue);
        }

        /// <summary>
        /// LA(1) is the current token. For example, at position 3, LA(2) reads index 4. Beyond the
        /// list it returns Token.End.
        /// </summary>
        public Token LA(int count) { int index = position + count - 1; return index < tokens.Count ? tokens[index] : Token.End; }
        public void Consume() { position++; }
    }
}
