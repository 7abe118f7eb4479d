// Stand-in for Actipro SyntaxEditor 17.2: ActiproSoftware.Text.Parsing.LLParser parser state, token reader and parse data interfaces, and the parsing run.
using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Text.Lexing;
using ActiproSoftware.Text.Parsing.Implementation;

namespace ActiproSoftware.Text.Parsing.LLParser
{
    public interface ITokenReader
    {
        IToken Token { get; }
        IToken LookAheadToken { get; }
        bool IsAtEnd { get; }
        IToken GetLookAheadToken(int count);
        IToken Advance();
        bool AdvanceTo(params int[] tokenIds);
        string GetTokenText(IToken token);
    }

    public interface IAstNodeMatch
    {
        string Label { get; }
        IAstNode Node { get; }
    }

    public interface IAstNodeBuilder
    {
        IList<IAstNodeMatch> Matches { get; }
    }

    public interface IParserState
    {
        ITokenReader TokenReader { get; }
        ITextSnapshot Snapshot { get; }
        object CustomData { get; set; }
        IAstNodeBuilder AstNodeBuilder { get; }
        void ReportError(ParseErrorLevel level, string description, IToken token);
        void ReportNonTerminalExpectedError(NonTerminal nonTerminal, TextPositionRange positionRange);
    }

    public interface ILLParseData : IParseData
    {
        IAstNode Ast { get; }
        IEnumerable<IParseError> Errors { get; }
        ITextSnapshot Snapshot { get; }
    }

    // One parsing run: the token reader, the label scope of the production being built, the reported
    // errors, and the sequence positions and repetitions being parsed (what may follow, for recovery).
    internal sealed class LLParserState : IParserState
    {
        private readonly HashSet<int> expectedErrorOffsets = new HashSet<int>();

        internal LLParserState(ITokenReader tokenReader, ITextSnapshot snapshot)
        {
            TokenReader = tokenReader;
            Snapshot = snapshot;
        }

        public ITokenReader TokenReader { get; }
        public ITextSnapshot Snapshot { get; }
        public object CustomData { get; set; }
        public IAstNodeBuilder AstNodeBuilder => Scope;

        internal AstScope Scope { get; set; } = new AstScope();
        internal List<IParseError> Errors { get; } = new List<IParseError>();
        internal List<(EbnfTerm Term, int Index)> Frames { get; } = new List<(EbnfTerm, int)>();
        internal List<NonTerminal> NonTerminals { get; } = new List<NonTerminal>();
        internal bool Recovered { get; set; }

        /// <summary>
        /// This stub ignores the level and builds the error without it, unlike Actipro, which
        /// records the given level with each error.
        /// </summary>
        public void ReportError(ParseErrorLevel level, string description, IToken token)
        {
            if (!Errors.Any(e => e.Description == description && e.PositionRange.Equals(token.PositionRange)))
                Errors.Add(new ParseError(description, token.PositionRange));
        }

        public void ReportNonTerminalExpectedError(NonTerminal nonTerminal, TextPositionRange positionRange) =>
            Errors.Add(new ParseError(Expected(nonTerminal.ErrorAlias ?? nonTerminal.Key), positionRange));

        // One syntax error a position: what fails after it at the same token follows from it. A term that
        // several tokens could start is named by the error alias of the nearest non-terminal being parsed.
        internal void ReportExpected(EbnfTerm term)
        {
            var token = TokenReader.LookAheadToken;
            if (expectedErrorOffsets.Add(token.StartOffset))
                Errors.Add(new ParseError(Expected(term.Describe()
                    ?? NonTerminals.LastOrDefault(n => n.ErrorAlias != null)?.ErrorAlias ?? NonTerminals.Last().Key), token.PositionRange));
        }

        private static string Expected(string what) => what + " expected";

        // Matches a term with its callbacks: a failed term with an error callback or OnErrorContinue counts as matched.
        internal bool Parse(EbnfTerm term, out IAstNode node)
        {
            term.Initialize?.Invoke(this);
            bool matched = term.Match(this, out node);
            if (!matched)
                node = null; // a term that errored leaves no node; recovery goes on in its place
            if (term.Label != null && node != null)
                Scope.Matches.Add(new AstNodeMatch(term.Label, node));
            if (!matched)
            {
                if (term.Error == null && !term.ErrorContinue)
                    return false;
                term.Error?.Invoke(this);
                Recovered = true;
            }
            term.Complete?.Invoke(this);
            return true;
        }

