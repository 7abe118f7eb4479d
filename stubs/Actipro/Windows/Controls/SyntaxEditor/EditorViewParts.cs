// Stand-in for Actipro SyntaxEditor 17.2: the selection, caret and scroller of an editor view.
using System;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
    public sealed class EditorViewSelection
    {
        private readonly EditorView view;
        private int anchorOffset, caretOffset;

        internal EditorViewSelection(EditorView view)
        {
            this.view = view;
        }

        public TextPosition StartPosition
        {
            get => view.CurrentSnapshot.OffsetToPosition(TextRange.FirstOffset);
            set
            {
                int offset = view.CurrentSnapshot.PositionToOffset(value);
                Select(offset, offset);
            }
        }

        internal TextRange TextRange => new TextRange(Clamp(anchorOffset), Clamp(caretOffset));
        internal int CaretOffset => Clamp(caretOffset);

        public void SelectRange(TextRange textRange) => Select(textRange.StartOffset, textRange.EndOffset);

        private void Select(int anchor, int caret)
        {
            anchorOffset = anchor;
            caretOffset = caret;
            view.OnSelectionChanged();
        }

        private int Clamp(int offset) => Math.Max(0, Math.Min(offset, view.CurrentSnapshot.Length));
    }

    public sealed class Caret
    {
        private readonly EditorView view;

        internal Caret(EditorView view)
        {
            this.view = view;
        }

        public TextPosition Position => view.CurrentSnapshot.OffsetToPosition(view.Selection.CaretOffset);

        public int DisplayCharacterColumn
        {
            get
            {
                ITextSnapshot snapshot = view.CurrentSnapshot;
                int offset = view.Selection.CaretOffset;
                int lineStart = snapshot.Lines[snapshot.Lines.IndexOf(offset)].StartOffset;
                return TextSnapshotLine.GetColumns(snapshot.GetSubstring(new TextRange(lineStart, offset)), view.SyntaxEditor.Document.TabSize) + 1;
            }
        }
    }

    public sealed class EditorViewScroller
    {
        /// <summary>
        /// ScrollToCaret does nothing in this stub, while Actipro's scroller brings the caret into
        /// view.
        /// </summary>
        public void ScrollToCaret()
        {
        }
    }
}
