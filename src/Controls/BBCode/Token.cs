namespace CYSAREX.ControlLib.Controls.BBCode
{
    /// <summary>
    /// One token of the stream; End, of type int.MaxValue, closes every stream.
    /// </summary>
    class Token
    {
        public static readonly Token End = new Token(int.MaxValue);

        public Token(int tokenType)
        {
            TokenType = tokenType;
        }

        public int TokenType { get; private set; }
    }
}
