// Stand-in for Actipro SyntaxEditor 17.2: ActiproSoftware.Text.Lexing.Implementation.DynamicLexer and its token.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ActiproSoftware.Text.Lexing.Implementation
{
    public class DynamicLexer : ILexer
    {
        public DynamicLexer()
        {
            DefaultLexicalState = new DynamicLexicalState(0, "Default");
            LexicalStates.Add(DefaultLexicalState);
        }

        public DynamicLexicalStateCollection LexicalStates { get; } = new DynamicLexicalStateCollection();
        public DynamicLexicalState DefaultLexicalState { get; }

        public IList<IToken> Tokenize(string text)
        {
            var tokens = new List<IToken>();
            var lineStarts = new List<int> { 0 };
            for (int i = 0; i < text.Length; i++)
                if (text[i] == '\n')
                    lineStarts.Add(i + 1);
            TextPosition ToPosition(int offset)
            {
                int line = lineStarts.BinarySearch(offset);
                line = line >= 0 ? line : ~line - 1;
                return new TextPosition(line, offset - lineStarts[line]);
            }
            void Add(int id, string key, IClassificationType type, int start, int end) =>
                tokens.Add(new LexerToken(id, key, type, new TextRange(start, end), new TextPositionRange(ToPosition(start), ToPosition(end))));

            var scopes = new Stack<(DynamicLexicalState State, DynamicLexicalScope Scope)>();
            var state = DefaultLexicalState;
            DynamicLexicalScope scope = null;
            int offset = 0, pendingStart = -1;
            while (offset < text.Length)
            {
                DynamicLexicalPatternGroup group = null;
                DynamicLexicalState current = state, tokenState = state;
                int length;
                if ((length = scope?.EndLexicalPatternGroup?.Match(text, offset) ?? 0) > 0)
                {
                    group = scope.EndLexicalPatternGroup;
                    (state, scope) = scopes.Pop();
                }
                else
                {
                    var start = state.ChildLexicalStates.SelectMany(child => child.LexicalScopes, (child, s) => (State: child, Scope: s))
                        .FirstOrDefault(c => (length = c.Scope.StartLexicalPatternGroup?.Match(text, offset) ?? 0) > 0);
                    if (start.Scope != null)
                    {
                        group = start.Scope.StartLexicalPatternGroup;
                        scopes.Push((state, scope));
                        tokenState = state = start.State;
                        scope = start.Scope;
                    }
                    else
                        group = state.LexicalPatternGroups.FirstOrDefault(g => (length = g.Match(text, offset)) > 0);
                }

                if (group == null)
                {
                    if (pendingStart < 0)
                        pendingStart = offset;
                    offset++;
                    continue;
                }
                if (pendingStart >= 0)
                    Add(current.DefaultTokenId, current.DefaultTokenKey, current.DefaultClassificationType, pendingStart, offset);
                pendingStart = -1;
                Add(group.TokenId, group.Key, group.ClassificationType ?? tokenState.DefaultClassificationType, offset, offset + length);
                offset += length;
            }
            if (pendingStart >= 0)
                Add(state.DefaultTokenId, state.DefaultTokenKey, state.DefaultClassificationType, pendingStart, offset);
            return tokens;
        }

        private sealed class LexerToken : IToken
        {
            public LexerToken(int id, string key, IClassificationType classificationType, TextRange textRange, TextPositionRange positionRange)
            {
                Id = id;
                Key = key;
                ClassificationType = classificationType;
                TextRange = textRange;
                PositionRange = positionRange;
            }

            public int Id { get; }
            public string Key { get; }
            public IClassificationType ClassificationType { get; }
            public TextRange TextRange { get; }
            public TextPositionRange PositionRange { get; }
            public int StartOffset => TextRange.StartOffset;
            public int EndOffset => TextRange.EndOffset;
            public int Length => TextRange.Length;
            public TextPosition StartPosition => PositionRange.StartPosition;
            public TextPosition EndPosition => PositionRange.EndPosition;
            public override string ToString() => $"{Key}[{TextRange}]";
        }
    }

    public class DynamicLexicalStateCollection : KeyedCollection<string, DynamicLexicalState>
    {
        protected override string GetKeyForItem(DynamicLexicalState item) => item.Key;
    }
}
