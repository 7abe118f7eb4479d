/*
 * Builds collapsible outlining regions for subroutines from the LL parser's AST. Each subroutine
 * that has a name, a SemiPosition start offset and an end offset gets one node. The node spans
 * from that start to the subroutine's end. Subroutines missing any of these values are skipped. If
 * the AST is not a CompilationUnit, no regions are added.
 */
using System;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Parsing.LLParser;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Outlining;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation;
using BrabeZo;

internal sealed class SubroutineOutliningSource : RangeOutliningSourceBase
{
    /// <summary>
    /// This is shared by all instances and created on the first construction, marked as an
    /// implementation region.
    /// </summary>
    private static OutliningNodeDefinition methodDefinition;

    public SubroutineOutliningSource(ITextSnapshot v_textSnapshot, ILLParseData v_llParseData) : base(v_textSnapshot)
    {
        if (v_llParseData == null)
            throw new ArgumentNullException("v_llParseData");

        // Define the node definition for methods
        if (methodDefinition == null)
        {
            methodDefinition = new OutliningNodeDefinition("Method");
            methodDefinition.IsImplementation = true;
        }

        // Get the AST, which is a CompilationUnit for our root node type
        CompilationUnit compilationUnit = v_llParseData.Ast as CompilationUnit;
        // A missing or different AST type leaves the source with no regions.
        if (compilationUnit == null)
            return;

        // Add method regions
        if (compilationUnit.HasSubs)
            foreach (Subroutine subroutine in compilationUnit.Subs)
                if (subroutine.Name != null)
                    if (subroutine.SemiPosition.StartOffset != null)
                        if (subroutine.EndOffset != null)
                            AddNode(new TextRange(subroutine.SemiPosition.StartOffset.Value, subroutine.EndOffset.Value), methodDefinition);
    }
}
