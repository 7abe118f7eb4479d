// Stand-in for Actipro SyntaxEditor 17.2: IntelliPrompt quick info (QuickInfoProviderBase, QuickInfoSession and the built-in quick info providers).
using System;
using System.Collections.Generic;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Utility;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation
{
    public abstract class QuickInfoProviderBase
    {
        protected QuickInfoProviderBase(string key, IEnumerable<Ordering> orderings)
        {
        }

        public bool CanTrackMouseInput { get; }

        protected abstract IEnumerable<Type> ContextTypes { get; }

        public abstract object GetContext(IEditorView view, int offset);

        protected abstract bool RequestSession(IEditorView view, object context);
    }

    public class QuickInfoSession
    {
        public object Context { get; set; }
        public object Content { get; set; }

        /// <summary>
        /// Open shows nothing here; Actipro's opens a quick info popup that shows Content.
        /// </summary>
        public void Open(IEditorView view, TextSnapshotRange snapshotRange)
        {
        }
    }

    public class SquiggleTagQuickInfoProvider
    {
    }

    public class CollapsedRegionQuickInfoProvider
    {
    }
}
