// Stand-in for Actipro SyntaxEditor 17.2: ActiproSoftware.Text.ITextSnapshotReader and its options.
using ActiproSoftware.Text.Lexing;

namespace ActiproSoftware.Text
{
    public interface ITextSnapshotReader
    {
        ITextSnapshot Snapshot { get; }
        ITextSnapshotReaderOptions Options { get; }
        int Offset { get; set; }
        IToken Token { get; }
        string TokenText { get; }
        bool IsAtTokenStart { get; }
        bool IsAtSnapshotStart { get; }
        IToken ReadToken();
        IToken PeekToken();
        bool GoToNextToken();
        bool GoToPreviousTokenWithId(int id);
        void GoToCurrentTokenStart();
    }

    public interface ITextSnapshotReaderOptions
    {
        TextScanDirection? PrimaryScanDirection { get; set; }
        int InitialTokenLoadBufferLength { get; set; }
        int DefaultTokenLoadBufferLength { get; set; }
    }

    /// <summary>
    /// Only Forward here; Actipro's TextScanDirection also has Backward.
    /// </summary>
    public enum TextScanDirection
    {
        Forward
    }
}
