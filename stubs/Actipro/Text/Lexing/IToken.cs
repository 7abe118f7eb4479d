// Stand-in for Actipro SyntaxEditor 17.2: ActiproSoftware.Text.Lexing.IToken and ILexer.
using System.Collections.Generic;

namespace ActiproSoftware.Text.Lexing
{
    public interface IToken
    {
        int Id { get; }
        int StartOffset { get; }
        int EndOffset { get; }
        TextRange TextRange { get; }
        TextPositionRange PositionRange { get; }
        IClassificationType ClassificationType { get; }
    }

    public interface ILexer
    {
        /// <summary>
        /// Actipro's ILexer has no such method; it lexes a snapshot range into an ILexerTarget.
        /// </summary>
        IList<IToken> Tokenize(string text);
    }
}
