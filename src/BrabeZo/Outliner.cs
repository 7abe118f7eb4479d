using ActiproSoftware.Text;
using ActiproSoftware.Text.Parsing.LLParser;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Outlining;

/// <summary>
/// Represents the outliner that folds each subroutine from its semicolon to its end.
/// </summary>
internal sealed class Outliner : IOutliner
{
    public IOutliningSource GetOutliningSource(ITextSnapshot snapshot)
    {
        var document = snapshot.Document as ICodeDocument;
        var parseData = document == null ? null : document.ParseData as ILLParseData;
        if (parseData == null)
            return null;
        return new SubroutineOutliningSource(parseData.Snapshot ?? snapshot, parseData);
    }
}
