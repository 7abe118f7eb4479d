// Stand-in for Actipro SyntaxEditor 17.2: ActiproSoftware.Text.Parsing (AST nodes, parse data and errors, parsers, the ambient parse request dispatcher).
using System;
using System.Collections.Generic;
using ActiproSoftware.Text.Parsing.Implementation;

namespace ActiproSoftware.Text.Parsing
{
    public interface IAstNode
    {
        IList<IAstNode> Children { get; }
        int? StartOffset { get; }
        int? EndOffset { get; }
        string ToTreeString(int indentLevel);
    }

    public interface IParseData { }

    public enum ParseErrorLevel
    {
        Error
    }

    public interface IParseError
    {
        string Description { get; }
        TextPositionRange PositionRange { get; }
    }

    public interface IParser
    {
        IParseData Parse(ParseRequest request);
    }

    // Documents parse synchronously when their text or language changes; the dispatcher only has to be owned and disposed.
    public interface IParseRequestDispatcher : IDisposable { }

    public static class AmbientParseRequestDispatcherProvider
    {
        /// <summary>
        /// Setting a dispatcher here changes nothing, since documents never read it. In Actipro,
        /// setting it moves document parsing onto that dispatcher's threads.
        /// </summary>
        public static IParseRequestDispatcher Dispatcher { get; set; }
    }

    public static class ParserSyntaxLanguageExtensions
    {
        public static void RegisterParser(this ISyntaxLanguage language, IParser parser) => language.RegisterService(parser);
    }
}

namespace ActiproSoftware.Text
{
    using ActiproSoftware.Text.Parsing;

    public partial interface ICodeDocument
    {
        IParseData ParseData { get; }
        event EventHandler ParseDataChanged;
    }
}

namespace ActiproSoftware.Text.Implementation
{
    using ActiproSoftware.Text.Parsing;

    public partial class CodeDocument
    {
        public IParseData ParseData { get; private set; }
        public event EventHandler ParseDataChanged;

        partial void OnParseRequired()
        {
            var parser = Language?.GetService<IParser>();
            if (parser == null && ParseData == null)
                return;
            ParseData = parser?.Parse(new ParseRequest(CurrentSnapshot));
            ParseDataChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
