using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.Parsing.Implementation;
using System.CodeDom.Compiler;
using System.Collections.Generic;

namespace BrabeZo {
	/// <summary>
	/// Represents an expression.
	/// </summary>
	[GeneratedCode("LanguageDesigner", "17.2.664.0")]
	public abstract class Expression : AstNodeBase {

		/// <summary>
		/// Gets the Id value which uniquely identifies the AST node type.
		/// </summary>
		public override int Id {
			get { return 5010; }
		}
	}
	/// <summary>
	/// Represents a const.
	/// </summary>
	[GeneratedCode("LanguageDesigner", "17.2.664.0")]
	public class Const : AstNodeBase {

		// Members
		private IList<ConstDef> members;

		/// <summary>
		/// Gets the Id value which uniquely identifies the AST node type.
		/// </summary>
		public override int Id {
			get { return 5008; }
		}

		/// <summary>
		/// Gets the list of members.
		/// </summary>
		public IList<ConstDef> Members {
			get {
				if (this.members == null)
					this.members = new List<ConstDef>();
				return this.members;
			}
		}
		/// <inheritdoc />
		protected override IEnumerator<IAstNode> GetChildrenEnumerator() {
			IEnumerator<IAstNode> baseEnumerator = base.GetChildrenEnumerator();
			if (baseEnumerator != null) {
				while (baseEnumerator.MoveNext())
					yield return baseEnumerator.Current;
			}
			if (this.members != null) {
				foreach (ConstDef node in this.members)
					if (node != null)
						yield return node;
			}
		}
	}
	/// <summary>
	/// Represents a const definition.
	/// </summary>
	[GeneratedCode("LanguageDesigner", "17.2.664.0")]
	public class ConstDef : AstNodeBase {

		// Children
		private Expression expression;
		private string variableName;

		/// <summary>
		/// Gets the Id value which uniquely identifies the AST node type.
		/// </summary>
		public override int Id {
			get { return 5009; }
		}

		/// <summary>
		/// Gets or sets the expression.
		/// </summary>
		public Expression Expression {
			get { return this.expression; }
			set { this.expression = value; }
		}

		/// <summary>
		/// Gets or sets the variable name.
		/// </summary>
		public string VariableName {
			get { return this.variableName; }
			set { this.variableName = value; }
		}
		/// <inheritdoc />
		protected override IEnumerator<IAstNode> GetChildrenEnumerator() {
			IEnumerator<IAstNode> baseEnumerator = base.GetChildrenEnumerator();
			if (baseEnumerator != null) {
				while (baseEnumerator.MoveNext())
					yield return baseEnumerator.Current;
			}
			if (this.expression != null)
				yield return this.expression;
		}
	}
	/// <summary>
	/// Represents a function access expression.
	/// </summary>
	[GeneratedCode("LanguageDesigner", "17.2.664.0")]
	public class FunctionAccessExpression : Expression {

		// Children
		private FunctionArgumentList argumentList;
		private string name;

		/// <summary>
		/// Gets the Id value which uniquely identifies the AST node type.
		/// </summary>
		public override int Id {
			get { return 5011; }
		}

		/// <summary>
		/// Gets or sets the argument list.
		/// </summary>
		public FunctionArgumentList ArgumentList {
			get { return this.argumentList; }
			set { this.argumentList = value; }
		}

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		public string Name {
			get { return this.name; }
			set { this.name = value; }
		}
		/// <inheritdoc />
		protected override IEnumerator<IAstNode> GetChildrenEnumerator() {
			IEnumerator<IAstNode> baseEnumerator = base.GetChildrenEnumerator();
			if (baseEnumerator != null) {
				while (baseEnumerator.MoveNext())
					yield return baseEnumerator.Current;
			}
			if (this.argumentList != null)
				yield return this.argumentList;
		}
	}
	/// <summary>
	/// Represents a function argument list.
	/// </summary>
	[GeneratedCode("LanguageDesigner", "17.2.664.0")]
	public class FunctionArgumentList : AstNodeBase {

		// Members
		private IList<Expression> members;

		/// <summary>
		/// Gets the Id value which uniquely identifies the AST node type.
		/// </summary>
		public override int Id {
			get { return 5012; }
		}

		/// <summary>
		/// Gets the list of members.
		/// </summary>
		public IList<Expression> Members {
			get {
				if (this.members == null)
					this.members = new List<Expression>();
				return this.members;
			}
		}
		/// <inheritdoc />
		protected override IEnumerator<IAstNode> GetChildrenEnumerator() {
			IEnumerator<IAstNode> baseEnumerator = base.GetChildrenEnumerator();
			if (baseEnumerator != null) {
				while (baseEnumerator.MoveNext())
					yield return baseEnumerator.Current;
			}
			if (this.members != null) {
				foreach (Expression node in this.members)
					if (node != null)
						yield return node;
			}
		}
	}
	/// <summary>
	/// Represents a function value expression.
	/// </summary>
	[GeneratedCode("LanguageDesigner", "17.2.664.0")]
	public class FunctionValueExpression : Expression {

