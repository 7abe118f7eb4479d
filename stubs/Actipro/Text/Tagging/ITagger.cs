// Stand-in for Actipro SyntaxEditor 17.2: ActiproSoftware.Text.Tagging tags, taggers and tagger providers.
using System;
using System.Collections.Generic;
using ActiproSoftware.Text.Lexing;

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
        IToken Token { get; }
    }

    public interface ITagger<T> where T : ITag
    {
        event EventHandler<TagsChangedEventArgs> TagsChanged;
        IEnumerable<TagSnapshotRange<T>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter);
    }

    public interface ICodeDocumentTaggerProvider
    {
        ITagger<T> GetTagger<T>(ICodeDocument document) where T : ITag;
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
        public TagsChangedEventArgs(TextSnapshotRange snapshotRange)
        {
            SnapshotRange = snapshotRange;
        }

        public TextSnapshotRange SnapshotRange { get; }
    }
}
