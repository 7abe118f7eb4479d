// Stand-in for Actipro SyntaxEditor 17.2: IntelliPrompt parameter info (ParameterInfoProviderBase, ParameterInfoSession, SignatureItem).
using System.Collections.Generic;
using ActiproSoftware.Text;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation
{
    public abstract class ParameterInfoProviderBase
    {
        protected ParameterInfoProviderBase(string key)
        {
        }

        public abstract bool RequestSession(IEditorView view);
    }

    public class SignatureItem
    {
        public SignatureItem(IContentProvider contentProvider)
        {
        }
    }

    public class ParameterInfoSession
    {
        public List<SignatureItem> Items { get; } = new List<SignatureItem>();

        /// <summary>
        /// Open shows nothing here; Actipro's opens a parameter info popup.
        /// </summary>
        public void Open(IEditorView view, TextSnapshotRange snapshotRange)
        {
        }
    }
}
