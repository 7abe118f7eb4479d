// Stand-in for Actipro SyntaxEditor 17.2: the LL parser's AST construction (tree construction nodes, label scopes, token and value nodes).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using ActiproSoftware.Text.Parsing.Implementation;

namespace ActiproSoftware.Text.Parsing.LLParser
{
    public abstract class TreeConstructionNode
    {
        internal abstract IEnumerable<IAstNode> Build(AstScope scope);
    }

    public sealed class TreeConstructionNode<T> : TreeConstructionNode where T : IAstNode, new()
    {
        private readonly TreeConstructionNode[] conditions;
        private readonly List<Action<T, AstScope>> setters = new List<Action<T, AstScope>>();

        internal TreeConstructionNode(TreeConstructionNode[] conditions)
        {
            this.conditions = conditions;
        }

        public TreeConstructionNode<T> SetProperty<TValue>(Expression<Func<T, TValue>> property, TreeConstructionNode source)
        {
            var set = Setter(property);
            setters.Add((node, scope) =>
            {
                var value = source.Build(scope).FirstOrDefault(n => n != null);
                if (value != null && TryConvert(value, typeof(TValue), out object converted))
                    set(node, (TValue)converted);
            });
            return this;
        }

        public TreeConstructionNode<T> SetProperty<TValue>(Expression<Func<T, TValue>> property, TValue value)
        {
            var set = Setter(property);
            setters.Add((node, scope) => set(node, value));
            return this;
        }

        public TreeConstructionNode<T> AddToCollectionProperty<TItem>(Func<T, IList<TItem>> collection, params TreeConstructionNode[] sources)
        {
            setters.Add((node, scope) =>
            {
                var list = collection(node);
                foreach (var item in sources.SelectMany(s => s.Build(scope)).OfType<TItem>())
                    list.Add(item);
            });
            return this;
        }

        internal override IEnumerable<IAstNode> Build(AstScope scope)
        {
            if (conditions != null)
            {
                var nodes = conditions.Select(c => c.Build(scope).FirstOrDefault()).Where(n => n != null).ToList();
                if (nodes.Count < 2)
                    return nodes;
            }
            var result = new T();
            if (result is AstNodeBase nodeBase)
            {
                nodeBase.StartOffset = scope.StartOffset;
                nodeBase.EndOffset = scope.EndOffset;
            }
            foreach (var setter in setters)
                setter(result, scope);
            return new IAstNode[] { result };
        }

        internal static Action<T, TValue> Setter<TValue>(Expression<Func<T, TValue>> property) =>
            (Action<T, TValue>)Delegate.CreateDelegate(typeof(Action<T, TValue>), PropertyOf(property).GetSetMethod());

        internal static PropertyInfo PropertyOf(LambdaExpression property) => (PropertyInfo)((MemberExpression)property.Body).Member;

        // A token or value node gives its text as a string, a number, or the enum member named by its text or its terminal's key.
        private static bool TryConvert(IAstNode node, Type type, out object value)
        {
            value = node;
            if (type.IsInstanceOfType(node))
                return true;
            if (!(node is AstNode valueNode) || valueNode.Value == null)
                return false;
            if (type.IsEnum)
            {
                string name = Enum.GetNames(type).FirstOrDefault(n =>
                    string.Equals(n, valueNode.Value, StringComparison.OrdinalIgnoreCase) || string.Equals(n, valueNode.Key, StringComparison.OrdinalIgnoreCase));
                value = name == null ? null : Enum.Parse(type, name);
                return name != null;
            }
            try
            {
                value = Convert.ChangeType(valueNode.Value, type, CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception e) when (e is FormatException || e is OverflowException || e is InvalidCastException)
            {
                return false;
            }
        }
    }

    internal sealed class ValueConstruction : TreeConstructionNode
    {
        private readonly string value;

        internal ValueConstruction(string value)
        {
            this.value = value;
        }

