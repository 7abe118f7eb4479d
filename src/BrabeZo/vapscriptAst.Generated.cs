using ActiproSoftware.Text;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.Parsing.Implementation;
using System.CodeDom.Compiler;
using System.Collections.Generic;

namespace BrabeZo {
	/// <summary>
	/// Represents an array.
	/// </summary>
	[GeneratedCode("LanguageDesigner", "17.2.664.0")]
	public class Array : AstNodeBase {

		// Members
		private IList<ArrayDef> members;

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		public Array() {
		}

		/// <summary>
		/// Gets the Id value which uniquely identifies the AST node type.
		/// </summary>
		public override int Id {
			get { return VAPAstNodeId.Array; }
		}

		/// <summary>
		/// Gets the list of members.
		/// </summary>
		public IList<ArrayDef> Members {
			get {
				if (this.members == null)
					this.members = new List<ArrayDef>();
				return this.members;
			}
		}

		/// <summary>
		/// Gets a value indicating if there are members.
		/// </summary>
		public bool HasMembers {
			get {
				if ((this.members != null) && (this.members.Count > 0))
					return true;
				return false;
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
				foreach (ArrayDef node in this.members)
					if (node != null)
						yield return node;
			}
		}
	}
	/// <summary>
	/// Represents an array access expression.
	/// </summary>
	[GeneratedCode("LanguageDesigner", "17.2.664.0")]
	public class ArrayAccessExpression : Expression {

		// Fields
		private Expression dim1;
		private Expression dim2;
		private string name;

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		public ArrayAccessExpression() {
		}

		/// <summary>
		/// Gets the Id value which uniquely identifies the AST node type.
		/// </summary>
		public override int Id {
			get { return VAPAstNodeId.ArrayAccessExpression; }
		}

		/// <summary>
		/// Gets or sets the dim1 value.
		/// </summary>
		public Expression Dim1 {
			get { return this.dim1; }
			set { this.dim1 = value; }
		}

		/// <summary>
		/// Gets or sets the dim2 value.
		/// </summary>
		public Expression Dim2 {
			get { return this.dim2; }
			set { this.dim2 = value; }
		}

