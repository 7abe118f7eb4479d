// Stand-in for Actipro SyntaxEditor 17.2: ActiproSoftware.Text.Parsing.LLParser grammar DSL (Grammar, Terminal, NonTerminal, EBNF terms, callbacks).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ActiproSoftware.Text.Lexing;

namespace ActiproSoftware.Text.Parsing.LLParser
{
    public delegate void ParserCallback(IParserState state);
    public delegate bool ParserCanMatchCallback(IParserState state);
    public delegate IParserErrorResult ParserErrorCallback(IParserState state);

    public interface IParserErrorResult { }

    public static class ParserErrorResults
    {
        // Reports nothing more (the failed term reported its error) and goes on after the failed term.
        public static IParserErrorResult Continue { get; } = new ContinueResult();

        private sealed class ContinueResult : IParserErrorResult { }
    }

    public abstract class Grammar
    {
        /// <summary>
        /// This stub ignores the key, unlike Actipro, whose grammar keeps it as its Key.
        /// </summary>
        protected Grammar(string key)
        {
        }

        public NonTerminal Root { get; protected set; }

        protected bool CanAlwaysMatch(IParserState state) => true;

        protected TreeConstructionNode<T> Ast<T>() where T : IAstNode, new() => new TreeConstructionNode<T>(null);
        protected TreeConstructionNode Ast(string value) => new ValueConstruction(value);
        protected TreeConstructionNode AstFrom(string label) => new LabelConstruction(label, LabelConstruction.Node);
        protected TreeConstructionNode AstChildFrom(string label) => new LabelConstruction(label, LabelConstruction.FirstChild);
        protected TreeConstructionNode AstChildrenFrom(string label) => new LabelConstruction(label, LabelConstruction.AllChildren);

        // Builds T only when more than one of the children gives a node; otherwise passes that node on.
        protected TreeConstructionNode<T> AstConditional<T>(params TreeConstructionNode[] children) where T : IAstNode, new() =>
            new TreeConstructionNode<T>(children);

        protected TreeConstructionNode AstLeftAssociativity<TBase, TBinary>(TreeConstructionNode<TBinary> node,
            Expression<Func<TBinary, TBase>> left, Expression<Func<TBinary, TBase>> right, Func<TBinary, TBinary, bool> canRotate)
            where TBinary : Parsing.Implementation.AstNodeBase, TBase, new() =>
            new LeftAssociativeConstruction<TBase, TBinary>(node, left, right, canRotate);
    }

    // A term of a production. Terminals and non-terminals are terms themselves; labelling them or
    // attaching callbacks makes a new term that refers to them, so the shared symbol is never changed.
    public abstract class EbnfTerm
    {
        internal string Label;
        internal ParserCallback Initialize, Complete;
        internal ParserErrorCallback Error;
        internal bool ErrorContinue;
        private HashSet<int> first;
        private bool hasFirst;
        private (IParserState State, IToken Position, bool Result) lastCanStart;

        internal virtual EbnfTerm Own() => this;
        internal abstract bool IsNullable { get; }
        internal abstract HashSet<int> GetFirst();
        internal abstract bool CanStartCore(IParserState state);
        internal abstract bool Match(LLParserState state, out IAstNode node);
        // What an "expected" error names: the term's error alias or its one possible start; null where several tokens could start it.
        internal abstract string Describe();

        // Whether the look-ahead token can start this term: by its first set, or, where a can-match
        // callback decides, by asking the terms (remembered for the reader position last asked).
        internal bool CanStart(IParserState state)
        {
            if (First != null)
                return First.Contains(state.TokenReader.LookAheadToken.Id);
            var position = state.TokenReader.Token;
            if (lastCanStart.State != state || lastCanStart.Position != position)
                lastCanStart = (state, position, CanStartCore(state));
            return lastCanStart.Result;
        }

        // The ids of the tokens that can start the term; null where a can-match callback decides.
        internal HashSet<int> First
        {
            get
            {
                if (!hasFirst)
                {
                    hasFirst = true;
                    first = GetFirst();
                }
                return first;
            }
        }

        public EbnfTerm SetLabel(string label) => With(t => t.Label = label);
        public EbnfTerm OnInitialize(ParserCallback callback) => With(t => t.Initialize = callback);
        public EbnfTerm OnComplete(ParserCallback callback) => With(t => t.Complete = callback);
        public EbnfTerm OnError(ParserErrorCallback callback) => With(t => t.Error = callback);
        public EbnfTerm OnErrorContinue() => With(t => t.ErrorContinue = true);
        public EbnfTerm Optional() => new Repeat(this, false);
        public EbnfTerm ZeroOrMore() => new Repeat(this, true);

        private EbnfTerm With(Action<EbnfTerm> change)
        {
            var term = Own();
            change(term);
            return term;
        }

