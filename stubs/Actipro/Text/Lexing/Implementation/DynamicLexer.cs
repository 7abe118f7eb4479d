// Stand-in for Actipro SyntaxEditor 17.2: ActiproSoftware.Text.Lexing.Implementation.DynamicLexer and its token.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ActiproSoftware.Text.Implementation;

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
            var lineStarts = TextSnapshot.GetLineStarts(text);
            void Add(int id, IClassificationType type, int start, int end) => tokens.Add(new LexerToken(id, type, new TextRange(start, end),
                new TextPositionRange(TextSnapshot.ToPosition(lineStarts, start), TextSnapshot.ToPosition(lineStarts, end))));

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
                    Add(current.DefaultTokenId, current.DefaultClassificationType, pendingStart, offset);
                pendingStart = -1;
                Add(group.TokenId, group.ClassificationType ?? tokenState.DefaultClassificationType, offset, offset + length);
                offset += length;
            }
            if (pendingStart >= 0)
                Add(state.DefaultTokenId, state.DefaultClassificationType, pendingStart, offset);
            return tokens;
        }

        private sealed class LexerToken : IToken
        {
            public LexerToken(int id, IClassificationType classificationType, TextRange textRange, TextPositionRange positionRange)
            {
                Id = id;
                ClassificationType = classificationType;
                TextRange = textRange;
                PositionRange = positionRange;
            }

            public int Id { get; }
            public IClassificationType ClassificationType { get; }
            public TextRange TextRange { get; }
            public TextPositionRange PositionRange { get; }
            public int StartOffset => TextRange.StartOffset;
            public int EndOffset => TextRange.EndOffset;
        }
    }

    public class DynamicLexicalStateCollection : KeyedCollection<string, DynamicLexicalState>
    {
        protected override string GetKeyForItem(DynamicLexicalState item) => item.Key;
    }
}
