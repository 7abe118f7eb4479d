// Stand-in for Actipro SyntaxEditor 17.2: outlining (IOutliner, IOutliningSource, RangeOutliningSourceBase, OutliningNodeDefinition, RegisterOutliner).
using System.Collections.Generic;
using ActiproSoftware.Text;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Outlining
{
    public interface IOutliner
    {
    }

    public interface IOutliningSource
    {
    }

    public static class OutliningSyntaxLanguageExtensions
    {
        public static void RegisterOutliner(this ISyntaxLanguage language, IOutliner outliner) => language.RegisterService(outliner);
    }
}

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation
{
    public class OutliningNodeDefinition
    {
        public OutliningNodeDefinition(string key)
        {
        }

        public bool IsImplementation { get; set; }
    }

    public abstract class RangeOutliningSourceBase : IOutliningSource
    {
        private readonly List<KeyValuePair<TextRange, OutliningNodeDefinition>> nodes = new List<KeyValuePair<TextRange, OutliningNodeDefinition>>();

        protected RangeOutliningSourceBase(ITextSnapshot snapshot)
        {
        }

        public IReadOnlyList<KeyValuePair<TextRange, OutliningNodeDefinition>> Nodes => nodes;

        protected void AddNode(TextRange textRange, OutliningNodeDefinition nodeDefinition) =>
            nodes.Add(new KeyValuePair<TextRange, OutliningNodeDefinition>(textRange, nodeDefinition));
    }
}