        internal static HashSet<int> Union(IEnumerable<EbnfTerm> terms)
        {
            var union = new HashSet<int>();
            foreach (var term in terms)
            {
                if (term.First == null)
                    return null;
                union.UnionWith(term.First);
            }
            return union;
        }

        private bool IsPlain => Label == null && Initialize == null && Complete == null && Error == null && !ErrorContinue;

        public static EbnfTerm operator +(EbnfTerm left, EbnfTerm right) =>
            new Sequence(left is Sequence s && s.IsPlain ? s.Terms.Concat(new[] { right }) : new[] { left, right });

        public static Production operator |(EbnfTerm left, EbnfTerm right) =>
            new Production(new Choice(left is Production p && p.Builder == null && p.Inner is Choice c && p.IsPlain
                ? c.Alternatives.Concat(new[] { right }) : new[] { left, right }), null);

        public static Production operator >(EbnfTerm term, TreeConstructionNode builder) => new Production(term, builder);
        public static Production operator <(EbnfTerm term, TreeConstructionNode builder) => throw new NotSupportedException();
    }

    public abstract class Symbol : EbnfTerm
    {
        protected Symbol(string key)
        {
            Key = key;
        }

        public string Key { get; }
        public string ErrorAlias { get; set; }
        public EbnfTerm this[string label] => SetLabel(label);

        internal override EbnfTerm Own() => new SymbolReference(this);
    }

    public class Terminal : Symbol
    {
        public Terminal(int id, string key) : base(key)
        {
            Id = id;
        }

        public int Id { get; }

        internal override bool IsNullable => false;
        internal override bool CanStartCore(IParserState state) => state.TokenReader.LookAheadToken.Id == Id;
        internal override HashSet<int> GetFirst() => new HashSet<int> { Id };
        internal override string Describe() => ErrorAlias ?? Key;

        internal override bool Match(LLParserState state, out IAstNode node)
        {
            node = null;
            if (!CanStart(state))
            {
                state.ReportExpected(this);
                return false;
            }
            IToken token = state.TokenReader.Advance();
            node = new AstNode(state.TokenReader.GetTokenText(token), Key, null) { StartOffset = token.StartOffset, EndOffset = token.EndOffset };
            return true;
        }
    }

    public class NonTerminal : Symbol
    {
        private bool? isNullable;

        public NonTerminal(string key) : base(key) { }

        public Production Production { get; set; }
        public ParserCanMatchCallback CanMatchCallback { get; set; }

        public bool CanMatch(IParserState state) => CanMatchCallback?.Invoke(state) ?? Production.CanStart(state);

        internal override bool IsNullable
        {
            get
            {
                if (isNullable == null)
                {
                    isNullable = false;
                    isNullable = Production.IsNullable;
                }
                return isNullable.Value;
            }
        }

        internal override bool CanStartCore(IParserState state) => CanMatch(state);
        internal override HashSet<int> GetFirst() => CanMatchCallback == null ? Production.First : null;
        internal override string Describe() => ErrorAlias ?? Production.Describe();

        internal override bool Match(LLParserState state, out IAstNode node)
        {
            if (ErrorAlias != null && !CanMatch(state))
            {
                state.ReportExpected(this);
                node = null;
                return false;
            }
            state.NonTerminals.Add(this);
            bool matched = state.Parse(Production, out node);
            state.NonTerminals.RemoveAt(state.NonTerminals.Count - 1);
            return matched;
        }
    }

    public sealed class Production : EbnfTerm
    {
        internal Production(EbnfTerm inner, TreeConstructionNode builder)
        {
            Inner = inner;
            Builder = builder;
        }

        internal EbnfTerm Inner { get; }
        internal TreeConstructionNode Builder { get; }

        internal override bool IsNullable => Inner.IsNullable;
        internal override bool CanStartCore(IParserState state) => Inner.CanStart(state);
        internal override HashSet<int> GetFirst() => Inner.First;
        internal override string Describe() => Inner.Describe();

        // A production with a builder has its own label scope; the builder makes its node from the matches in it.
        internal override bool Match(LLParserState state, out IAstNode node)
        {
            if (Builder == null)
                return state.Parse(Inner, out node);
            var outer = state.Scope;
            var scope = state.Scope = new AstScope();
            IToken first = state.TokenReader.LookAheadToken, before = state.TokenReader.Token;
            bool matched = state.Parse(Inner, out _);
            if (state.TokenReader.Token != before)
            {
                scope.StartOffset = first.StartOffset;
                scope.EndOffset = state.TokenReader.Token.EndOffset;
            }
            state.Scope = outer;
            node = Builder.Build(scope).FirstOrDefault();
            return matched;
        }
    }

    internal sealed class SymbolReference : EbnfTerm
    {
        private readonly Symbol symbol;