        internal override IEnumerable<IAstNode> Build(AstScope scope)
        {
            yield return new AstNode(value, null, null) { StartOffset = scope.StartOffset, EndOffset = scope.EndOffset };
        }
    }

    internal sealed class LabelConstruction : TreeConstructionNode
    {
        internal const int Node = 0, FirstChild = 1, AllChildren = 2;
        private readonly string label;
        private readonly int kind;

        internal LabelConstruction(string label, int kind)
        {
            this.label = label;
            this.kind = kind;
        }

        internal override IEnumerable<IAstNode> Build(AstScope scope)
        {
            foreach (var match in scope.Matches)
            {
                if (match.Label != label)
                    continue;
                if (kind == Node)
                    yield return match.Node;
                else
                    foreach (var child in match.Node.Children)
                    {
                        yield return child;
                        if (kind == FirstChild)
                            yield break;
                    }
            }
        }
    }

    // The grammar's binary operators are right-recursive; this turns a chain of operators of one level
    // (a - b - c parsed as a - (b - c)) into its left-associative form ((a - b) - c).
    internal sealed class LeftAssociativeConstruction<TBase, TBinary> : TreeConstructionNode where TBinary : AstNodeBase, TBase, new()
    {
        private readonly TreeConstructionNode inner;
        private readonly Func<TBinary, TBase> getLeft, getRight;
        private readonly Action<TBinary, TBase> setLeft, setRight;
        private readonly Func<TBinary, TBinary, bool> canRotate;

        internal LeftAssociativeConstruction(TreeConstructionNode inner, Expression<Func<TBinary, TBase>> left, Expression<Func<TBinary, TBase>> right,
            Func<TBinary, TBinary, bool> canRotate)
        {
            this.inner = inner;
            getLeft = (Func<TBinary, TBase>)Delegate.CreateDelegate(typeof(Func<TBinary, TBase>), TreeConstructionNode<TBinary>.PropertyOf(left).GetGetMethod());
            getRight = (Func<TBinary, TBase>)Delegate.CreateDelegate(typeof(Func<TBinary, TBase>), TreeConstructionNode<TBinary>.PropertyOf(right).GetGetMethod());
            setLeft = TreeConstructionNode<TBinary>.Setter(left);
            setRight = TreeConstructionNode<TBinary>.Setter(right);
            this.canRotate = canRotate;
        }

        internal override IEnumerable<IAstNode> Build(AstScope scope) => inner.Build(scope).Select(n => n is TBinary binary ? Rotate(binary) : n);

        private TBinary Rotate(TBinary top)
        {
            var next = getRight(top) as TBinary;
            if (next == null || !canRotate(top, next))
                return top;
            var middle = getLeft(next);
            setRight(top, middle);
            top.EndOffset = (middle as IAstNode)?.EndOffset;
            next.StartOffset = top.StartOffset;
            setLeft(next, Rotate(top));
            return next;
        }
    }

    internal sealed class AstScope : IAstNodeBuilder
    {
        public IList<IAstNodeMatch> Matches { get; } = new List<IAstNodeMatch>();
        internal int? StartOffset, EndOffset;
    }

    internal sealed class AstNodeMatch : IAstNodeMatch
    {
        internal AstNodeMatch(string label, IAstNode node)
        {
            Label = label;
            Node = node;
        }

        public string Label { get; }
        public IAstNode Node { get; }
    }

    // The node of a token (its text and terminal key), of Ast(value), or of a group without a builder (its children).
    internal sealed class AstNode : AstNodeBase
    {
        private readonly List<IAstNode> children;

        internal AstNode(string value, string key, List<IAstNode> children)
        {
            Value = value;
            Key = key;
            this.children = children;
        }

        internal string Value { get; }
        internal string Key { get; }
        public override int Id => 0;

        protected override IEnumerator<IAstNode> GetChildrenEnumerator() => (children ?? new List<IAstNode>()).GetEnumerator();
    }
}