		/// <summary>
		/// Gets or sets the name value.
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
			if (this.dim1 != null)
				yield return this.dim1;
			if (this.dim2 != null)
				yield return this.dim2;
		}
	}
	/// <summary>
	/// Represents an array definition.
	/// </summary>
	[GeneratedCode("LanguageDesigner", "17.2.664.0")]
	public class ArrayDef : AstNodeBase {

		// Children
		private ArrayAccessExpression arrayRank;
		private ArrayInitExpression initializer;

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		public ArrayDef() {
		}

		/// <summary>
		/// Gets the Id value which uniquely identifies the AST node type.
		/// </summary>
		public override int Id {
			get { return VAPAstNodeId.ArrayDef; }
		}

		/// <summary>
		/// Gets or sets the array rank.
		/// </summary>
		public ArrayAccessExpression ArrayRank {
			get { return this.arrayRank; }
			set { this.arrayRank = value; }
		}

		/// <summary>
		/// Gets or sets the initializer.
		/// </summary>
		public ArrayInitExpression Initializer {
			get { return this.initializer; }
			set { this.initializer = value; }
		}
		/// <inheritdoc />
		protected override IEnumerator<IAstNode> GetChildrenEnumerator() {
			IEnumerator<IAstNode> baseEnumerator = base.GetChildrenEnumerator();
			if (baseEnumerator != null) {
				while (baseEnumerator.MoveNext())
					yield return baseEnumerator.Current;
			}
			if (this.arrayRank != null)
				yield return this.arrayRank;
			if (this.initializer != null)
				yield return this.initializer;
		}
	}
	/// <summary>
	/// Represents an array initialize expression.
	/// </summary>
	[GeneratedCode("LanguageDesigner", "17.2.664.0")]
	public class ArrayInitExpression : Expression {

		// Children
		private IList<Expression> inits;

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		public ArrayInitExpression() {
		}

		/// <summary>
		/// Gets the Id value which uniquely identifies the AST node type.
		/// </summary>
		public override int Id {
			get { return VAPAstNodeId.ArrayInitExpression; }
		}

		/// <summary>
		/// Gets the list of initializer expressions.
		/// </summary>
		public IList<Expression> Inits {
			get {
				if (this.inits == null)
					this.inits = new List<Expression>();
				return this.inits;
			}
		}

		/// <summary>
		/// Gets a value indicating if there are inits.
		/// </summary>
		public bool HasInits {
			get {
				if ((this.inits != null) && (this.inits.Count > 0))
					return true;
				return false;
			}
		}
		/// <inheritdoc />
		protected override IEnumerator<IAstNode> GetChildrenEnumerator() {
			IEnumerator<IAstNode> baseEnumerator = base.GetChildrenEnumerator();
			if (baseEnumerator != null) {
				while (baseEnumerator.MoveNext())
					yield return baseEnumerator.Current;
			}
			if (this.inits != null) {
				foreach (Expression node in this.inits)
					if (node != null)
						yield return node;
			}
		}
	}
	/// <summary>
	/// Represents an assignment statement.
	/// </summary>
	[GeneratedCode("LanguageDesigner", "17.2.664.0")]
	public class AssignmentStatement : Statement {

		// Children
		private Expression expression;
		private Expression leftExpr;

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		public AssignmentStatement() {
		}

		/// <summary>
		/// Gets the Id value which uniquely identifies the AST node type.
		/// </summary>
		public override int Id {
			get { return VAPAstNodeId.AssignmentStatement; }
		}

		/// <summary>
		/// Gets or sets the expression.
		/// </summary>
		public Expression Expression {
			get { return this.expression; }
			set { this.expression = value; }
		}

		/// <summary>
		/// Gets or sets the left expr.
		/// </summary>
		public Expression LeftExpr {
			get { return this.leftExpr; }
			set { this.leftExpr = value; }
		}
		/// <inheritdoc />
		protected override IEnumerator<IAstNode> GetChildrenEnumerator() {
			IEnumerator<IAstNode> baseEnumerator = base.GetChildrenEnumerator();
			if (baseEnumerator != null) {
				while (baseEnumerator.MoveNext())
					yield return baseEnumerator.Current;
			}
			if (this.leftExpr != null)
				yield return this.leftExpr;
			if (this.expression != null)
				yield return this.expression;
		}
	}
	/// <summary>
	/// Represents a binary operator expression.
	/// </summary>
	[GeneratedCode("LanguageDesigner", "17.2.664.0")]
	public class BinaryOperatorExpression : Expression {

		// Children
		private Expression leftExpression;
		private OperatorKind oper;
		private Expression rightExpression;

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		public BinaryOperatorExpression() {
		}

		/// <summary>
		/// Gets the Id value which uniquely identifies the AST node type.
		/// </summary>
		public override int Id {
			get { return VAPAstNodeId.BinaryOperatorExpression; }
		}

		/// <summary>
		/// Gets or sets the left expression.
		/// </summary>
		public Expression LeftExpression {
			get { return this.leftExpression; }
			set { this.leftExpression = value; }
		}

		/// <summary>
		/// Gets or sets the operator.
		/// </summary>
		public OperatorKind Operator {
			get { return this.oper; }
			set { this.oper = value; }
		}

		/// <summary>
		/// Gets or sets the right expression.
		/// </summary>
		public Expression RightExpression {
			get { return this.rightExpression; }
			set { this.rightExpression = value; }
		}
		/// <inheritdoc />
		protected override IEnumerator<IAstNode> GetChildrenEnumerator() {
			IEnumerator<IAstNode> baseEnumerator = base.GetChildrenEnumerator();
			if (baseEnumerator != null) {
				while (baseEnumerator.MoveNext())
					yield return baseEnumerator.Current;
			}
			if (this.leftExpression != null)
				yield return this.leftExpression;
			if (this.rightExpression != null)
				yield return this.rightExpression;
		}
	}
	/// <summary>
	/// Represents a compilation unit.
	/// </summary>
	[GeneratedCode("LanguageDesigner", "17.2.664.0")]
	public class CompilationUnit : AstNodeBase {

		// Children
		private Array array;
		private Const cnst;
		private Program program;
		private Statements statements;
		private IList<Subroutine> subs;
		private VapFreq vapFreq;

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		public CompilationUnit() {
		}

		/// <summary>
		/// Gets the Id value which uniquely identifies the AST node type.
		/// </summary>
		public override int Id {
			get { return VAPAstNodeId.CompilationUnit; }
		}

		/// <summary>
		/// Gets or sets the array.
		/// </summary>
		public Array Array {
			get { return this.array; }
			set { this.array = value; }
		}

		/// <summary>
		/// Gets or sets the cnst.
		/// </summary>
		public Const Const {
			get { return this.cnst; }
			set { this.cnst = value; }
		}

		/// <summary>
		/// Gets or sets the program.
		/// </summary>
		public Program Program {
			get { return this.program; }
			set { this.program = value; }
		}

		/// <summary>
		/// Gets or sets the statements.
		/// </summary>
		public Statements Statements {
			get { return this.statements; }
			set { this.statements = value; }
		}

		/// <summary>
		/// Gets the list of subs.
		/// </summary>
		public IList<Subroutine> Subs {
			get {
				if (this.subs == null)
					this.subs = new List<Subroutine>();
				return this.subs;
			}
		}

		/// <summary>
		/// Gets a value indicating if there are subs.
		/// </summary>
		public bool HasSubs {
			get {
				if ((this.subs != null) && (this.subs.Count > 0))
					return true;
				return false;
			}
		}

		/// <summary>
		/// Gets or sets the vapFreq.
		/// </summary>
		public VapFreq VapFreq {
			get { return this.vapFreq; }
			set { this.vapFreq = value; }
		}
		/// <inheritdoc />
		protected override IEnumerator<IAstNode> GetChildrenEnumerator() {
			IEnumerator<IAstNode> baseEnumerator = base.GetChildrenEnumerator();
			if (baseEnumerator != null) {
				while (baseEnumerator.MoveNext())
					yield return baseEnumerator.Current;
			}
			if (this.program != null)
				yield return this.program;
			if (this.vapFreq != null)
				yield return this.vapFreq;
			if (this.cnst != null)
				yield return this.cnst;
			if (this.array != null)
				yield return this.array;
			if (this.subs != null) {
				foreach (Subroutine node in this.subs)
					if (node != null)
						yield return node;
			}
			if (this.statements != null)
				yield return this.statements;
		}
	}
	/// <summary>
	/// Represents an expression.
	/// </summary>
	[GeneratedCode("LanguageDesigner", "17.2.664.0")]
	public abstract class Expression : AstNodeBase {

		/// <summary>
		/// Gets the Id value which uniquely identifies the AST node type.
		/// </summary>
		public override int Id {
			get { return VAPAstNodeId.Expression; }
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
			get { return VAPAstNodeId.Const; }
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
			get { return VAPAstNodeId.ConstDef; }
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
			get { return VAPAstNodeId.FunctionAccessExpression; }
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
			get { return VAPAstNodeId.FunctionArgumentList; }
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
			get { return VAPAstNodeId.FunctionValueExpression; }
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
			get { return VAPAstNodeId.GosubStatement; }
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
			get { return VAPAstNodeId.GotoStatement; }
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
			get { return VAPAstNodeId.IfStatement; }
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
			get { return VAPAstNodeId.LabelStatement; }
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
			get { return VAPAstNodeId.LiteralExpression; }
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
