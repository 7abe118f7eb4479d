// Stand-in for Actipro SyntaxEditor 17.2: code snippet folders and the snippet and language definition serializers (they read no files).
using System.Collections.Generic;
using System.IO;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt
{
    public interface ICodeSnippet
    {
    }

    public interface ICodeSnippetFolder
    {
        IList<ICodeSnippet> Items { get; }
        IList<ICodeSnippetFolder> Folders { get; }
    }
}

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation
{
    public class CodeSnippetFolder : ICodeSnippetFolder
    {
        public CodeSnippetFolder(string name)
        {
        }

        public IList<ICodeSnippet> Items { get; } = new List<ICodeSnippet>();
        public IList<ICodeSnippetFolder> Folders { get; } = new List<ICodeSnippetFolder>();
    }

    public class CodeSnippetSerializer
    {
        // Snippet XML is not read by the stand-in: no snippets are loaded.
        public IEnumerable<ICodeSnippet> LoadFromStream(Stream stream) => null;
    }
}

namespace ActiproSoftware.Text.Implementation
{
    public class SyntaxLanguageDefinitionSerializer
    {
        // Language definition XML is not read by the stand-in: a language stays as it is, a loaded one is plain text.
        public void InitializeFromStream(ISyntaxLanguage language, Stream stream)
        {
        }

        public ISyntaxLanguage LoadFromStream(Stream stream) => SyntaxLanguage.PlainText;
    }
}