		// Fields
		private string name;

		/// <summary>
		/// Gets the Id value which uniquely identifies the AST node type.
		/// </summary>
		public override int Id {
			get { return 5013; }
		}

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		public string Name {
			get { return this.name; }
			set { this.name = value; }
		}
	}
	/// <summary>
	/// Represents a gosub statement.
	/// </summary>
	[GeneratedCode("LanguageDesigner", "17.2.664.0")]
	public class GosubStatement : Statement {

		// Fields
		private string label;

		/// <summary>
		/// Gets the Id value which uniquely identifies the AST node type.
		/// </summary>
		public override int Id {
			get { return 5014; }
		}

		/// <summary>
		/// Gets or sets the label.
		/// </summary>
		public string Label {
			get { return this.label; }
			set { this.label = value; }
		}
	}
	/// <summary>
	/// Represents a goto statement.
	/// </summary>
	[GeneratedCode("LanguageDesigner", "17.2.664.0")]
	public class GotoStatement : Statement {

		// Fields
		private string label;

		/// <summary>
		/// Gets the Id value which uniquely identifies the AST node type.
		/// </summary>
		public override int Id {
			get { return 5015; }
		}

		/// <summary>
		/// Gets or sets the label.
		/// </summary>
		public string Label {
			get { return this.label; }
			set { this.label = value; }
		}
	}
	/// <summary>
	/// Represents an if statement.
	/// </summary>
	[GeneratedCode("LanguageDesigner", "17.2.664.0")]
	public class IfStatement : Statement {

		// Children
		private Expression condition;
		private Statements2 elseStatements;
		private Statements2 thenStatements;

		/// <summary>
		/// Gets the Id value which uniquely identifies the AST node type.
		/// </summary>
		public override int Id {
			get { return 5016; }
		}

		/// <summary>
		/// Gets or sets the condition.
		/// </summary>
		public Expression Condition {
			get { return this.condition; }
			set { this.condition = value; }
		}

		/// <summary>
		/// Gets or sets the else statements.
		/// </summary>
		public Statements2 Else {
			get { return this.elseStatements; }
			set { this.elseStatements = value; }
		}

		/// <summary>
		/// Gets or sets the then statements.
		/// </summary>
		public Statements2 Then {
			get { return this.thenStatements; }
			set { this.thenStatements = value; }
		}
		/// <inheritdoc />
		protected override IEnumerator<IAstNode> GetChildrenEnumerator() {
			IEnumerator<IAstNode> baseEnumerator = base.GetChildrenEnumerator();
			if (baseEnumerator != null) {
				while (baseEnumerator.MoveNext())
					yield return baseEnumerator.Current;
			}
			if (this.condition != null)
				yield return this.condition;
			if (this.thenStatements != null)
				yield return this.thenStatements;
			if (this.elseStatements != null)
				yield return this.elseStatements;
		}
	}
	/// <summary>
	/// Represents a label statement.
	/// </summary>
	[GeneratedCode("LanguageDesigner", "17.2.664.0")]
	public class LabelStatement : Statement {

		// Children
		private string label;
		private Statement stat;

		/// <summary>
		/// Gets the Id value which uniquely identifies the AST node type.
		/// </summary>
		public override int Id {
			get { return 5017; }
		}

		/// <summary>
		/// Gets or sets the label.
		/// </summary>
		public string Label {
			get { return this.label; }
			set { this.label = value; }
		}

		/// <summary>
		/// Gets or sets the labeled statement.
		/// </summary>
		public Statement Stat {
			get { return this.stat; }
			set { this.stat = value; }
		}
		/// <inheritdoc />
		protected override IEnumerator<IAstNode> GetChildrenEnumerator() {
			IEnumerator<IAstNode> baseEnumerator = base.GetChildrenEnumerator();
			if (baseEnumerator != null) {
				while (baseEnumerator.MoveNext())
					yield return baseEnumerator.Current;
			}
			if (this.stat != null)
				yield return this.stat;
		}
	}
	/// <summary>
	/// Represents a literal expression.
	/// </summary>
	[GeneratedCode("LanguageDesigner", "17.2.664.0")]
	public class LiteralExpression : Expression {

		// Fields
		private LiteralExpressionKind kind;
		private string stringValue;

		/// <summary>
		/// Gets the Id value which uniquely identifies the AST node type.
		/// </summary>
		public override int Id {
			get { return 5018; }
		}

		/// <summary>
		/// Gets or sets the kind.
		/// </summary>
		public LiteralExpressionKind Kind {
			get { return this.kind; }
			set { this.kind = value; }
		}

		/// <summary>
		/// Gets or sets the literal text.
		/// </summary>
		public string StringValue {
			get { return this.stringValue; }
			set { this.stringValue = value; }
		}
	}
}
