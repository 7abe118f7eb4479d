// Stand-in for Actipro SyntaxEditor 17.2: ActiproSoftware.Text.ITextDocument, ICodeDocument, LineTerminator, TextSnapshotChangedEventArgs.
using System;
using ActiproSoftware.Text.Utility;

namespace ActiproSoftware.Text
{
    public partial interface ITextDocument
    {
        ITextSnapshot CurrentSnapshot { get; }
        string FileName { get; set; }
        bool IsModified { get; set; }
        bool IsReadOnly { get; set; }
        int TabSize { get; set; }
        bool AutoConvertTabsToSpaces { get; set; }
        PropertyDictionary Properties { get; }
        event EventHandler IsModifiedChanged;
        ITextChange CreateTextChange(ITextChangeType type, TextChangeOptions options);
        void SetText(string text);
        void SaveFile(string path, LineTerminator lineTerminator);
    }

    public partial interface ICodeDocument : ITextDocument
    {
        ISyntaxLanguage Language { get; set; }
    }

    public enum LineTerminator
    {
        Newline
    }

    public class TextSnapshotChangedEventArgs : EventArgs
    {
        public TextSnapshotChangedEventArgs(ITextSnapshot oldSnapshot, ITextSnapshot newSnapshot, ITextChange textChange)
        {
            // oldSnapshot is dropped and there is no OldSnapshot property, unlike Actipro's class,
            // which keeps the old snapshot.
            NewSnapshot = newSnapshot;
            TextChange = textChange;
        }

        public ITextSnapshot NewSnapshot { get; }
        public ITextChange TextChange { get; }

        // The text of a change that only inserts at one place, as typing does.
        public string TypedText =>
            TextChange?.Operations.Count == 1 && TextChange.Operations[0].DeletedText.Length == 0 ? TextChange.Operations[0].InsertedText : null;
    }
}
