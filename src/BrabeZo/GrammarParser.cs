using ActiproSoftware.Text;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Text.Lexing;
using ActiproSoftware.Text.Parsing.LLParser;
using ActiproSoftware.Text.Parsing.LLParser.Implementation;

public sealed class GrammarParser : LLParserBase
{
    private SourceLexer lexer;

    public GrammarParser(SourceLexer elementFactory) : this(new BrabeZoGrammar(), elementFactory)
    {
    }

    public GrammarParser() : base(new BrabeZoGrammar())
    {
        SyntaxClassificationTypes elementFactory = new SyntaxClassificationTypes();
        elementFactory.GetClassificationTypes();
        lexer = new SourceLexer(elementFactory);
    }

    public GrammarParser(BrabeZoGrammar grammar, SourceLexer elementFactory) : base(grammar)
    {
        lexer = elementFactory;
    }

    public override ITokenReader CreateTokenReader(ITextBufferReader provider)
    {
        return new TokenReader(provider, this.lexer);
    }
}
