// Stand-in for Actipro SyntaxEditor 17.2: the text change implementation behind ActiproSoftware.Text.ITextChange.
using System;
using System.Collections.Generic;
using System.Text;

namespace ActiproSoftware.Text.Implementation
{
    internal sealed class TextChange : ITextChange
    {
        private readonly TextSnapshot snapshot;
        private readonly StringBuilder text;
        private readonly bool sequential;
        private int delta;

        /// <summary>
        /// The change type argument is ignored here and RetainSelection is never read, unlike
        /// Actipro, whose text changes keep their type.
        /// </summary>
        internal TextChange(TextSnapshot snapshot, ITextChangeType type, TextChangeOptions options)
        {
            this.snapshot = snapshot;
            sequential = options?.OffsetDelta == TextChangeOffsetDelta.SequentialOnly;
            text = new StringBuilder(snapshot.Text);
        }

        public IList<ITextChangeOperation> Operations { get; } = new List<ITextChangeOperation>();

        public void InsertText(int offset, string text) => ReplaceText(new TextRange(offset), text);

        public void DeleteText(TextRange textRange) => ReplaceText(textRange, string.Empty);

        public void ReplaceText(TextRange textRange, string newText)
        {
            newText = TextDocument.Normalize(newText);
            int start = textRange.FirstOffset + (sequential ? delta : 0);
            start = Math.Max(0, Math.Min(start, text.Length));
            int length = Math.Min(textRange.Length, text.Length - start);
            if (length == 0 && newText.Length == 0)
                return;
            var deleted = text.ToString(start, length);
            text.Remove(start, length).Insert(start, newText);
            delta += newText.Length - length;
            Operations.Add(new Operation(start, deleted, newText));
        }

        public bool Apply()
        {
            var document = snapshot.Document as TextDocument;
            if (document == null || document.CurrentSnapshot != snapshot || document.IsReadOnly)
                return false;
            if (Operations.Count > 0)
                document.ApplyChange(this, text.ToString());
            return true;
        }

        private sealed class Operation : ITextChangeOperation
        {
            public Operation(int startOffset, string deletedText, string insertedText)
            {
                StartOffset = startOffset;
                DeletedText = deletedText;
                InsertedText = insertedText;
            }

            public int StartOffset { get; }
            public string DeletedText { get; }
            public string InsertedText { get; }
            public int InsertionEndOffset => StartOffset + InsertedText.Length;
        }
    }
}
