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
        string Key { get; }
    }

    public static class TextChangeTypes
    {
        private sealed class ChangeType : ITextChangeType
        {
            public ChangeType(string key) { Key = key; }
            public string Key { get; }
        }

        public static readonly ITextChangeType AutoFormat = new ChangeType("AutoFormat");
        public static readonly ITextChangeType AutoIndent = new ChangeType("AutoIndent");
        public static readonly ITextChangeType Custom = new ChangeType("Custom");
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
