using System.CodeDom.Compiler;

using ActiproSoftware.Text;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using System.Collections.Generic;

#region Classification Type Definition Library - Generated Code
[GeneratedCode("LanguageDesigner", "17.2.661.0")]
public sealed class SyntaxClassificationTypes : IClassificationTypeProvider {
	private IHighlightingStyleRegistry _workingRegistry;
	private IClassificationType commentType;
	private IClassificationType keywordType;
	private IClassificationType numberType;
	private IClassificationType identifierType;
	private IClassificationType functionType;
	private IClassificationType delimiterType;
	private IClassificationType dotType;
	private IClassificationType signalDisplayType;
	
	public SyntaxClassificationTypes() : this(null) {
	}
	
	public SyntaxClassificationTypes(IHighlightingStyleRegistry workingRegistry) {
	    if (workingRegistry != null) this._workingRegistry = workingRegistry;
	    else this._workingRegistry = AmbientHighlightingStyleRegistry.Instance;
	}
	
	public IClassificationType GetCommentType() {
	    if (this.commentType == null) {
	        string key = LocalizedStrings.GetString(-1870994655);
	        this.commentType = _workingRegistry.GetClassificationType(key);
	        if (this.commentType == null) {
	            this.commentType = new ActiproSoftware.Text.Implementation.ClassificationType(key, LocalizedStrings.GetString(-1870994655));
	            this._workingRegistry.Register(this.commentType, new ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb((byte)255, (byte)0, (byte)128, (byte)0)),  null, null, null, ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting.HighlightingStyleLineStyle.Default, null ));
	        }
	    }
	    return this.commentType;
	}
	
	public IClassificationType GetKeywordType() {
	    if (this.keywordType == null) {
	        string key = LocalizedStrings.GetString(-1870994601);
	        this.keywordType = _workingRegistry.GetClassificationType(key);
	        if (this.keywordType == null) {
	            this.keywordType = new ActiproSoftware.Text.Implementation.ClassificationType(key, LocalizedStrings.GetString(-1870994601));
	            this._workingRegistry.Register(this.keywordType, new ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb((byte)255, (byte)128, (byte)0, (byte)128)),  null, true, null, ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting.HighlightingStyleLineStyle.Default, null ));
	        }
	    }
	    return this.keywordType;
	}
	
	public IClassificationType GetNumberType() {
	    if (this.numberType == null) {
	        string key = LocalizedStrings.GetString(-1870994617);
	        this.numberType = _workingRegistry.GetClassificationType(key);
	        if (this.numberType == null) {
	            this.numberType = new ActiproSoftware.Text.Implementation.ClassificationType(key, LocalizedStrings.GetString(-1870994617));
	            this._workingRegistry.Register(this.numberType, new ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb((byte)255, (byte)255, (byte)0, (byte)0)),  null, true, null, ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting.HighlightingStyleLineStyle.Default, null ));
	        }
	    }
	    return this.numberType;
	}
	
	public IClassificationType GetIdentifierType() {
	    if (this.identifierType == null) {
	        string key = LocalizedStrings.GetString(-1870994567);
	        this.identifierType = _workingRegistry.GetClassificationType(key);
	        if (this.identifierType == null) {
	            this.identifierType = new ActiproSoftware.Text.Implementation.ClassificationType(key, LocalizedStrings.GetString(-1870994567));
	            this._workingRegistry.Register(this.identifierType, new ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb((byte)255, (byte)28, (byte)144, (byte)178)),  null, null, null, ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting.HighlightingStyleLineStyle.Default, null ));
	        }
	    }
	    return this.identifierType;
	}
	
	public IClassificationType GetFunctionType() {
	    if (this.functionType == null) {
	        string key = LocalizedStrings.GetString(-1870994584);
	        this.functionType = _workingRegistry.GetClassificationType(key);
	        if (this.functionType == null) {
	            this.functionType = new ActiproSoftware.Text.Implementation.ClassificationType(key, LocalizedStrings.GetString(-1870994584));
	            this._workingRegistry.Register(this.functionType, new ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle());
	        }
	    }
	    return this.functionType;
	}
	
	public IClassificationType GetDelimiterType() {
	    if (this.delimiterType == null) {
	        string key = LocalizedStrings.GetString(-1870994535);
	        this.delimiterType = _workingRegistry.GetClassificationType(key);
	        if (this.delimiterType == null) {
	            this.delimiterType = new ActiproSoftware.Text.Implementation.ClassificationType(key, LocalizedStrings.GetString(-1870994535));
	            this._workingRegistry.Register(this.delimiterType, new ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb((byte)255, (byte)0, (byte)0, (byte)255)),  null, null, null, ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting.HighlightingStyleLineStyle.Default, null ));
	        }
	    }
	    return this.delimiterType;
	}
	
	public IClassificationType GetDotType() {
	    if (this.dotType == null) {
	        string key = LocalizedStrings.GetString(-1870994545);
	        this.dotType = _workingRegistry.GetClassificationType(key);
	        if (this.dotType == null) {
	            this.dotType = new ActiproSoftware.Text.Implementation.ClassificationType(key, LocalizedStrings.GetString(-1870994545));
	            this._workingRegistry.Register(this.dotType, new ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb((byte)255, (byte)139, (byte)69, (byte)19)),  null, null, null, ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting.HighlightingStyleLineStyle.Default, null ));
	        }
	    }
	    return this.dotType;
	}
	
	public IClassificationType GetSignalDisplayType() {
	    if (this.signalDisplayType == null) {
	        string key = LocalizedStrings.GetString(-1870994500);
	        this.signalDisplayType = _workingRegistry.GetClassificationType(key);
	        if (this.signalDisplayType == null) {
	            this.signalDisplayType = new ActiproSoftware.Text.Implementation.ClassificationType(key, LocalizedStrings.GetString(-1870994500));
	            this._workingRegistry.Register(this.signalDisplayType, new ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle());
	        }
	    }
	    return this.signalDisplayType;
	}
	
	public IHighlightingStyleRegistry GetHighlightingStyleRegistry() {
	    return _workingRegistry;
	}
	
	public IEnumerable<IClassificationType> GetClassificationTypes() {
	    return new IClassificationType[] {this.GetCommentType(), this.GetKeywordType(), this.GetNumberType(), this.GetIdentifierType(), this.GetFunctionType(), this.GetDelimiterType(), this.GetDotType(), this.GetSignalDisplayType()};
	}
}
#endregion
