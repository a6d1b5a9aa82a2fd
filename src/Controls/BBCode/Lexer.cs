namespace CYSAREX.ControlLib.Controls.BBCode
{
    /// <summary>
    /// Source of the tokens that TokenBuffer reads; the last token it returns is Token.End.
    /// </summary>
    abstract class Lexer
    {
        public abstract Token NextToken();
    }
}
