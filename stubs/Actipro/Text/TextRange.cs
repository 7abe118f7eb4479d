// Stand-in for Actipro SyntaxEditor 17.2: ActiproSoftware.Text.TextRange.
using System;

namespace ActiproSoftware.Text
{
    public struct TextRange : IEquatable<TextRange>
    {
        public TextRange(int offset) : this(offset, offset) { }

        public TextRange(int startOffset, int endOffset)
        {
            StartOffset = startOffset;
            EndOffset = endOffset;
        }

        public int StartOffset { get; }
        public int EndOffset { get; }
        public int FirstOffset => Math.Min(StartOffset, EndOffset);
        public int LastOffset => Math.Max(StartOffset, EndOffset);
        public int Length => Math.Abs(EndOffset - StartOffset);
        public bool IsZeroLength => StartOffset == EndOffset;

        public static TextRange FromSpan(int offset, int length) => new TextRange(offset, offset + length);

        public bool Equals(TextRange other) => StartOffset == other.StartOffset && EndOffset == other.EndOffset;
        public override bool Equals(object obj) => obj is TextRange r && Equals(r);
        public override int GetHashCode() => StartOffset * 397 ^ EndOffset;
        public static bool operator ==(TextRange a, TextRange b) => a.Equals(b);
        public static bool operator !=(TextRange a, TextRange b) => !a.Equals(b);
    }
}