        internal SymbolReference(Symbol symbol)
        {
            this.symbol = symbol;
        }

        internal override bool IsNullable => symbol.IsNullable;
        internal override bool CanStartCore(IParserState state) => symbol.CanStart(state);
        internal override HashSet<int> GetFirst() => symbol.First;
        internal override bool Match(LLParserState state, out IAstNode node) => symbol.Match(state, out node);
        internal override string Describe() => symbol.Describe();
    }

    internal sealed class Sequence : EbnfTerm
    {
        internal Sequence(IEnumerable<EbnfTerm> terms)
        {
            Terms = terms.ToList();
        }

        internal List<EbnfTerm> Terms { get; }

        internal override bool IsNullable => Terms.All(t => t.IsNullable);
        internal override string Describe() => Terms[0].IsNullable ? null : Terms[0].Describe();

        internal override HashSet<int> GetFirst()
        {
            int required = Terms.FindIndex(t => !t.IsNullable);
            return Union(required < 0 ? Terms : Terms.Take(required + 1));
        }

        internal override bool CanStartCore(IParserState state)
        {
            foreach (var term in Terms)
            {
                if (term.CanStart(state))
                    return true;
                if (!term.IsNullable)
                    return false;
            }
            return false;
        }

        internal override bool Match(LLParserState state, out IAstNode node)
        {
            var nodes = new List<IAstNode>();
            IToken first = state.TokenReader.LookAheadToken, before = state.TokenReader.Token;
            bool matched = true;
            for (int i = 0; i < Terms.Count && matched; i++)
            {
                state.Frames.Add((this, i));
                matched = state.Parse(Terms[i], out var child);
                state.Frames.RemoveAt(state.Frames.Count - 1);
                if (child != null)
                    nodes.Add(child);
            }
            node = state.Container(nodes, first, before);
            return matched;
        }
    }

    internal sealed class Choice : EbnfTerm
    {
        internal Choice(IEnumerable<EbnfTerm> alternatives)
        {
            Alternatives = alternatives.ToList();
        }

        internal List<EbnfTerm> Alternatives { get; }

        internal override bool IsNullable => Alternatives.Any(a => a.IsNullable);
        internal override bool CanStartCore(IParserState state) => Alternatives.Any(a => a.CanStart(state));
        internal override HashSet<int> GetFirst() => Union(Alternatives);
        internal override string Describe() => Alternatives.Count == 1 ? Alternatives[0].Describe() : null;

        // The first alternative that can match is taken. An alternative with a builder gives its node;
        // any other gives a node whose child is what it matched.
        internal override bool Match(LLParserState state, out IAstNode node)
        {
            node = null;
            var alternative = Alternatives.FirstOrDefault(a => a.CanStart(state));
            if (alternative == null)
            {
                state.ReportExpected(this);
                return false;
            }
            IToken first = state.TokenReader.LookAheadToken, before = state.TokenReader.Token;
            bool matched = state.Parse(alternative, out var child);
            node = alternative is Production p && p.Builder != null ? child
                : state.Container(child == null ? new List<IAstNode>() : new List<IAstNode> { child }, first, before);
            return matched;
        }
    }

    internal sealed class Repeat : EbnfTerm
    {
        private readonly bool many;

        internal Repeat(EbnfTerm inner, bool many)
        {
            Inner = inner;
            this.many = many;
        }

        internal EbnfTerm Inner { get; }

        internal override bool IsNullable => true;
        internal override bool CanStartCore(IParserState state) => Inner.CanStart(state);
        internal override HashSet<int> GetFirst() => Inner.First;
        internal override string Describe() => null;

        // Optional passes its term's node on; ZeroOrMore gives a node whose children are the repetitions' nodes.
        // After a repetition that failed and was continued, tokens are skipped until another repetition
        // or a required term after the repetition can match.
        internal override bool Match(LLParserState state, out IAstNode node)
        {
            node = null;
            if (!many)
                return !Inner.CanStart(state) || state.Parse(Inner, out node);
            var reader = state.TokenReader;
            var nodes = new List<IAstNode>();
            IToken first = reader.LookAheadToken, start = reader.Token;
            bool matched = true;
            while (matched && Inner.CanStart(state))
            {
                IToken before = reader.Token;
                state.Recovered = false;
                state.Frames.Add((this, -1));
                matched = state.Parse(Inner, out var child);
                state.Frames.RemoveAt(state.Frames.Count - 1);
                if (child != null)
                    nodes.Add(child);
                if (matched && state.Recovered)
                    while (!reader.IsAtEnd && !Inner.CanStart(state) && !state.CanFollow())
                        reader.Advance();
                if (reader.Token == before)
                    break;
            }
            if (nodes.Count > 0)
                node = state.Container(nodes, first, start);
            return matched;
        }
    }
}
