using ActiproSoftware.Text;
using ActiproSoftware.Text.Analysis;
using ActiproSoftware.Text.Analysis.Implementation;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Text.Lexing;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.Tagging.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Adornments.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Outlining;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation;
using System.CodeDom.Compiler;

/// <summary>
/// Represents the syntax language implementation for '.vapscript' text.
/// </summary>
[GeneratedCode("LanguageDesigner", "17.2.661.0")]
public sealed class SyntaxLanguageDefinition : SyntaxLanguage {
	/// <summary>
	/// Initializes a new instance.
	/// </summary>
	public SyntaxLanguageDefinition() : base("vapscript") {

		// Create and register services
		if (AppInfo.ut()) {
			SyntaxClassificationTypes classifier = new SyntaxClassificationTypes();
			classifier.GetClassificationTypes();
			
			SourceLexer lexicalClassifier = new SourceLexer(classifier);
			this.RegisterService<ILexer>(lexicalClassifier);
			this.RegisterService<VapTokenTaggerProvider>(new VapTokenTaggerProvider(classifier));
			this.RegisterService<IExampleTextProvider>(new ExampleTextProvider());

			this.RegisterParser(new GrammarParser(lexicalClassifier));

			this.RegisterService<CodeDocumentTaggerProvider<ParseErrorTagger>>(new CodeDocumentTaggerProvider<ParseErrorTagger>(typeof(ParseErrorTagger)));
			this.RegisterService<SquiggleTagQuickInfoProvider>(new SquiggleTagQuickInfoProvider());

			this.RegisterOutliner(new Outliner());
			this.RegisterService<CollapsedRegionQuickInfoProvider>(new CollapsedRegionQuickInfoProvider());

			this.RegisterService<ILineCommenter>(new RangeLineCommenter {
				StartDelimiter = "/*",
				EndDelimiter = "*/",
			});

			this.RegisterService<ParameterInfoProvider>(new ParameterInfoProvider());

			this.RegisterService<FunctionQuickInfoProvider>(new FunctionQuickInfoProvider());
			this.RegisterService<KeywordCompletionProvider>(new KeywordCompletionProvider());
			this.RegisterService<MemberCompletionProvider>(new MemberCompletionProvider());
			this.RegisterTextFormatter(new AutoIndentFormatter());
			this.RegisterService<IIndentProvider>(new AutoIndentProvider());
			this.RegisterStructureMatcher(new StructureMatcher());
			this.RegisterService<TextViewTaggerProvider<DelimiterHighlightTagger>>(new TextViewTaggerProvider<DelimiterHighlightTagger>(typeof(DelimiterHighlightTagger)));
			this.RegisterDelimiterAutoCompleter(new DelimiterAutoCompleter() {
				CanCompleteSquareBraces = true,
				OpenParenthesisTokenId = BrabeZo.VAPTokenId.OpenParenthesis,
			});

			this.RegisterService<TextViewTaggerProvider<RegexClassificationTagger>>(new TextViewTaggerProvider<RegexClassificationTagger>(typeof(RegexClassificationTagger)));
			this.RegisterNavigableSymbolProvider(new NavigableSymbolProvider());
		}
		else {
			this.RegisterService<AdornmentManagerProvider<WatermarkAdornmentManager>>(new AdornmentManagerProvider<WatermarkAdornmentManager>(typeof(WatermarkAdornmentManager)));
		}
	}
}
