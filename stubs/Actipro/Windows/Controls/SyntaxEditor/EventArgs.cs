// Stand-in for Actipro SyntaxEditor 17.2: the event arguments of SyntaxEditor and its views.
using System;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Searching;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
    public class EditorViewSelectionEventArgs : EventArgs
    {
        public EditorViewSelectionEventArgs(IEditorView view)
        {
            View = view;
        }

        public IEditorView View { get; }
    }

    public class EditorViewSearchEventArgs : EventArgs
    {
        public EditorViewSearchEventArgs(ISearchResultSet resultSet)
        {
            ResultSet = resultSet;
        }

        public ISearchResultSet ResultSet { get; }
    }

    public class TextViewTextAreaLayoutEventArgs : EventArgs
    {
        public TextViewTextAreaLayoutEventArgs(ITextView view)
        {
            View = view;
        }

        public ITextView View { get; }
    }

    public class EditorSnapshotChangedEventArgs : TextSnapshotChangedEventArgs
    {
        public EditorSnapshotChangedEventArgs(ITextSnapshot oldSnapshot, ITextSnapshot newSnapshot, ITextChange textChange)
            : base(oldSnapshot, newSnapshot, textChange) { }
    }

    public class EditorSnapshotChangingEventArgs : EventArgs
    {
    }
}
