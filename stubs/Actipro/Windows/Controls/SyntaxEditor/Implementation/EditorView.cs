// Stand-in for Actipro SyntaxEditor 17.2: the editor view of a SyntaxEditor (selection over its document's current snapshot; draws nothing).
using System;
using System.Windows;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Searching;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Implementation
{
    public class EditorView : IEditorView
    {
        public EditorView(SyntaxEditor syntaxEditor)
        {
            SyntaxEditor = syntaxEditor;
            Selection = new EditorViewSelection(this);
        }

        public SyntaxEditor SyntaxEditor { get; }
        public ITextSnapshot CurrentSnapshot => SyntaxEditor.Document.CurrentSnapshot;
        public EditorViewSelection Selection { get; }
        public EditorViewScroller Scroller { get; } = new EditorViewScroller();
        public EditorSearchOptions HighlightedResultSearchOptions { get; set; }
        public bool IsActive => SyntaxEditor.ActiveView == this;
        public bool HasFocus => SyntaxEditor.IsKeyboardFocusWithin;
        /// <summary>
        /// These bounds cover the whole control here, while Actipro's exclude the margins and
        /// scroll bars.
        /// </summary>
        public Rect TextAreaViewportBounds => new Rect(SyntaxEditor.RenderSize);
        /// <summary>
        /// This is fixed at zero because the stub never scrolls sideways, while in Actipro it
        /// follows the horizontal scroll position.
        /// </summary>
        public double FirstVisibleX => 0.0;

        public string SelectedText
        {
            get
            {
                TextRange range = Selection.TextRange;
                return CurrentSnapshot.GetSubstring(new TextRange(range.FirstOffset, range.LastOffset));
            }
        }

        public event EventHandler<TextViewTextAreaLayoutEventArgs> TextAreaLayout;
        public event EventHandler<EditorViewSelectionEventArgs> SelectionChanged;

        public ITextSnapshotReader GetReader() => CurrentSnapshot.GetReader(Selection.CaretOffset);

        public string GetCurrentWordText()
        {
            string text = CurrentSnapshot.Text;
            int start = Selection.CaretOffset, end = start;
            while (start > 0 && IsWordCharacter(text[start - 1]))
                start--;
            while (end < text.Length && IsWordCharacter(text[end]))
                end++;
            return text.Substring(start, end - start);
        }

        private static bool IsWordCharacter(char c) => char.IsLetterOrDigit(c) || c == '_';

        internal void OnSelectionChanged()
        {
            var e = new EditorViewSelectionEventArgs(this);
            SelectionChanged?.Invoke(this, e);
            SyntaxEditor.OnViewSelectionChanged(e);
        }

        internal void OnTextAreaLayout() => TextAreaLayout?.Invoke(this, new TextViewTextAreaLayoutEventArgs(this));
    }
}
