// Stand-in for Actipro SyntaxEditor 17.2: IntelliPrompt completion (CompletionProviderBase, CompletionSession, CompletionItem).
using System;
using System.Collections.Generic;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation
{
    public abstract class CompletionProviderBase
    {
        protected CompletionProviderBase(string key)
        {
        }

        public abstract bool RequestSession(IEditorView view, bool canCommitWithoutPopup);
    }

    public class CompletionItem
    {
        public CompletionItem(string text, CommonImageSourceProvider imageSourceProvider, IContentProvider descriptionProvider)
        {
            Text = text;
        }

        public string Text { get; }
    }

    public class CompletionSession
    {
        public bool CanCommitWithoutPopup { get; set; }
        public List<CompletionItem> Items { get; } = new List<CompletionItem>();

        public void SortItems() => Items.Sort((a, b) => StringComparer.OrdinalIgnoreCase.Compare(a.Text, b.Text));

        /// <summary>
        /// Open shows no popup in this stub, unlike Actipro, which displays the completion list.
        /// </summary>
        public void Open(IEditorView view)
        {
        }
    }
}
