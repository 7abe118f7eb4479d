using System;
using System.IO;
using System.Windows.Input;
using ActiproSoftware.Windows.Controls.Docking;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

namespace BrabeZo {
    /// <summary>
    /// A document window holding the SyntaxEditor of one VAP document; its DataContext is the <see cref="DocumentData"/>.
    /// </summary>
    public class EditorDocumentWindow : DocumentWindow {
        private readonly DocumentData documentData;

        public EditorDocumentWindow(DocumentData documentData, string text) {
            this.documentData = documentData;
            DataContext = documentData;
            Editor = new SyntaxEditor();
            Content = Editor;

            // A file name without a folder is a new document that has no file yet
            IEditorDocument document = Editor.Document;
            document.SetText(text);
            if (!string.IsNullOrEmpty(Path.GetDirectoryName(documentData.FileName))) {
                document.FileName = documentData.FileName;
            }
            document.IsModified = false;
            document.Language = new SyntaxLanguageDefinition();

            document.IsModifiedChanged += (sender, e) => documentData.IsModified = document.IsModified;
            document.ParseDataChanged += (sender, e) => Dispatcher.BeginInvoke(new Action(NotifyParseDataChanged));
            Editor.ViewSearch += (sender, e) => documentData.NotifySearchAction?.Invoke(this, e.ResultSet);
            Editor.PreviewKeyDown += Editor_PreviewKeyDown;
            documentData.PropertyChanged += (sender, e) => UpdateTitle();
            UpdateTitle();
        }

        public SyntaxEditor Editor { get; }

        public SyntaxEditor EditorControl {
            get { return Editor; }
        }

        /// <summary>
        /// Gets the document's file, or null until the document is loaded from or saved to one.
        /// </summary>
        public string FileName {
            get { return Editor.Document.FileName; }
        }

        private void UpdateTitle() {
            Title = documentData.Title + (documentData.IsModified ? "*" : string.Empty);
        }

        private void NotifyParseDataChanged() {
            // Only the primary (selected) document fills the error list and the outline
            if (IsSelected) {
                documentData.NotifyErrorListUpdated?.Invoke(this);
                documentData.NotifyDocumentOutlineUpdated?.Invoke(this);
            }
        }

        private void Editor_PreviewKeyDown(object sender, KeyEventArgs e) {
            if (Keyboard.Modifiers != ModifierKeys.Control) {
                return;
            }
            if (e.Key == Key.Space) {
                e.Handled = RequestCompletion(Editor.Document.Language.GetService<KeywordCompletionProvider>());
            }
            else if (e.Key == Key.J) {
                e.Handled = RequestCompletion(Editor.Document.Language.GetService<MemberCompletionProvider>());
            }
        }

        private bool RequestCompletion(CompletionProviderBase provider) {
            return provider != null && provider.RequestSession(Editor.ActiveView, false);
        }
    }
}
