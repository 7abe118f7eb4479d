/*
 * Yields one drop-down entry per subroutine of the parse tree, labelled with its name and spanning
 * its start to end offset in the requested snapshot. The tree comes from
 * MemberCompletionProvider.GetCompilationUnit.
 */
using ActiproSoftware.Text;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using BrabeZo;
using System.Collections.Generic;

/// <summary>
/// Lists the document's subroutines with their ranges (the subroutine drop-down).
/// </summary>
internal sealed class NavigableSymbolProvider : INavigableSymbolProvider
{
    public IEnumerable<NavigableSymbol> GetSymbols(TextSnapshotOffset snapshotOffset)
    {
        var compilationUnit = MemberCompletionProvider.GetCompilationUnit(snapshotOffset.Snapshot);
        // Without parse data or without subroutines the list is empty.
        if (compilationUnit == null || !compilationUnit.HasSubs)
            yield break;

        // A subroutine without a name or either offset cannot form a range and is left out.
        foreach (Subroutine subroutine in compilationUnit.Subs)
            if (subroutine.Name != null && subroutine.StartOffset != null && subroutine.EndOffset != null)
                yield return new NavigableSymbol
                {
                    ContentProvider = new PlainTextContentProvider(subroutine.Name),
                    SnapshotRange = new TextSnapshotRange(snapshotOffset.Snapshot, new TextRange(subroutine.StartOffset.Value, subroutine.EndOffset.Value)),
                };
    }
}
