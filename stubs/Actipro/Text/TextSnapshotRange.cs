// Stand-in for Actipro SyntaxEditor 17.2: ActiproSoftware.Text.TextSnapshotRange.
using System;
using ActiproSoftware.Text.Implementation;

namespace ActiproSoftware.Text
{
    public struct TextSnapshotRange : IEquatable<TextSnapshotRange>
    {
        public TextSnapshotRange(ITextSnapshot snapshot, TextRange textRange)
        {
            Snapshot = snapshot ?? throw new ArgumentNullException(nameof(snapshot));
            TextRange = new TextRange(Clamp(snapshot, textRange.StartOffset), Clamp(snapshot, textRange.EndOffset));
        }

        public TextSnapshotRange(ITextSnapshot snapshot, int startOffset, int endOffset) : this(snapshot, new TextRange(startOffset, endOffset)) { }

        private static int Clamp(ITextSnapshot snapshot, int offset) => Math.Max(0, Math.Min(offset, snapshot.Length));

        public static TextSnapshotRange Deleted => default(TextSnapshotRange);

        public ITextSnapshot Snapshot { get; }
        public TextRange TextRange { get; }
        public int StartOffset => TextRange.StartOffset;
        public int EndOffset => TextRange.EndOffset;
        public int Length => TextRange.Length;
        public bool IsZeroLength => TextRange.IsZeroLength;
        public bool IsDeleted => Snapshot == null;
        public string Text => IsDeleted ? null : Snapshot.GetSubstring(TextRange);

        public TextSnapshotRange TranslateTo(ITextSnapshot snapshot, TextRangeTrackingModes trackingMode)
        {
            // The tracking mode argument is ignored in this stub, while Actipro's TranslateTo uses
            // it to decide how the range's edges move across edits.
            if (IsDeleted || snapshot == Snapshot)
                return this;
            int start = TextSnapshot.Translate(Snapshot, snapshot, StartOffset, false);
            return new TextSnapshotRange(snapshot, new TextRange(start, Math.Max(start, TextSnapshot.Translate(Snapshot, snapshot, EndOffset, true))));
        }

        public bool Equals(TextSnapshotRange other) => Snapshot == other.Snapshot && TextRange == other.TextRange;
        public override bool Equals(object obj) => obj is TextSnapshotRange r && Equals(r);
        public override int GetHashCode() => (Snapshot?.GetHashCode() ?? 0) ^ TextRange.GetHashCode();
        public static bool operator ==(TextSnapshotRange a, TextSnapshotRange b) => a.Equals(b);
        public static bool operator !=(TextSnapshotRange a, TextSnapshotRange b) => !a.Equals(b);
    }
}
