// Stand-in for Actipro SyntaxEditor 17.2: ActiproSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor (document, one view, caret, options, printing; draws no text).
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using ActiproSoftware.Text.Searching;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
    public enum WordWrapMode
    {
        None,
        Word
    }

    public class SyntaxEditor : Control
    {
        private readonly EditorView view;
        private bool isOverwriteModeActive;

        public SyntaxEditor()
        {
            Focusable = true;
            view = new EditorView(this);
            Caret = new Caret(view);
        }

        public IEditorDocument Document { get; } = new EditorDocument();
        /// <summary>
        /// The single view is always the active one here, while Actipro's editor can be split into
        /// several views.
        /// </summary>
        public IEditorView ActiveView => view;
        public Caret Caret { get; }
        public bool IsWhitespaceVisible { get; set; }
        public WordWrapMode WordWrapMode { get; set; }
        public bool AreWordWrapGlyphsVisible { get; set; }
        /// <summary>
        /// Zoom is fixed at 100 percent here, while Actipro reports the view's current animated
        /// zoom level.
        /// </summary>
        public double ZoomLevelAnimated => 1.0;

        public bool IsOverwriteModeActive
        {
            get => isOverwriteModeActive;
            set
            {
                if (isOverwriteModeActive == value)
                    return;
                isOverwriteModeActive = value;
                IsOverwriteModeActiveChanged?.Invoke(this, new BooleanPropertyChangedRoutedEventArgs());
            }
        }

        public event EventHandler<BooleanPropertyChangedRoutedEventArgs> IsOverwriteModeActiveChanged;
        public event EventHandler<EditorViewSelectionEventArgs> ViewSelectionChanged;
        public event EventHandler<EditorViewSearchEventArgs> ViewSearch;

        public void ShowPrintDialog()
        {
            var dialog = new PrintDialog();
            if (dialog.ShowDialog() == true)
                dialog.PrintDocument(((IDocumentPaginatorSource)CreatePrintDocument()).DocumentPaginator, Document.FileName);
        }

        public void ShowPrintPreviewDialog()
        {
            var reader = new FlowDocumentReader { Document = CreatePrintDocument(), ViewingMode = FlowDocumentReaderViewingMode.Page };
            new Window { Title = "Print Preview", Content = reader, Owner = Window.GetWindow(this) }.ShowDialog();
        }

        /// <summary>
        /// The printout is the plain text in Consolas 12, without the syntax highlighting that
        /// Actipro's printing keeps.
        /// </summary>
        private FlowDocument CreatePrintDocument() =>
            new FlowDocument(new Paragraph(new Run(Document.CurrentSnapshot.Text))) { FontFamily = new FontFamily("Consolas"), FontSize = 12 };

        internal void OnViewSelectionChanged(EditorViewSelectionEventArgs e) => ViewSelectionChanged?.Invoke(this, e);

        internal void OnViewSearch(ISearchResultSet resultSet) => ViewSearch?.Invoke(this, new EditorViewSearchEventArgs(resultSet));

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Key == Key.Insert && Keyboard.Modifiers == ModifierKeys.None)
                IsOverwriteModeActive = !IsOverwriteModeActive;
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            view.OnTextAreaLayout();
        }
    }
}
