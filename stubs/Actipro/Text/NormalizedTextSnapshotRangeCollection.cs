// Stand-in for Actipro SyntaxEditor 17.2: ActiproSoftware.Text.NormalizedTextSnapshotRangeCollection.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ActiproSoftware.Text
{
    public class NormalizedTextSnapshotRangeCollection : ReadOnlyCollection<TextSnapshotRange>
    {
        public NormalizedTextSnapshotRangeCollection(TextSnapshotRange snapshotRange) : this(new[] { snapshotRange }) { }

        public NormalizedTextSnapshotRangeCollection(IEnumerable<TextSnapshotRange> snapshotRanges) : base(Normalize(snapshotRanges)) { }

        private static IList<TextSnapshotRange> Normalize(IEnumerable<TextSnapshotRange> snapshotRanges)
        {
            var result = new List<TextSnapshotRange>();
            foreach (var range in snapshotRanges.OrderBy(r => r.TextRange.FirstOffset))
            {
                int start = range.TextRange.FirstOffset, end = range.TextRange.LastOffset;
                var last = result.Count - 1;
                if (last >= 0 && start <= result[last].EndOffset)
                    result[last] = new TextSnapshotRange(range.Snapshot, result[last].StartOffset, Math.Max(end, result[last].EndOffset));
                else
                    result.Add(new TextSnapshotRange(range.Snapshot, start, end));
            }
            return result;
        }
    }
}
