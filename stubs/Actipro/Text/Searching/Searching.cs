// Stand-in for Actipro SyntaxEditor 17.2: ActiproSoftware.Text.Searching (search options, results, result sets; find all and replace all).
using System;
using System.Collections.Generic;
using System.Text;

namespace ActiproSoftware.Text.Searching
{
    public class EditorSearchOptions
    {
        public string FindText { get; set; }
        public string ReplaceText { get; set; }
    }

    public interface ISearchResult
    {
        TextSnapshotRange FindSnapshotRange { get; }
        TextSnapshotRange ReplaceSnapshotRange { get; }
    }

    public interface ISearchResultSet
    {
        IList<ISearchResult> Results { get; }
    }

    internal sealed class SearchResultSet : ISearchResultSet
    {
        private readonly string title;

        private SearchResultSet(string title)
        {
            this.title = title;
        }

        public IList<ISearchResult> Results { get; } = new List<ISearchResult>();

        public static SearchResultSet FindAll(ITextSnapshot snapshot, EditorSearchOptions options)
        {
            var set = new SearchResultSet($"Find all \"{options.FindText}\"");
            foreach (int offset in Find(snapshot.Text, options.FindText))
                set.Results.Add(new SearchResult(new TextSnapshotRange(snapshot, TextRange.FromSpan(offset, options.FindText.Length)), TextSnapshotRange.Deleted));
            return set;
        }

        public static SearchResultSet ReplaceAll(ITextSnapshot snapshot, EditorSearchOptions options)
        {
            var set = new SearchResultSet($"Replace all \"{options.FindText}\" with \"{options.ReplaceText}\"");
            string replaceText = options.ReplaceText ?? string.Empty;
            var offsets = Find(snapshot.Text, options.FindText);
            var change = snapshot.CreateTextChange(TextChangeTypes.Custom, new TextChangeOptions { OffsetDelta = TextChangeOffsetDelta.SequentialOnly });
            foreach (int offset in offsets)
                change.ReplaceText(TextRange.FromSpan(offset, options.FindText.Length), replaceText);
            if (offsets.Count == 0 || !change.Apply())
                return set;
            ITextSnapshot newSnapshot = snapshot.Document.CurrentSnapshot;
            for (int i = 0; i < offsets.Count; i++)
            {
                int newOffset = offsets[i] + i * (replaceText.Length - options.FindText.Length);
                set.Results.Add(new SearchResult(new TextSnapshotRange(snapshot, TextRange.FromSpan(offsets[i], options.FindText.Length)),
                    new TextSnapshotRange(newSnapshot, TextRange.FromSpan(newOffset, replaceText.Length))));
            }
            return set;
        }

        private static List<int> Find(string text, string findText)
        {
            var offsets = new List<int>();
            // Matching is always literal and ordinal case-insensitive. Actipro's search honours
            // options such as MatchCase and whole-word or regular-expression matching, which this
            // options class does not offer.
            for (int offset = text.IndexOf(findText, StringComparison.OrdinalIgnoreCase); offset >= 0 && findText.Length > 0;
                 offset = text.IndexOf(findText, offset + findText.Length, StringComparison.OrdinalIgnoreCase))
                offsets.Add(offset);
            return offsets;
        }

        public override string ToString()
        {
            var text = new StringBuilder(title);
            foreach (ISearchResult result in Results)
            {
                TextSnapshotRange range = result.ReplaceSnapshotRange.IsDeleted ? result.FindSnapshotRange : result.ReplaceSnapshotRange;
                TextPosition position = range.Snapshot.OffsetToPosition(range.StartOffset);
                text.AppendLine().Append($"({position.DisplayLine},{position.DisplayCharacter}): {range.Snapshot.Lines[position.Line].Text.Trim()}");
            }
            return text.ToString();
        }

        private sealed class SearchResult : ISearchResult
        {
            public SearchResult(TextSnapshotRange findSnapshotRange, TextSnapshotRange replaceSnapshotRange)
            {
                FindSnapshotRange = findSnapshotRange;
                ReplaceSnapshotRange = replaceSnapshotRange;
            }

            public TextSnapshotRange FindSnapshotRange { get; }
            public TextSnapshotRange ReplaceSnapshotRange { get; }
        }
    }
}
