// Stand-in for Actipro SyntaxEditor 17.2: ITextView and IEditorView, the views of a SyntaxEditor.
using System;
using System.Windows;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Searching;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
    public interface ITextView
    {
        SyntaxEditor SyntaxEditor { get; }
        ITextSnapshot CurrentSnapshot { get; }
        Rect TextAreaViewportBounds { get; }
        double FirstVisibleX { get; }
        event EventHandler<TextViewTextAreaLayoutEventArgs> TextAreaLayout;
    }

    public interface IEditorView : ITextView
    {
        EditorViewSelection Selection { get; }
        string SelectedText { get; }
        EditorViewScroller Scroller { get; }
        EditorSearchOptions HighlightedResultSearchOptions { get; set; }
        bool IsActive { get; }
        bool HasFocus { get; }
        event EventHandler<EditorViewSelectionEventArgs> SelectionChanged;
        ITextSnapshotReader GetReader();
        string GetCurrentWordText();
    }
}
