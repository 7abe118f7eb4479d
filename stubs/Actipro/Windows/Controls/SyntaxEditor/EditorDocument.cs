// Stand-in for Actipro SyntaxEditor 17.2: IEditorDocument and EditorDocument, the code document a SyntaxEditor edits.
using ActiproSoftware.Text;
using ActiproSoftware.Text.Implementation;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
    public interface IEditorDocument : ICodeDocument
    {
    }

    public class EditorDocument : CodeDocument, IEditorDocument
    {
    }
}
