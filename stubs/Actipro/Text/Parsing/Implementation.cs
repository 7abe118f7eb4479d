// Stand-in for Actipro SyntaxEditor 17.2: ActiproSoftware.Text.Parsing.Implementation (AstNodeBase, ParseRequest, parse errors, ThreadedParseRequestDispatcher).
using System.Collections.Generic;

namespace ActiproSoftware.Text.Parsing.Implementation
{
    public abstract class AstNodeBase : IAstNode
    {
        public abstract int Id { get; }
        public int? StartOffset { get; set; }
        public int? EndOffset { get; set; }

        public IList<IAstNode> Children
        {
            get
            {
                var children = new List<IAstNode>();
                for (var e = GetChildrenEnumerator(); e.MoveNext();)
                    children.Add(e.Current);
                return children;
            }
        }

        protected virtual IEnumerator<IAstNode> GetChildrenEnumerator()
        {
            yield break;
        }

        // The node's type name, then each child one level deeper.
        public string ToTreeString(int indentLevel)
        {
            var text = new string(' ', indentLevel * 2) + GetType().Name + "\n";
            foreach (var child in Children)
                text += child.ToTreeString(indentLevel + 1);
            return text;
        }
    }

    public sealed class ParseRequest
    {
        public ParseRequest(ITextSnapshot snapshot)
        {
            Snapshot = snapshot;
        }

        public ITextSnapshot Snapshot { get; }
    }

    internal sealed class ParseError : IParseError
    {
        internal ParseError(string description, TextPositionRange positionRange)
        {
            Description = description;
            PositionRange = positionRange;
        }

        public string Description { get; }
        public TextPositionRange PositionRange { get; }

        // The error list shows errors as text.
        public override string ToString() =>
            $"Ln {PositionRange.StartPosition.DisplayLine}, Col {PositionRange.StartPosition.DisplayCharacter}: {Description}";
    }

    public class ThreadedParseRequestDispatcher : IParseRequestDispatcher
    {
        /// <summary>
        /// Starts no worker thread and Dispose does nothing, unlike Actipro's dispatcher, which
        /// parses requests on background threads.
        /// </summary>
        public void Dispose() { }
    }
}
