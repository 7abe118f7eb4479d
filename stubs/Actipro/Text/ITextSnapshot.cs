// Stand-in for Actipro SyntaxEditor 17.2: ActiproSoftware.Text.ITextSnapshot, ITextSnapshotLine, ITextSnapshotLineCollection.
using System.Collections.Generic;

namespace ActiproSoftware.Text
{
    /// <summary>
    /// Declares only some of the members of Actipro's ITextSnapshot.
    /// </summary>
    public interface ITextSnapshot
    {
        ITextDocument Document { get; }
        string Text { get; }
        int Length { get; }
        ITextSnapshotLineCollection Lines { get; }
        TextRange TextRange { get; }
        TextSnapshotRange SnapshotRange { get; }
        string GetSubstring(TextRange textRange);
        string GetSubstring(int offset, int length);
        TextPosition OffsetToPosition(int offset);
        int PositionToOffset(TextPosition position);
        ITextSnapshotReader GetReader(int offset);
        ITextChange CreateTextChange(ITextChangeType type, TextChangeOptions options);
    }

    public interface ITextSnapshotLine
    {
        int StartOffset { get; }
        string Text { get; }
        int FirstNonWhitespaceCharacterOffset { get; }
        int IndentAmount { get; }
    }

    public interface ITextSnapshotLineCollection : IReadOnlyList<ITextSnapshotLine>
    {
        int IndexOf(int offset);
    }
}
