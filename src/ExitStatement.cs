using System.CodeDom.Compiler;

[GeneratedCode("LanguageDesigner", "17.2.664.0")]
public sealed class ExitStatement : BrabeZo.Statement {
     
    public ExitStatement() { }

    public override int Id { get { return BrabeZo.VAPAstNodeId.NoTraceStatement; } }  
} 
