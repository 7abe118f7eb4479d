// Stand-in for Actipro SyntaxEditor 17.2: ActiproSoftware.Text.Lexing.IToken and ILexer.
using System.Collections.Generic;

namespace ActiproSoftware.Text.Lexing
{
    public interface IToken
    {
        int Id { get; }
        string Key { get; }
        int StartOffset { get; }
        int EndOffset { get; }
        int Length { get; }
        TextRange TextRange { get; }
        TextPosition StartPosition { get; }
        TextPosition EndPosition { get; }
        TextPositionRange PositionRange { get; }
        IClassificationType ClassificationType { get; }
    }

    public interface ILexer
    {
        IList<IToken> Tokenize(string text);
    }
}