        internal AstNode Container(List<IAstNode> children, IToken first, IToken before) =>
            new AstNode(null, null, children)
            {
                StartOffset = TokenReader.Token != before ? first.StartOffset : (int?)null,
                EndOffset = TokenReader.Token != before ? TokenReader.Token.EndOffset : (int?)null,
            };

        // Whether the look-ahead token can go on the parse: start another repetition of an enclosing
        // repetition, or the next required term after an enclosing sequence position.
        internal bool CanFollow()
        {
            for (int i = Frames.Count - 1; i >= 0; i--)
            {
                var (term, index) = Frames[i];
                if (term is Repeat repeat)
                {
                    if (repeat.Inner.CanStart(this))
                        return true;
                    continue;
                }
                var terms = ((Sequence)term).Terms;
                var required = terms.Skip(index + 1).FirstOrDefault(t => !t.IsNullable);
                if (required != null)
                    return required.CanStart(this);
            }
            return false;
        }
    }
}

namespace ActiproSoftware.Text.Parsing.LLParser.Implementation
{
    public abstract class LLParserBase : IParser
    {
        private readonly Grammar grammar;

        protected LLParserBase(Grammar grammar)
        {
            this.grammar = grammar;
        }

        public abstract ITokenReader CreateTokenReader(ITextBufferReader reader);

        public IParseData Parse(ParseRequest request)
        {
            var state = new LLParserState(CreateTokenReader(new Text.Implementation.TextBufferReader(request.Snapshot)), request.Snapshot);
            state.Parse(grammar.Root, out var ast);
            return new LLParseData(ast, state.Errors, request.Snapshot);
        }
    }

    public sealed class LLParseData : ILLParseData
    {
        internal LLParseData(IAstNode ast, IEnumerable<IParseError> errors, ITextSnapshot snapshot)
        {
            Ast = ast;
            Errors = errors;
            Snapshot = snapshot;
        }

        public IAstNode Ast { get; }
        public IEnumerable<IParseError> Errors { get; }
        public ITextSnapshot Snapshot { get; }
    }

    // Reads the lexer's tokens of the snapshot, leaving out whitespace and comments.
    public class TokenReader : ITokenReader
    {
        private readonly ITextSnapshot snapshot;
        private readonly List<IToken> tokens;
        private int index;

        public TokenReader(ITextBufferReader reader, ILexer lexer)
        {
            snapshot = reader.Snapshot;
            tokens = ((Text.Implementation.TextSnapshot)snapshot).GetTokens(lexer).Where(t => !IsWhitespaceOrComment(t)).ToList();
            tokens.Add(new EndToken(snapshot));
        }

        public IToken Token { get; private set; }
        public IToken LookAheadToken => tokens[index];
        public bool IsAtEnd => index == tokens.Count - 1;

        public IToken GetLookAheadToken(int count) => tokens[System.Math.Min(index + count - 1, tokens.Count - 1)];

        public IToken Advance()
        {
            if (IsAtEnd)
                return null;
            return Token = tokens[index++];
        }

        public bool AdvanceTo(params int[] tokenIds)
        {
            while (!IsAtEnd && !tokenIds.Contains(LookAheadToken.Id))
                Advance();
            return !IsAtEnd;
        }

        public string GetTokenText(IToken token) => snapshot.GetSubstring(token.TextRange);

        private bool IsWhitespaceOrComment(IToken token) =>
            token.ClassificationType?.Key == "Comment" || string.IsNullOrWhiteSpace(snapshot.GetSubstring(token.TextRange));

        // Stands after the last token, so the look-ahead is never null.
        private sealed class EndToken : IToken
        {
            internal EndToken(ITextSnapshot snapshot)
            {
                StartOffset = snapshot.Length;
                var position = snapshot.OffsetToPosition(StartOffset);
                PositionRange = new TextPositionRange(position, position);
            }

            public int Id => -1;
            public int StartOffset { get; }
            public int EndOffset => StartOffset;
            public TextRange TextRange => new TextRange(StartOffset);
            public TextPositionRange PositionRange { get; }
            public IClassificationType ClassificationType => null;
        }
    }
}
