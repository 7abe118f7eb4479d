// Stand-in for Actipro SyntaxEditor 17.2: ActiproSoftware.Text.Tagging.Implementation taggers (TaggerBase, TokenTagger), ClassificationTag and TaggerProviderBase.
using System;
using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Text.Lexing;
using ActiproSoftware.Text.Utility;

namespace ActiproSoftware.Text.Tagging.Implementation
{
    public abstract class TaggerBase<T> : ITagger<T> where T : ITag
    {
        /// <summary>
        /// The key and orderings are ignored here, while Actipro uses them to place this tagger
        /// among other taggers.
        /// </summary>
        protected TaggerBase(string key, IEnumerable<Ordering> orderings, ICodeDocument document)
        {
            if (document == null)
                throw new ArgumentNullException(nameof(document));
        }

        public abstract IEnumerable<TagSnapshotRange<T>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter);

        /// <summary>
        /// OnTagsChanged does nothing in this stub, which has no TagsChanged event, while Actipro's
        /// TaggerBase raises that event from it.
        /// </summary>
        protected virtual void OnTagsChanged(TagsChangedEventArgs e)
        {
        }

        protected virtual void OnClosed()
        {
        }
    }

    public class TokenTagger : TaggerBase<ITokenTag>, ITagger<IClassificationTag>
    {
        public TokenTagger(ICodeDocument document) : base("Token", null, document)
        {
        }

        public override IEnumerable<TagSnapshotRange<ITokenTag>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter)
        {
            foreach (var snapshotRange in snapshotRanges)
            {
                var tokens = (snapshotRange.Snapshot as TextSnapshot)?.GetTokens() ?? new IToken[0];
                foreach (var token in tokens)
                    if (token.ClassificationType != null && token.EndOffset > snapshotRange.StartOffset && token.StartOffset < snapshotRange.EndOffset)
                        yield return new TagSnapshotRange<ITokenTag>(new TextSnapshotRange(snapshotRange.Snapshot, token.TextRange), new TokenTag(token));
            }
        }

        IEnumerable<TagSnapshotRange<IClassificationTag>> ITagger<IClassificationTag>.GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter) =>
            GetTags(snapshotRanges, parameter).Select(t => new TagSnapshotRange<IClassificationTag>(t.SnapshotRange, t.Tag));

        private sealed class TokenTag : ClassificationTag, ITokenTag
        {
            public TokenTag(IToken token) : base(token.ClassificationType)
            {
            }
        }
    }

    public class ClassificationTag : IClassificationTag
    {
        public ClassificationTag(IClassificationType classificationType)
        {
            ClassificationType = classificationType;
        }

        public IClassificationType ClassificationType { get; }
    }

    public abstract class TaggerProviderBase<T>
    {
    }
}
