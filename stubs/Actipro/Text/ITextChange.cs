// Stand-in for Actipro SyntaxEditor 17.2: ActiproSoftware.Text text changes (ITextChange, operations, change types and options).
using System.Collections.Generic;

namespace ActiproSoftware.Text
{
    public interface ITextChange
    {
        IList<ITextChangeOperation> Operations { get; }
        void InsertText(int offset, string text);
        void DeleteText(TextRange textRange);
        void ReplaceText(TextRange textRange, string text);
        bool Apply();
    }

    public interface ITextChangeOperation
    {
        int StartOffset { get; }
        string DeletedText { get; }
        string InsertedText { get; }
        int InsertionEndOffset { get; }
    }

    public interface ITextChangeType
    {
    }

    /// <summary>
    /// Only three change types here; Actipro's TextChangeTypes defines many more, such as Typing
    /// and Paste.
    /// </summary>
    public static class TextChangeTypes
    {
        private sealed class ChangeType : ITextChangeType
        {
        }

        public static readonly ITextChangeType AutoFormat = new ChangeType();
        public static readonly ITextChangeType AutoIndent = new ChangeType();
        public static readonly ITextChangeType Custom = new ChangeType();
    }

    public enum TextChangeOffsetDelta
    {
        None,
        SequentialOnly
    }

    public class TextChangeOptions
    {
        public TextChangeOffsetDelta OffsetDelta { get; set; }
        public bool RetainSelection { get; set; }
    }
}
