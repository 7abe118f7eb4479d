// Stand-in for Actipro SyntaxEditor 17.2: ActiproSoftware.Text.TextSnapshotOffset.
using System;

namespace ActiproSoftware.Text
{
    public struct TextSnapshotOffset
    {
        public TextSnapshotOffset(ITextSnapshot snapshot, int offset)
        {
            Snapshot = snapshot ?? throw new ArgumentNullException(nameof(snapshot));
            Offset = Math.Max(0, Math.Min(offset, snapshot.Length));
        }

        public ITextSnapshot Snapshot { get; }
        public int Offset { get; }
        public bool IsDeleted => Snapshot == null;
        public TextPosition Position => Snapshot.OffsetToPosition(Offset);
    }

    public enum TextRangeTrackingModes
    {
        Default
    }
}
