// Stand-in for Actipro SyntaxEditor 17.2: the snapshot, line and buffer reader implementations behind ActiproSoftware.Text.ITextSnapshot.
using System;
using System.Collections;
using System.Collections.Generic;
using ActiproSoftware.Text.Lexing;

namespace ActiproSoftware.Text.Implementation
{
    internal sealed class TextSnapshot : ITextSnapshot, ITextSnapshotLineCollection
    {
        private readonly List<int> lineStarts;
        private ILexer tokensLexer;
        private IList<IToken> tokens;

        internal TextSnapshot(ITextDocument document, string text, TextSnapshot previous, TextChange change)
        {
            Document = document;
            Text = text;
            Previous = previous;
            Change = change;
            lineStarts = GetLineStarts(text);
        }

        internal TextSnapshot Previous { get; }
        internal TextChange Change { get; }

        public ITextDocument Document { get; }
        public string Text { get; }
        public int Length => Text.Length;
        public ITextSnapshotLineCollection Lines => this;
        public TextRange TextRange => new TextRange(0, Length);
        public TextSnapshotRange SnapshotRange => new TextSnapshotRange(this, TextRange);

        public string GetSubstring(TextRange textRange) => GetSubstring(textRange.FirstOffset, textRange.Length);

        public string GetSubstring(int offset, int length)
        {
            offset = Math.Max(0, Math.Min(offset, Length));
            return Text.Substring(offset, Math.Max(0, Math.Min(length, Length - offset)));
        }

        public TextPosition OffsetToPosition(int offset) => ToPosition(lineStarts, Math.Max(0, Math.Min(offset, Length)));

        public int PositionToOffset(TextPosition position)
        {
            if (position.Line < 0)
                return 0;
            if (position.Line >= lineStarts.Count)
                return Length;
            int end = position.Line + 1 < lineStarts.Count ? lineStarts[position.Line + 1] - 1 : Length;
            return Math.Max(lineStarts[position.Line], Math.Min(lineStarts[position.Line] + position.Character, end));
        }

        public ITextSnapshotReader GetReader(int offset) => new TextSnapshotReader(this, offset);

        public ITextChange CreateTextChange(ITextChangeType type, TextChangeOptions options) => new TextChange(this, type, options);

        internal IList<IToken> GetTokens() => GetTokens((Document as ICodeDocument)?.Language?.GetService<ILexer>());

        // The tokens of this text by a lexer, lexed once for the readers, the taggers and the parser.
        internal IList<IToken> GetTokens(ILexer lexer)
        {
            if (tokens == null || lexer != tokensLexer)
            {
                tokensLexer = lexer;
                tokens = lexer != null ? lexer.Tokenize(Text) : new IToken[0];
            }
            return tokens;
        }

        // Line starts of a text, and an offset's line and character by them (the lexer uses both too).
        internal static List<int> GetLineStarts(string text)
        {
            var lineStarts = new List<int> { 0 };
            for (int i = 0; i < text.Length; i++)
                if (text[i] == '\n')
                    lineStarts.Add(i + 1);
            return lineStarts;
        }

        private static int LineIndex(List<int> lineStarts, int offset)
        {
            int index = lineStarts.BinarySearch(offset);
            return index >= 0 ? index : ~index - 1;
        }

        internal static TextPosition ToPosition(List<int> lineStarts, int offset)
        {
            int line = LineIndex(lineStarts, offset);
            return new TextPosition(line, offset - lineStarts[line]);
        }

        internal static int Translate(ITextSnapshot from, ITextSnapshot to, int offset, bool isEnd)
        {
            var chain = new Stack<TextChange>();
            for (var s = to as TextSnapshot; s != null && s != from; s = s.Previous)
                if (s.Change != null)
                    chain.Push(s.Change);
                else
                    chain.Clear();
            foreach (var change in chain)
                foreach (var op in change.Operations)
                {
                    int start = op.StartOffset, deleted = op.DeletedText.Length, inserted = op.InsertedText.Length;
                    if (offset < start || offset == start && isEnd && deleted == 0)
                        continue;
                    offset = offset >= start + deleted ? offset + inserted - deleted : isEnd ? start + inserted : start;
                }
            return Math.Max(0, Math.Min(offset, to.Length));
        }

        // ITextSnapshotLineCollection
        public int Count => lineStarts.Count;

        public ITextSnapshotLine this[int index] => new TextSnapshotLine(this, lineStarts[index], index + 1 < lineStarts.Count ? lineStarts[index + 1] - 1 : Length);

        public int IndexOf(int offset) => LineIndex(lineStarts, offset);

        public IEnumerator<ITextSnapshotLine> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
                yield return this[i];
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    internal sealed class TextSnapshotLine : ITextSnapshotLine
    {
        private readonly ITextSnapshot snapshot;
        private readonly int endOffset;

        internal TextSnapshotLine(ITextSnapshot snapshot, int startOffset, int endOffset)
        {
            this.snapshot = snapshot;
            StartOffset = startOffset;
            this.endOffset = endOffset;
        }

        public int StartOffset { get; }
        public string Text => snapshot.GetSubstring(StartOffset, endOffset - StartOffset);

        public int FirstNonWhitespaceCharacterOffset
        {
            get
            {
                int offset = StartOffset;
                while (offset < endOffset && char.IsWhiteSpace(snapshot.Text[offset]))
                    offset++;
                return offset;
            }
        }

        public int IndentAmount =>
            GetColumns(snapshot.GetSubstring(new TextRange(StartOffset, FirstNonWhitespaceCharacterOffset)), snapshot.Document?.TabSize ?? 4);

        // The columns a text takes, a tab going on to the next tab stop (the caret's column too).
        internal static int GetColumns(string text, int tabSize)
        {
            int column = 0;
            foreach (char c in text)
                column = c == '\t' ? column + tabSize - column % tabSize : column + 1;
            return column;
        }
    }

    /// <summary>
    /// Only holds the snapshot; Actipro's buffer reader also reads the text character by character.
    /// </summary>
    internal sealed class TextBufferReader : ITextBufferReader
    {
        internal TextBufferReader(ITextSnapshot snapshot)
        {
            Snapshot = snapshot;
        }

        public ITextSnapshot Snapshot { get; }
    }
}
