/*
 * Builds the popup of names the document declares by walking its parse tree. GetCompilationUnit
 * fetches the tree from the document's LL parse data, and NavigableSymbolProvider uses it too.
 * Descendants visits every node, and RequestSession keeps the names of subroutines, labels,
 * constants and ranked arrays, drops repeats and opens a sorted list. With no parse data the walk
 * is empty and no popup opens.
 */
using ActiproSoftware.Text;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.Parsing.LLParser;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using BrabeZo;
using System;
using System.Collections.Generic;

/// <summary>
/// Represents a completion provider for the names the document declares: subroutines, labels, constants and arrays.
/// </summary>
internal sealed class MemberCompletionProvider : CompletionProviderBase
{
    public MemberCompletionProvider() : base("MemberCompletion")
    {
    }

    public override bool RequestSession(IEditorView view, bool autoSelect)
    {
        var session = new CompletionSession();
        session.CanCommitWithoutPopup = autoSelect;
        // Repeats are found case-insensitively: "Switch" and "SWITCH" give one item, the one met
        // first in tree order.
        var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (var node in Descendants(GetCompilationUnit(view.CurrentSnapshot)))
        {
            string name = null, description = null;
            // The default image serves subroutines; each other branch sets its own.
            CommonImage image = CommonImage.MethodPublic;
            if (node is Subroutine)
            {
                name = ((Subroutine)node).Name;
                description = "SUBROUTINE " + name;
            }
            else if (node is LabelStatement)
            {
                name = ((LabelStatement)node).Label;
                description = "Label " + name;
                image = CommonImage.MethodInternal;
            }
            else if (node is ConstDef)
            {
                name = ((ConstDef)node).VariableName;
                description = "CONST " + name;
                image = CommonImage.ConstantPublic;
            }
            else if (node is ArrayDef && ((ArrayDef)node).ArrayRank != null)
            {
                name = ((ArrayDef)node).ArrayRank.Name;
                description = "ARRAY " + name;
                image = CommonImage.FieldPublic;
            }
            // Nodes of other kinds leave name null and are skipped; Add returns false for a
            // repeat.
            if (!string.IsNullOrEmpty(name) && names.Add(name))
                session.Items.Add(new CompletionItem(name, new CommonImageSourceProvider(image), new PlainTextContentProvider(description)));
        }
        // With no names this returns false, so the Ctrl+J handler in EditorDocumentWindow leaves
        // the key unhandled.
        if (session.Items.Count > 0)
        {
            view.Scroller.ScrollToCaret();
            session.SortItems();
            session.Open(view);
            return true;
        }
        return false;
    }

    internal static CompilationUnit GetCompilationUnit(ITextSnapshot snapshot)
    {
        var document = snapshot.Document as ICodeDocument;
        var parseData = document == null ? null : document.ParseData as ILLParseData;
        return parseData == null ? null : parseData.Ast as CompilationUnit;
    }

    private static IEnumerable<IAstNode> Descendants(IAstNode node)
    {
        // Pre-order: each node comes before its children, and the root itself is not yielded.
        if (node == null)
            yield break;
        foreach (var child in node.Children)
        {
            yield return child;
            foreach (var descendant in Descendants(child))
                yield return descendant;
        }
    }
}
