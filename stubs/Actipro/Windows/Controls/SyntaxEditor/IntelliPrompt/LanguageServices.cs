// Stand-in for Actipro SyntaxEditor 17.2: the language services SyntaxLanguageDefinition registers (structure matching, delimiters, line commenting, indent, taggers, navigable symbols) and the ISyntaxLanguage Register* extension methods.
using System;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Analysis.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

namespace ActiproSoftware.Text
{
    public interface IIndentProvider
    {
    }

    public enum IndentMode
    {
        Smart
    }
}

namespace ActiproSoftware.Text.Analysis
{
    public interface ILineCommenter
    {
    }
}

namespace ActiproSoftware.Text.Analysis.Implementation
{
    public class RangeLineCommenter : ILineCommenter
    {
        public string StartDelimiter { get; set; }
        public string EndDelimiter { get; set; }
    }

    public class StructureMatcher
    {
    }
}

namespace ActiproSoftware.Text.Tagging.Implementation
{
    public class ParseErrorTagger
    {
    }

    public class DelimiterHighlightTagger
    {
    }

    public class CodeDocumentTaggerProvider<T>
    {
        /// <summary>
        /// The tagger type is ignored and no tagger is ever made here, whereas Actipro's
        /// CodeDocumentTaggerProvider creates a tagger of that type for each code document.
        /// </summary>
        public CodeDocumentTaggerProvider(Type taggerType)
        {
        }
    }

    public class TextViewTaggerProvider<T>
    {
        /// <summary>
        /// The tagger type is likewise ignored here; Actipro's TextViewTaggerProvider creates one
        /// such tagger for each text view.
        /// </summary>
        public TextViewTaggerProvider(Type taggerType)
        {
        }
    }
}

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
    public interface IEditorDocumentTextChangeEventSink
    {
        void NotifyDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e);
        void NotifyDocumentTextChanging(SyntaxEditor editor, EditorSnapshotChangingEventArgs e);
    }
}

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt
{
    public interface INavigableSymbolProvider
    {
    }

    public static class SyntaxLanguageServiceExtensions
    {
        public static void RegisterTextFormatter(this ISyntaxLanguage language, ITextFormatter formatter) => language.RegisterService(formatter);

        public static void RegisterStructureMatcher(this ISyntaxLanguage language, StructureMatcher matcher) => language.RegisterService(matcher);

        public static void RegisterDelimiterAutoCompleter(this ISyntaxLanguage language, DelimiterAutoCompleter autoCompleter) => language.RegisterService(autoCompleter);

        public static void RegisterNavigableSymbolProvider(this ISyntaxLanguage language, INavigableSymbolProvider provider) => language.RegisterService(provider);
    }
}

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation
{
    public class DelimiterAutoCompleter
    {
        public bool CanCompleteSquareBraces { get; set; }
        public int OpenParenthesisTokenId { get; set; }
    }

    public class NavigableSymbol
    {
        public IContentProvider ContentProvider { get; set; }
        public TextSnapshotRange SnapshotRange { get; set; }
    }
}
