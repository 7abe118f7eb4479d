// Stand-in for Actipro SyntaxEditor 17.2: ActiproSoftware.Text.Implementation.TextDocument and CodeDocument.
using System;
using System.IO;
using ActiproSoftware.Text.Utility;

namespace ActiproSoftware.Text.Implementation
{
    public class TextDocument : ITextDocument
    {
        private TextSnapshot currentSnapshot;
        private bool isModified;

        public TextDocument()
        {
            currentSnapshot = new TextSnapshot(this, string.Empty, null, null);
        }

        public ITextSnapshot CurrentSnapshot => currentSnapshot;
        public string FileName { get; set; }
        public bool IsModified
        {
            get => isModified;
            set
            {
                if (isModified == value)
                    return;
                isModified = value;
                IsModifiedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool IsReadOnly { get; set; }
        public int TabSize { get; set; } = 4;
        public bool AutoConvertTabsToSpaces { get; set; }
        public PropertyDictionary Properties { get; } = new PropertyDictionary();

        public event EventHandler IsModifiedChanged;

        public ITextChange CreateTextChange(ITextChangeType type, TextChangeOptions options) => currentSnapshot.CreateTextChange(type, options);

        public void SetText(string text)
        {
            var change = CreateTextChange(TextChangeTypes.Custom, null);
            change.ReplaceText(currentSnapshot.TextRange, text ?? string.Empty);
            change.Apply();
        }

        /// <summary>
        /// The line terminator argument is ignored and the text is written as stored, unlike
        /// Actipro, which writes every line end as the given terminator.
        /// </summary>
        public void SaveFile(string path, LineTerminator lineTerminator) => File.WriteAllText(path, currentSnapshot.Text);

        internal static string Normalize(string text) => text.Replace("\r\n", "\n").Replace('\r', '\n');

        internal void ApplyChange(TextChange change, string newText)
        {
            currentSnapshot = new TextSnapshot(this, newText, currentSnapshot, change);
            IsModified = true;
            OnTextChanged();
        }

        protected virtual void OnTextChanged()
        {
        }
    }

    public partial class CodeDocument : TextDocument, ICodeDocument
    {
        private ISyntaxLanguage language;

        public ISyntaxLanguage Language
        {
            get => language;
            set
            {
                language = value;
                OnParseRequired();
            }
        }

        partial void OnParseRequired();

        protected override void OnTextChanged() => OnParseRequired();
    }
}
