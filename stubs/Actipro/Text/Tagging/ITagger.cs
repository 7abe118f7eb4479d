// Stand-in for Actipro SyntaxEditor 17.2: ActiproSoftware.Text.Tagging tags, taggers and tagger providers.
using System;
using System.Collections.Generic;

namespace ActiproSoftware.Text.Tagging
{
    public interface ITag
    {
    }

    public interface IClassificationTag : ITag
    {
        IClassificationType ClassificationType { get; }
    }

    public interface ITokenTag : IClassificationTag
    {
    }

    public interface ITagger<T> where T : ITag
    {
        IEnumerable<TagSnapshotRange<T>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter);
    }

    public interface ICodeDocumentTaggerProvider
    {
    }

    public class TagSnapshotRange<T> where T : ITag
    {
        public TagSnapshotRange(TextSnapshotRange snapshotRange, T tag)
        {
            SnapshotRange = snapshotRange;
            Tag = tag;
        }

        public TextSnapshotRange SnapshotRange { get; }
        public T Tag { get; }
    }

    public class TagsChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The range is discarded, unlike Actipro's class, which exposes it as SnapshotRange.
        /// </summary>
        public TagsChangedEventArgs(TextSnapshotRange snapshotRange)
        {
        }
    }
}
