/*
 * Builds the grammar for a small line-oriented control language on the Actipro LL(*) parser
 * framework. It also holds the callbacks that steer parsing, recover from errors and add semantic
 * checks. The constructor declares terminals bound to VAPTokenId values, then non-terminals and
 * label keys, and wires them into productions that build typed AST nodes. When parsing starts,
 * OnProgramInitialize pre-scans the whole snapshot and stores subroutine names and label names in
 * a WordLists object in state.CustomData. The GOTO, GOSUB, label and subroutine callbacks read and
 * extend those lists. Once the main statements are parsed, OnCompilationUnitComplete walks the
 * finished AST to check the argument count of every function call.
 */
using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Lexing;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.Parsing.Implementation;
using ActiproSoftware.Text.Parsing.LLParser;
using ActiproSoftware.Text.Parsing.LLParser.Implementation;
using BrabeZo;

/// <summary>
/// Grammar whose whole structure is built in the constructor, while the private methods act as
/// parser callbacks. The callbacks share state only through IParserState, in particular the
/// WordLists placed in CustomData at initialization, so one grammar instance can serve repeated
/// parses.
/// </summary>
public sealed class BrabeZoGrammar : Grammar
{
    /// <summary>
    /// Kept as a field, unlike the other non-terminals, because OnStatementsError must call
    /// statement.CanMatch to find a token where parsing can resume.
    /// </summary>
    private NonTerminal statement;

    /// <summary>
    /// Each terminal ties a lexer token id to a name, and ErrorAlias gives the wording used when
    /// that terminal is missing from the input. Identifier, integer and real terminals have no
    /// alias.
    /// </summary>
    public BrabeZoGrammar() : base(LocalizedStrings.GetString(-1870994509))
    {
        // Terminals
        var plus = new Terminal(VAPTokenId.Addition, LocalizedStrings.GetString(-1870992866)) { ErrorAlias = LocalizedStrings.GetString(-1870992883) };
        var assignmentOperator = new Terminal(VAPTokenId.Assignment, LocalizedStrings.GetString(-1870992889)) { ErrorAlias = LocalizedStrings.GetString(-1870992848) };
        var closeParen = new Terminal(VAPTokenId.CloseParenthesis, LocalizedStrings.GetString(-1870992853)) { ErrorAlias = LocalizedStrings.GetString(-1870992814) };
        var closeBracket = new Terminal(VAPTokenId.CloseBracket, LocalizedStrings.GetString(-1870992828)) { ErrorAlias = LocalizedStrings.GetString(-1870992777) };
        var colon = new Terminal(VAPTokenId.Colon, LocalizedStrings.GetString(-1870992791)) { ErrorAlias = LocalizedStrings.GetString(-1870992739) };
        var comma = new Terminal(VAPTokenId.Comma, LocalizedStrings.GetString(-1870992745)) { ErrorAlias = LocalizedStrings.GetString(-1870992757) };
        var notOperator = new Terminal(VAPTokenId.NOT, LocalizedStrings.GetString(-1870992707)) { ErrorAlias = LocalizedStrings.GetString(-1870992713) };
        var andOperator = new Terminal(VAPTokenId.AND, LocalizedStrings.GetString(-1870992725)) { ErrorAlias = LocalizedStrings.GetString(-1870992675) };
        var orOperator = new Terminal(VAPTokenId.OR, LocalizedStrings.GetString(-1870992687)) { ErrorAlias = LocalizedStrings.GetString(-1870992694) };
        var divide = new Terminal(VAPTokenId.Division, LocalizedStrings.GetString(-1870992643)) { ErrorAlias = LocalizedStrings.GetString(-1870992660) };
        var integerDivide = new Terminal(VAPTokenId.IntegerDivision, LocalizedStrings.GetString(-1870992666)) { ErrorAlias = LocalizedStrings.GetString(-1870992628) };
        var modulo = new Terminal(VAPTokenId.Modulus, LocalizedStrings.GetString(-1870992635)) { ErrorAlias = LocalizedStrings.GetString(-1870992582) };
        // The Dot token closes a statements list, both for the main program and for each
        // subroutine body. OnStatementsError also stops skipping when it reaches this token.
        var endDot = new Terminal(VAPTokenId.Dot, LocalizedStrings.GetString(-1870994617)) { ErrorAlias = LocalizedStrings.GetString(-1870992596) };
        var equality = new Terminal(VAPTokenId.Equality, LocalizedStrings.GetString(-1870992602)) { ErrorAlias = LocalizedStrings.GetString(-1870992555) };
        var identifier = new Terminal(VAPTokenId.Identifier, LocalizedStrings.GetString(-1870994584));
        var inequality = new Terminal(VAPTokenId.Inequality, LocalizedStrings.GetString(-1870992561)) { ErrorAlias = LocalizedStrings.GetString(-1870992520) };
        var multiply = new Terminal(VAPTokenId.Multiplication, LocalizedStrings.GetString(-1870992525)) { ErrorAlias = LocalizedStrings.GetString(-1870992488) };
        var integerNumber = new Terminal(VAPTokenId.Int, LocalizedStrings.GetString(-1870992494));
        var realNumber = new Terminal(VAPTokenId.Double, LocalizedStrings.GetString(-1870992508));
        var openBracket = new Terminal(VAPTokenId.OpenBracket, LocalizedStrings.GetString(-1870992455)) { ErrorAlias = LocalizedStrings.GetString(-1870992469) };
        var openParen = new Terminal(VAPTokenId.OpenParenthesis, LocalizedStrings.GetString(-1870992419)) { ErrorAlias = LocalizedStrings.GetString(-1870992437) };
        // The semicolon ends the header and section lines. Inside statement lists it only
        // separates statements, so the last statement before the dot needs none.
        var lineEnd = new Terminal(VAPTokenId.SemiColon, LocalizedStrings.GetString(-1870992387)) { ErrorAlias = LocalizedStrings.GetString(-1870992403) };
        var minus = new Terminal(VAPTokenId.Subtraction, LocalizedStrings.GetString(-1870992409)) { ErrorAlias = LocalizedStrings.GetString(-1870993391) };
        var programKeyword = new Terminal(VAPTokenId.PROGRAM, LocalizedStrings.GetString(-1870994523)) { ErrorAlias = LocalizedStrings.GetString(-1870993397) };
        var vapFreqKeyword = new Terminal(VAPTokenId.VAP_Frequency, LocalizedStrings.GetString(-1870993349)) { ErrorAlias = LocalizedStrings.GetString(-1870993369) };
        var constKeyword = new Terminal(VAPTokenId.CONST, LocalizedStrings.GetString(-1870995439)) { ErrorAlias = LocalizedStrings.GetString(-1870993331) };
        var arrayKeyword = new Terminal(VAPTokenId.ARRAY, LocalizedStrings.GetString(-1870995407)) { ErrorAlias = LocalizedStrings.GetString(-1870993341) };
        var subKeyword = new Terminal(VAPTokenId.SUBROUTINE, LocalizedStrings.GetString(-1870995375)) { ErrorAlias = LocalizedStrings.GetString(-1870993295) };
        var gosubKeyword = new Terminal(VAPTokenId.GOSUB, LocalizedStrings.GetString(-1870993252)) { ErrorAlias = LocalizedStrings.GetString(-1870993264) };
        var gotoKeyword = new Terminal(VAPTokenId.GOTO, LocalizedStrings.GetString(-1870993274)) { ErrorAlias = LocalizedStrings.GetString(-1870993223) };
        var waitKeyword = new Terminal(VAPTokenId.WAIT_AT, LocalizedStrings.GetString(-1870993234)) { ErrorAlias = LocalizedStrings.GetString(-1870993188) };
        var waitSeparator = new Terminal(VAPTokenId.UNTIL, LocalizedStrings.GetString(-1870993204)) { ErrorAlias = LocalizedStrings.GetString(-1870993216) };
        var ifKeyword = new Terminal(VAPTokenId.IF, LocalizedStrings.GetString(-1870993162)) { ErrorAlias = LocalizedStrings.GetString(-1870993169) };
        var elseKeyword = new Terminal(VAPTokenId.ELSE, LocalizedStrings.GetString(-1870993182)) { ErrorAlias = LocalizedStrings.GetString(-1870993131) };
        var thenKeyword = new Terminal(VAPTokenId.THEN, LocalizedStrings.GetString(-1870993142)) { ErrorAlias = LocalizedStrings.GetString(-1870993091) };
        // END closes an IF statement. CanMatchSeparatedStatement looks for it, together with ELSE,
        // so that a semicolon just before it is treated as a trailing semicolon and not as a
        // separator.
        var endIfKeyword = new Terminal(VAPTokenId.END, LocalizedStrings.GetString(-1870993102)) { ErrorAlias = LocalizedStrings.GetString(-1870993116) };
        var traceKeyword = new Terminal(VAPTokenId.TRACE, LocalizedStrings.GetString(-1870993064)) { ErrorAlias = LocalizedStrings.GetString(-1870993076) };
        // Bound to the NOTRACE token id; the only production using it is exitStatement, which has
        // no operands.
        var exitKeyword = new Terminal(VAPTokenId.NOTRACE, LocalizedStrings.GetString(-1870993086)) { ErrorAlias = LocalizedStrings.GetString(-1870993040) };
        // TRACE accepts either this literal option token or the variable form that starts with
        // traceVariableKeyword, as chosen in traceOption.
        var traceLiteral = new Terminal(VAPTokenId.TRACEOption, LocalizedStrings.GetString(-1870993056)) { ErrorAlias = LocalizedStrings.GetString(-1870993006) };
        var traceVariableKeyword = new Terminal(VAPTokenId.TRACEVariable, LocalizedStrings.GetString(-1870992985)) { ErrorAlias = LocalizedStrings.GetString(-1870992941) };
        var functionValueName = new Terminal(VAPTokenId.FUNCTIONValue, LocalizedStrings.GetString(-1870992911)) { ErrorAlias = LocalizedStrings.GetString(-1870991852) };
        // Statement-level and expression-level function names share the same call shape (name,
        // parenthesized argument list). Both kinds are checked against AppInfo argument counts
        // once the compilation unit is complete.
        var setFunctionName = new Terminal(VAPTokenId.StatementFUNCTION, LocalizedStrings.GetString(-1870991813)) { ErrorAlias = LocalizedStrings.GetString(-1870991779) };
        var functionName = new Terminal(VAPTokenId.ExpressionFUNCTION, LocalizedStrings.GetString(-1870991805)) { ErrorAlias = LocalizedStrings.GetString(-1870991771) };
        var signalName = new Terminal(VAPTokenId.SignalDisplay, LocalizedStrings.GetString(-1870991733)) { ErrorAlias = LocalizedStrings.GetString(-1870991689) };

        // Non-terminals
        Root = new NonTerminal(LocalizedStrings.GetString(-1870991651));
        // Non-terminals are named from localized strings. Only statement, expression and
        // valueExpression get an ErrorAlias for messages about missing constructs.
        var programHeader = new NonTerminal(LocalizedStrings.GetString(-1870991669));
        var vapFreq = new NonTerminal(LocalizedStrings.GetString(-1870991623));
        var constSection = new NonTerminal(LocalizedStrings.GetString(-1870991648));
        var constDefinition = new NonTerminal(LocalizedStrings.GetString(-1870991596));
        var arraySection = new NonTerminal(LocalizedStrings.GetString(-1870991605));
        var arrayDefinition = new NonTerminal(LocalizedStrings.GetString(-1870991553));
        var arrayInitializer = new NonTerminal(LocalizedStrings.GetString(-1870991570));
        var subroutine = new NonTerminal(LocalizedStrings.GetString(-1870991536));
        statement = new NonTerminal(LocalizedStrings.GetString(-1870991551)) { ErrorAlias = LocalizedStrings.GetString(-1870991551) };
        var statements = new NonTerminal(LocalizedStrings.GetString(-1870991503));
        var block = new NonTerminal(LocalizedStrings.GetString(-1870991518));
        var separatedStatement = new NonTerminal(LocalizedStrings.GetString(-1870991476));
        var assignmentStatement = new NonTerminal(LocalizedStrings.GetString(-1870991430));
        var gosubStatement = new NonTerminal(LocalizedStrings.GetString(-1870991456));
        var labelStatement = new NonTerminal(LocalizedStrings.GetString(-1870991411));
        var gotoStatement = new NonTerminal(LocalizedStrings.GetString(-1870991366));
        var waitStatement = new NonTerminal(LocalizedStrings.GetString(-1870991386));
        var ifStatement = new NonTerminal(LocalizedStrings.GetString(-1870992366));
        var setFunctionStatement = new NonTerminal(LocalizedStrings.GetString(-1870992324));
        var traceStatement = new NonTerminal(LocalizedStrings.GetString(-1870992345));
        var exitStatement = new NonTerminal(LocalizedStrings.GetString(-1870992308));
        var traceOption = new NonTerminal(LocalizedStrings.GetString(-1870992261));
        var traceOptionLiteral = new NonTerminal(LocalizedStrings.GetString(-1870992283));
        var traceOptionVariable = new NonTerminal(LocalizedStrings.GetString(-1870992242));
        var expression = new NonTerminal(LocalizedStrings.GetString(-1870992208)) { ErrorAlias = LocalizedStrings.GetString(-1870992208) };
        var equalityExpression = new NonTerminal(LocalizedStrings.GetString(-1870992177));
        var additiveExpression = new NonTerminal(LocalizedStrings.GetString(-1870992144));
        var multiplicativeExpression = new NonTerminal(LocalizedStrings.GetString(-1870992103));
        var notExpression = new NonTerminal(LocalizedStrings.GetString(-1870992072));
        var negationExpression = new NonTerminal(LocalizedStrings.GetString(-1870992092));
        var primaryExpression = new NonTerminal(LocalizedStrings.GetString(-1870992045));
        var valueExpression = new NonTerminal(LocalizedStrings.GetString(-1870992005)) { ErrorAlias = LocalizedStrings.GetString(-1870991971) };
        var literalExpression = new NonTerminal(LocalizedStrings.GetString(-1870991987));
        var simpleName = new NonTerminal(LocalizedStrings.GetString(-1870991948));
        var signalDisplayName = new NonTerminal(LocalizedStrings.GetString(-1870991963));
        var functionValueExpression = new NonTerminal(LocalizedStrings.GetString(-1870991923));
        var functionAccessExpression = new NonTerminal(LocalizedStrings.GetString(-1870991885));
        var arrayAccessExpression = new NonTerminal(LocalizedStrings.GetString(-1870999022));
        var argumentList = new NonTerminal(LocalizedStrings.GetString(-1870998986));
        var parenthesizedExpression = new NonTerminal(LocalizedStrings.GetString(-1870998951));

        // Labels
        var programLabel = LocalizedStrings.GetString(-1870998913);
        // Labels tag sub-matches so the AST builders can pick them up with AstFrom. The same label
        // is reused across productions because each production resolves labels among its own
        // matches. The keys behind subsLabel and statementsLabel are looked up again in
        // OnCompilationUnitComplete to find the matches to check.
        var vapFreqLabel = LocalizedStrings.GetString(-1870998931);
        var constLabel = LocalizedStrings.GetString(-1870998941);
        var arrayLabel = LocalizedStrings.GetString(-1870998889);
        var subsLabel = LocalizedStrings.GetString(-1870998901);
        var statementsLabel = LocalizedStrings.GetString(-1870998850);
        var nameLabel = LocalizedStrings.GetString(-1870998870);
        var freqLabel = LocalizedStrings.GetString(-1870998819);
        var memberLabel = LocalizedStrings.GetString(-1870998830);
        var membersLabel = LocalizedStrings.GetString(-1870998844);
        var variableNameLabel = LocalizedStrings.GetString(-1870998785);
        var expressionLabel = LocalizedStrings.GetString(-1870998803);
        var arrayAccessLabel = LocalizedStrings.GetString(-1870998809);
        var initializerLabel = LocalizedStrings.GetString(-1870998758);
        var initItemLabel = LocalizedStrings.GetString(-1870998771);
        var initItemsLabel = LocalizedStrings.GetString(-1870998723);
        var semiPositionLabel = LocalizedStrings.GetString(-1870998735);
        var statementLabel = LocalizedStrings.GetString(-1870998741);
        var moreStatementsLabel = LocalizedStrings.GetString(-1870998690);
        var separatedLabel = LocalizedStrings.GetString(-1870998702);
        var blockStatementsLabel = LocalizedStrings.GetString(-1870998660);
        var targetLabel = LocalizedStrings.GetString(-1870998676);
        var labeledStatementLabel = LocalizedStrings.GetString(-1870998688);
        var leftExpressionLabel = LocalizedStrings.GetString(-1870998629);
        var thenLabel = LocalizedStrings.GetString(-1870998642);
        var elseLabel = LocalizedStrings.GetString(-1870998655);
        var argumentsLabel = LocalizedStrings.GetString(-1870998604);
        var optionLabel = LocalizedStrings.GetString(-1870998617);
        var var1Label = LocalizedStrings.GetString(-1870998580);
        var var2Label = LocalizedStrings.GetString(-1870998585);
        var operatorLabel = LocalizedStrings.GetString(-1870998534);
        var leftLabel = LocalizedStrings.GetString(-1870998541);
        var rightLabel = LocalizedStrings.GetString(-1870998559);
        var literalValueLabel = LocalizedStrings.GetString(-1870999536);
        var dim1Label = LocalizedStrings.GetString(-1870999542);
        var dim2Label = LocalizedStrings.GetString(-1870999491);
        var moreArgumentsLabel = LocalizedStrings.GetString(-1870999504);

        // Can-match callbacks
        programHeader.CanMatchCallback = CanAlwaysMatch;
        // A labeled statement and an assignment both begin with an identifier, so this callback
        // picks the label form only when a colon follows the identifier.
        labelStatement.CanMatchCallback = CanMatchLabelStatement;
        // This callback decides whether a semicolon inside a block starts another statement or is
        // the block's optional trailing semicolon.
        separatedStatement.CanMatchCallback = CanMatchSeparatedStatement;
        // An array access and a simple name both begin with an identifier, so this callback
        // commits to the array form only when an open bracket follows.
        arrayAccessExpression.CanMatchCallback = CanMatchArrayAccess;

        // Productions
        Root.Production = programHeader[programLabel].OnInitialize(OnProgramInitialize).OnError(OnProgramHeaderError)
            + vapFreq.Optional().SetLabel(vapFreqLabel)
            + constSection.Optional().SetLabel(constLabel)
            + arraySection.Optional().SetLabel(arrayLabel)
            + subroutine.OnError(OnSubroutineError).ZeroOrMore().SetLabel(subsLabel)
            + statements[statementsLabel].OnError(OnStatementsError).OnComplete(OnCompilationUnitComplete)
            > Ast<CompilationUnit>()
                .SetProperty(n => n.Program, AstFrom(programLabel))
                .SetProperty(n => n.VapFreq, AstFrom(vapFreqLabel))
                .SetProperty(n => n.Const, AstFrom(constLabel))
                .SetProperty(n => n.Array, AstFrom(arrayLabel))
                .AddToCollectionProperty(n => n.Subs, AstChildrenFrom(subsLabel))
                .SetProperty(n => n.Statements, AstFrom(statementsLabel));

        // The header is PROGRAM, a name and a semicolon. Only the name is kept in the
        // BrabeZo.Program node.
        programHeader.Production = programKeyword + identifier[nameLabel] + lineEnd
            > Ast<BrabeZo.Program>().SetProperty(n => n.Name, AstFrom(nameLabel));

        // The frequency uses the integerNumber terminal directly and not literalExpression, so
        // OnIntegerLiteralComplete's range check does not apply here.
        vapFreq.Production = vapFreqKeyword + integerNumber[freqLabel] + lineEnd
            > Ast<VapFreq>().SetProperty(n => n.Freq, AstFrom(freqLabel));

        // A const section is one or more comma-separated definitions ending in a semicolon.
        // OnErrorContinue on each definition keeps one malformed definition from abandoning the
        // rest. The first member and the repeated members are merged into one Members collection.
        constSection.Production = constKeyword
            + constDefinition[memberLabel].OnErrorContinue()
            + (comma + constDefinition[memberLabel].OnErrorContinue() > AstFrom(memberLabel)).ZeroOrMore().SetLabel(membersLabel)
            + lineEnd
            > Ast<Const>().AddToCollectionProperty(n => n.Members, AstFrom(memberLabel), AstChildrenFrom(membersLabel));

        // The value of a constant is a single number literal or a bare identifier, not a full
        // expression. AstChildFrom is used because the label covers the whole alternative group.
        constDefinition.Production = identifier[variableNameLabel] + equality + (literalExpression | identifier).SetLabel(expressionLabel)
            > Ast<ConstDef>()
                .SetProperty(n => n.VariableName, AstFrom(variableNameLabel))
                .SetProperty(n => n.Expression, AstChildFrom(expressionLabel));

        // Unlike the const section, OnErrorContinue sits on the repeated ", definition" group and
        // not on the first definition, so only errors after the first member are tolerated.
        arraySection.Production = arrayKeyword
            + arrayDefinition[memberLabel]
            + (comma + arrayDefinition[memberLabel] > AstFrom(memberLabel)).ZeroOrMore().OnErrorContinue().SetLabel(membersLabel)
            + lineEnd
            > Ast<BrabeZo.Array>().AddToCollectionProperty(n => n.Members, AstFrom(memberLabel), AstChildrenFrom(membersLabel));

        // A definition reuses the array-access form (for example A[3, 4]) for its name and
        // dimensions. It may also carry "= [ ... ]"; without one, Initializer stays unset.
        arrayDefinition.Production = arrayAccessExpression[arrayAccessLabel] + (equality + arrayInitializer[initializerLabel]).Optional()
            > Ast<ArrayDef>()
                .SetProperty(n => n.ArrayRank, AstFrom(arrayAccessLabel))
                .SetProperty(n => n.Initializer, AstFrom(initializerLabel));

        // An initializer holds one or more full expressions in brackets. The same non-terminal is
        // also allowed as a primary expression, so bracketed lists can appear inside expressions.
        arrayInitializer.Production = openBracket
            + expression[expressionLabel]
            + (comma + expression[initItemLabel] > AstFrom(initItemLabel)).ZeroOrMore().SetLabel(initItemsLabel)
            + closeBracket
            > Ast<ArrayInitExpression>().AddToCollectionProperty(n => n.Inits, AstFrom(expressionLabel), AstChildrenFrom(initItemsLabel));

        // A subroutine is the keyword, a name, a semicolon and its own dot-terminated statements
        // list. The name is added to the subroutine list on completion. The semicolon's AST is
        // stored as SemiPosition.
        subroutine.Production = subKeyword
            + identifier[nameLabel].OnComplete(OnSubroutineNameComplete)
            + lineEnd[semiPositionLabel]
            + statements[statementsLabel].OnError(OnStatementsError)
            > Ast<Subroutine>()
                .SetProperty(n => n.Name, AstFrom(nameLabel))
                .SetProperty(n => n.SemiPosition, AstFrom(semiPositionLabel))
                .SetProperty(n => n.Stats, AstFrom(statementsLabel));

        // Statements are separated by semicolons and end with a dot. An optional "identifier :"
        // may come just before the dot, which allows a final label with no statement after it.
        // Only the statements go into the Members collection; that trailing label is not kept.
        statements.Production = statement[statementLabel]
            + (lineEnd + statement[statementLabel] > AstFrom(statementLabel)).OnErrorContinue().ZeroOrMore().SetLabel(moreStatementsLabel)
            + (identifier + colon).Optional()
            + endDot
            > Ast<Statements>().AddToCollectionProperty(n => n.Members, AstFrom(statementLabel), AstChildrenFrom(moreStatementsLabel));

        // Used for IF branches. A block has no dot; it is one statement followed by
        // semicolon-separated statements, plus an optional trailing semicolon that
        // CanMatchSeparatedStatement leaves to this position.
        block.Production = statement[statementLabel]
            + (separatedStatement[separatedLabel] > AstFrom(separatedLabel)).OnErrorContinue().ZeroOrMore().SetLabel(blockStatementsLabel)
            + lineEnd.Optional()
            > Ast<Statements2>().AddToCollectionProperty(n => n.Members, AstFrom(statementLabel), AstChildrenFrom(blockStatementsLabel));

        // Its value is only the inner statement's AST; the separating semicolon adds no node.
        separatedStatement.Production = lineEnd + statement[statementLabel] > AstFrom(statementLabel);

        // Every alternative passes the chosen sub-statement's AST straight through, so Statement
        // members are the concrete statement nodes. Label statements come first and are chosen by
        // their CanMatch callback when an identifier is followed by a colon.
        statement.Production = labelStatement[statementLabel] > AstFrom(statementLabel)
            | assignmentStatement[statementLabel] > AstFrom(statementLabel)
            | gosubStatement[statementLabel] > AstFrom(statementLabel)
            | gotoStatement[statementLabel] > AstFrom(statementLabel)
            | waitStatement[statementLabel] > AstFrom(statementLabel)
            | ifStatement[statementLabel] > AstFrom(statementLabel)
            | setFunctionStatement[statementLabel] > AstFrom(statementLabel)
            | traceStatement[statementLabel] > AstFrom(statementLabel)
            | exitStatement[statementLabel] > AstFrom(statementLabel);

        // The label is followed directly by another statement, for example "L1: X := 1". Because
        // that inner statement may itself be a label statement, labels can stack. OnLabelDeclared
        // adds the name to the label list as soon as the identifier is consumed.
        labelStatement.Production = identifier[targetLabel].OnComplete(OnLabelDeclared) + colon + statement[labeledStatementLabel]
            > Ast<LabelStatement>()
                .SetProperty(n => n.Label, AstFrom(targetLabel))
                .SetProperty(n => n.Stat, AstFrom(labeledStatementLabel));

        // The target is an array element or a plain variable. The array form is listed first and
        // guarded by CanMatchArrayAccess so that "A[1] ..." is not taken as the name A.
        // OnErrorContinue on the right side keeps a bad expression from dropping the whole
        // statement.
        assignmentStatement.Production = (arrayAccessExpression[arrayAccessLabel] > AstFrom(arrayAccessLabel)
                | simpleName[variableNameLabel] > AstFrom(variableNameLabel)).SetLabel(leftExpressionLabel)
            + assignmentOperator
            + expression[expressionLabel].OnErrorContinue()
            > Ast<AssignmentStatement>()
                .SetProperty(n => n.LeftExpr, AstFrom(leftExpressionLabel))
                .SetProperty(n => n.Expression, AstFrom(expressionLabel));

        // The target must name a known subroutine; OnGosubTargetComplete checks it against the
        // subroutine list as soon as it is read.
        gosubStatement.Production = gosubKeyword + identifier[targetLabel].OnComplete(OnGosubTargetComplete)
            > Ast<GosubStatement>().SetProperty(n => n.Label, AstFrom(targetLabel));

        // The target must name a known label; OnGotoTargetComplete checks it against the label
        // list.
        gotoStatement.Production = gotoKeyword + identifier[targetLabel].OnComplete(OnGotoTargetComplete)
            > Ast<GotoStatement>().SetProperty(n => n.Label, AstFrom(targetLabel));

        // The identifier after WAIT_AT is stored as Label, but unlike GOTO it has no completion
        // callback, so it is not checked against the label list.
        waitStatement.Production = waitKeyword + identifier[targetLabel] + waitSeparator + expression[expressionLabel]
            > Ast<WaitStatement>()
                .SetProperty(n => n.Label, AstFrom(targetLabel))
                .SetProperty(n => n.Expression, AstFrom(expressionLabel));

        // The condition uses OnErrorContinue so a broken condition still lets THEN and the blocks
        // parse. The ELSE block is optional, so Else stays unset when it is absent.
        ifStatement.Production = ifKeyword
            + expression[expressionLabel].OnErrorContinue()
            + thenKeyword
            + block[thenLabel]
            + (elseKeyword + block[elseLabel]).Optional()
            + endIfKeyword
            > Ast<IfStatement>()
                .SetProperty(n => n.Condition, AstFrom(expressionLabel))
                .SetProperty(n => n.Then, AstFrom(thenLabel))
                .SetProperty(n => n.Else, AstFrom(elseLabel));

        // The closing parenthesis uses OnErrorContinue, so a missing ")" is reported but the call
        // node is still built. CheckArgumentCount compares its Members count with the expected
        // count.
        setFunctionStatement.Production = setFunctionName[nameLabel] + openParen + argumentList[argumentsLabel] + closeParen.OnErrorContinue()
            > Ast<SetFunctionStatement>()
                .SetProperty(n => n.Name, AstFrom(nameLabel))
                .SetProperty(n => n.ArgumentList, AstFrom(argumentsLabel));

        // The option inside the parentheses is either a literal option token or the variable form.
        traceStatement.Production = traceKeyword + openParen + traceOption[optionLabel] + closeParen
            > Ast<TraceStatement>().SetProperty(n => n.Option, AstFrom(optionLabel));

        exitStatement.Production = exitKeyword > Ast<ExitStatement>();

        traceOption.Production = traceOptionLiteral[optionLabel] > AstFrom(optionLabel)
            | traceOptionVariable[optionLabel] > AstFrom(optionLabel);

        traceOptionLiteral.Production = traceLiteral[nameLabel]
            > Ast<TraceOptionLiteral>().SetProperty(n => n.Text, AstFrom(nameLabel));

        // One or two targets, each an array element or a simple name. With no second target, Var2
        // stays unset.
        traceOptionVariable.Production = traceVariableKeyword
            + openParen
            + (arrayAccessExpression[arrayAccessLabel] > AstFrom(arrayAccessLabel)
                | simpleName[variableNameLabel] > AstFrom(variableNameLabel)).SetLabel(var1Label)
            + (comma + (arrayAccessExpression[arrayAccessLabel] > AstFrom(arrayAccessLabel)
                | simpleName[variableNameLabel] > AstFrom(variableNameLabel)).SetLabel(var2Label)).Optional()
            + closeParen
            > Ast<TraceOptionVariable>()
                .SetProperty(n => n.Var1, AstFrom(var1Label))
                .SetProperty(n => n.Var2, AstFrom(var2Label));

        // Expression precedence runs from unary minus, through equality, additive and
        // multiplicative operators, to NOT, and then to primary expressions.
        expression.Production = negationExpression[expressionLabel] > AstFrom(expressionLabel);

        // Because unary minus sits above equality, everything after a leading minus becomes its
        // operand. For example "-A + B" builds a minus node whose inner expression is A + B.
        negationExpression.Production = minus[operatorLabel] + negationExpression[expressionLabel]
                > Ast<UnaryOperatorExpression>()
                    .SetProperty(n => n.Operator, AstFrom(operatorLabel))
                    .SetProperty(n => n.InnerExpression, AstFrom(expressionLabel))
            | equalityExpression[expressionLabel] > AstFrom(expressionLabel);

        // The right-recursive rule would build "A = B <> C" as A = (B <> C). AstLeftAssociativity
        // regroups nested binary nodes into left-associative form when IsPairInOperatorSet reports
        // both operators in this set, giving (A = B) <> C.
        equalityExpression.Production = additiveExpression[leftLabel]
            + ((equality > Ast(OperatorKind.Equality.ToString())
                | inequality > Ast(OperatorKind.Inequality.ToString())).SetLabel(operatorLabel)
                + equalityExpression[rightLabel].OnErrorContinue()).Optional()
            > AstLeftAssociativity<Expression, BinaryOperatorExpression>(
                AstConditional<BinaryOperatorExpression>(AstFrom(leftLabel), AstFrom(rightLabel))
                    .SetProperty(n => n.Operator, AstFrom(operatorLabel))
                    .SetProperty(n => n.LeftExpression, AstFrom(leftLabel))
                    .SetProperty(n => n.RightExpression, AstFrom(rightLabel)),
                n => n.LeftExpression,
                n => n.RightExpression,
                (lhs, rhs) => IsPairInOperatorSet(lhs, rhs, new[] { OperatorKind.Equality, OperatorKind.Inequality }));

        // Same scheme one level down: OR, + and - share a single precedence level. For example, "A
        // - B + C" is matched right-recursively as A - (B + C), then regrouped into (A - B) + C
        // because both operators are in this set.
        additiveExpression.Production = multiplicativeExpression[leftLabel]
            + ((orOperator > Ast(OperatorKind.Or.ToString())
                | plus > Ast(OperatorKind.Addition.ToString())
                | minus > Ast(OperatorKind.Subtraction.ToString())).SetLabel(operatorLabel)
                + additiveExpression[rightLabel].OnErrorContinue()).Optional()
            > AstLeftAssociativity<Expression, BinaryOperatorExpression>(
                AstConditional<BinaryOperatorExpression>(AstFrom(leftLabel), AstFrom(rightLabel))
                    .SetProperty(n => n.Operator, AstFrom(operatorLabel))
                    .SetProperty(n => n.LeftExpression, AstFrom(leftLabel))
                    .SetProperty(n => n.RightExpression, AstFrom(rightLabel)),
                n => n.LeftExpression,
                n => n.RightExpression,
                (lhs, rhs) => IsPairInOperatorSet(lhs, rhs, new[] { OperatorKind.Or, OperatorKind.Addition, OperatorKind.Subtraction }));

        // AND and the four multiplicative operators share this level and bind tighter than the
        // additive ones. For example, "A + B * C" gives A + (B * C).
        multiplicativeExpression.Production = notExpression[leftLabel]
            + ((andOperator > Ast(OperatorKind.And.ToString())
                | multiply > Ast(OperatorKind.Multiplication.ToString())
                | divide > Ast(OperatorKind.Division.ToString())
                | modulo > Ast(OperatorKind.Modulo.ToString())
                | integerDivide > Ast(OperatorKind.IntegerDivision.ToString())).SetLabel(operatorLabel)
                + multiplicativeExpression[rightLabel].OnErrorContinue()).Optional()
            > AstLeftAssociativity<Expression, BinaryOperatorExpression>(
                AstConditional<BinaryOperatorExpression>(AstFrom(leftLabel), AstFrom(rightLabel))
                    .SetProperty(n => n.Operator, AstFrom(operatorLabel))
                    .SetProperty(n => n.LeftExpression, AstFrom(leftLabel))
                    .SetProperty(n => n.RightExpression, AstFrom(rightLabel)),
                n => n.LeftExpression,
                n => n.RightExpression,
                (lhs, rhs) => IsPairInOperatorSet(lhs, rhs, new[] { OperatorKind.And, OperatorKind.Multiplication, OperatorKind.Division, OperatorKind.Modulo, OperatorKind.IntegerDivision }));

        // NOT may repeat, as in "NOT NOT X", and binds tighter than any binary operator.
        notExpression.Production = notOperator[operatorLabel] + notExpression[expressionLabel]
                > Ast<UnaryOperatorExpression>()
                    .SetProperty(n => n.Operator, AstFrom(operatorLabel))
                    .SetProperty(n => n.InnerExpression, AstFrom(expressionLabel))
            | primaryExpression[expressionLabel] > AstFrom(expressionLabel);

        // Function calls, values, function-value names, bracketed initializers and parenthesized
        // expressions are the operands of every operator level.
        primaryExpression.Production = functionAccessExpression[expressionLabel] > AstFrom(expressionLabel)
            | valueExpression[expressionLabel] > AstFrom(expressionLabel)
            | functionValueExpression[expressionLabel] > AstFrom(expressionLabel)
            | arrayInitializer[expressionLabel] > AstFrom(expressionLabel)
            | parenthesizedExpression[expressionLabel] > AstFrom(expressionLabel);

        // Array access is tried before simpleName. Both start with an identifier, and
        // CanMatchArrayAccess picks the array form only when a bracket follows.
        valueExpression.Production = literalExpression[expressionLabel] > AstFrom(expressionLabel)
            | arrayAccessExpression[expressionLabel] > AstFrom(expressionLabel)
            | simpleName[expressionLabel] > AstFrom(expressionLabel)
            | signalDisplayName[expressionLabel] > AstFrom(expressionLabel);

        // Both integer and real literals produce a LiteralExpression of kind Number with the token
        // text as StringValue. Only integer literals get the range check in
        // OnIntegerLiteralComplete.
        literalExpression.Production = (integerNumber.OnComplete(OnIntegerLiteralComplete) | realNumber).SetLabel(literalValueLabel)
            > Ast<LiteralExpression>()
                .SetProperty(n => n.Kind, LiteralExpressionKind.Number)
                .SetProperty(n => n.StringValue, AstChildFrom(literalValueLabel));

        simpleName.Production = identifier[nameLabel]
            > Ast<SimpleName>().SetProperty(n => n.Text, AstFrom(nameLabel));

        signalDisplayName.Production = signalName[nameLabel]
            > Ast<SignalDisplayName>().SetProperty(n => n.Text, AstFrom(nameLabel));

        functionValueExpression.Production = functionValueName[nameLabel]
            > Ast<FunctionValueExpression>().SetProperty(n => n.Name, AstFrom(nameLabel));

        // The second index is optional. dim2Label marks both the inner match and the Optional
        // group, so Dim2 stays null when there is no comma, which CheckExpression tests for.
        arrayAccessExpression.Production = identifier[nameLabel]
            + openBracket
            + expression[dim1Label]
            + (comma + expression[dim2Label] > AstFrom(dim2Label)).Optional().SetLabel(dim2Label)
            + closeBracket
            > Ast<ArrayAccessExpression>()
                .SetProperty(n => n.Name, AstFrom(nameLabel))
                .SetProperty(n => n.Dim1, AstFrom(dim1Label))
                .SetProperty(n => n.Dim2, AstFrom(dim2Label));

        // Same shape as setFunctionStatement, but usable as an operand; its argument count is
        // checked in CheckExpression.
        functionAccessExpression.Production = functionName[nameLabel] + openParen + argumentList[argumentsLabel] + closeParen.OnErrorContinue()
            > Ast<FunctionAccessExpression>()
                .SetProperty(n => n.Name, AstFrom(nameLabel))
                .SetProperty(n => n.ArgumentList, AstFrom(argumentsLabel));

        // At least one argument is required, and each argument is a valueExpression (literal,
        // array element, name or signal), not an operator expression. Arguments after the first
        // use OnErrorContinue, so one bad argument still counts toward Members.
        argumentList.Production = valueExpression[expressionLabel]
            + (comma + valueExpression[expressionLabel].OnErrorContinue() > AstFrom(expressionLabel)).ZeroOrMore().SetLabel(moreArgumentsLabel)
            > Ast<FunctionArgumentList>().AddToCollectionProperty(n => n.Members, AstFrom(expressionLabel), AstChildrenFrom(moreArgumentsLabel));

        // The parentheses become a ParenthesizedExpression node wrapping the inner expression. The
        // closing parenthesis may be missing, with an error reported.
        parenthesizedExpression.Production = openParen + expression[expressionLabel] + closeParen.OnErrorContinue()
            > Ast<ParenthesizedExpression>().SetProperty(n => n.ChildExpression, AstFrom(expressionLabel));
    }

    /// <summary>
    /// Recovery for a malformed subroutine: skip tokens up to the next SUBROUTINE keyword and go on
    /// with the zero-or-more loop.
    /// </summary>
    private IParserErrorResult OnSubroutineError(IParserState state)
    {
        state.TokenReader.AdvanceTo(VAPTokenId.SUBROUTINE);
        return ParserErrorResults.Continue;
    }

    /// <summary>
    /// Recovery for a missing or bad header: skip ahead to PROGRAM or to the first token that can
    /// start any later top-level section, then continue.
    /// </summary>
    private IParserErrorResult OnProgramHeaderError(IParserState state)
    {
        state.TokenReader.AdvanceTo(new[] { VAPTokenId.PROGRAM, VAPTokenId.VAP_Frequency, VAPTokenId.CONST, VAPTokenId.ARRAY, VAPTokenId.SUBROUTINE });
        return ParserErrorResults.Continue;
    }

    /// <summary>
    /// Recovery inside a statements list: drop tokens one at a time until the next token is the
    /// closing dot or can start a statement. Every exit returns Continue, including running out of
    /// tokens.
    /// </summary>
    private IParserErrorResult OnStatementsError(IParserState state)
    {
        while (!state.TokenReader.IsAtEnd)
        {
            // statement.CanMatch runs the same look-ahead rules as normal parsing, including the
            // label and array-access callbacks, so parsing resumes exactly where a statement could
            // legally begin.
            if (state.TokenReader.LookAheadToken.Id == VAPTokenId.Dot || statement.CanMatch(state))
                return ParserErrorResults.Continue;
            state.TokenReader.Advance();
        }
        return ParserErrorResults.Continue;
    }

    /// <summary>
    /// Decides whether AstLeftAssociativity may regroup two nested binary nodes. It returns true
    /// only when both nodes exist and both operators belong to the given precedence set. For
    /// example, with the additive set, a Subtraction node containing an Addition node qualifies,
    /// while Addition containing Multiplication does not.
    /// </summary>
    internal static bool IsPairInOperatorSet(BinaryOperatorExpression left, BinaryOperatorExpression right, OperatorKind[] operators)
    {
        return left != null && right != null && operators != null
            && operators.Contains(left.Operator) && operators.Contains(right.Operator);
    }

    /// <summary>
    /// A semicolon inside a block starts another statement unless the token after it is ELSE or
    /// END. For example, in "IF C THEN X := 1; ELSE ..." that semicolon is left to the block's
    /// optional trailing semicolon.
    /// </summary>
    private bool CanMatchSeparatedStatement(IParserState state)
    {
        return state.TokenReader.LookAheadToken.Id == VAPTokenId.SemiColon
            && state.TokenReader.GetLookAheadToken(2).Id != VAPTokenId.ELSE
            && state.TokenReader.GetLookAheadToken(2).Id != VAPTokenId.END;
    }

    /// <summary>
    /// True only for an identifier immediately followed by "[" (whitespace and comments are not
    /// tokens here), which keeps plain names out of the array-access productions.
    /// </summary>
    private bool CanMatchArrayAccess(IParserState state)
    {
        return state.TokenReader.LookAheadToken.Id == VAPTokenId.Identifier && state.TokenReader.GetLookAheadToken(2).Id == VAPTokenId.OpenBracket;
    }

    /// <summary>
    /// Picks the label form for an identifier followed by a colon. It also checks the text between
    /// the two tokens. With no gap, as in "L1:", nothing is reported. A one-character gap passes
    /// only if that character equals a specific localized string. Any other gap reports an error at
    /// the colon.
    /// </summary>
    private bool CanMatchLabelStatement(IParserState state)
    {
        int identifierEnd = state.TokenReader.LookAheadToken.EndOffset;
        bool isLabel = state.TokenReader.LookAheadToken.Id == VAPTokenId.Identifier && state.TokenReader.GetLookAheadToken(2).Id == VAPTokenId.Colon;
        if (isLabel)
        {
            // The gap is measured in characters, from the end of the identifier to the start of
            // the colon. For example, an identifier ending at offset 10 and a colon starting at 12
            // give a gap of 2, which is reported.
            int gap = state.TokenReader.GetLookAheadToken(2).StartOffset - identifierEnd;
            if (gap != 0)
            {
                if (gap != 1 || state.Snapshot.GetSubstring(identifierEnd, 1) != LocalizedStrings.GetString(-1870990861))
                    state.ReportError(ParseErrorLevel.Error, LocalizedStrings.GetString(-1870999509), state.TokenReader.GetLookAheadToken(2));
            }
        }
        // A bad gap is reported but does not change the decision, so the statement is still parsed
        // as a label.
        return isLabel;
    }

    /// <summary>
    /// Runs after the subroutine name is consumed, so TokenReader.Token is that identifier. The
    /// lower-cased name goes into the primary list that GOSUB targets are checked against. The
    /// pre-scan has usually added the same name already; the duplicate does not affect the Contains
    /// checks.
    /// </summary>
    private void OnSubroutineNameComplete(IParserState state)
    {
        var wordLists = state.CustomData as WordLists;
        if (wordLists != null)
        {
            List<string> subroutineNames = wordLists.GetPrimaryList();
            string text = state.TokenReader.GetTokenText(state.TokenReader.Token);
            subroutineNames.Add(text.ToLower());
        }
    }

    /// <summary>
    /// Same pattern as OnSubroutineNameComplete, but it records the lower-cased label name in the
    /// secondary list used by GOTO checks.
    /// </summary>
    private void OnLabelDeclared(IParserState state)
    {
        var wordLists = state.CustomData as WordLists;
        if (wordLists != null)
        {
            List<string> labels = wordLists.GetSecondaryList();
            string text = state.TokenReader.GetTokenText(state.TokenReader.Token);
            labels.Add(text.ToLower());
        }
    }

    /// <summary>
    /// Runs before the header is matched. It gives each parse a fresh WordLists in CustomData,
    /// replacing anything left from a previous parse, so the name checks see only this document.
    /// </summary>
    private void OnProgramInitialize(IParserState state)
    {
        var wordLists = new WordLists();
        state.CustomData = wordLists;

        // A GOTO or GOSUB may name a label or subroutine declared further down, so collect the declared names first,
        // skipping whitespace and comments as the parser does
        ITextSnapshotReader reader = state.Snapshot.GetReader(0);
        // previous holds the last significant token, so each pair of adjacent tokens is tested
        // once as the reader advances.
        IToken previous = null;
        for (IToken token = reader.ReadToken(); token != null; token = reader.ReadToken())
        {
            // Token ids at or above SingleLineCommentText are skipped along with whitespace, so a
            // comment between an identifier and a colon still leaves them adjacent for the pairing
            // rules.
            if (token.Id == VAPTokenId.Whitespace || token.Id >= VAPTokenId.SingleLineCommentText)
                continue;
            // Any identifier directly followed by a colon counts as a label, including the
            // optional "name:" before a closing dot. Any identifier directly after SUBROUTINE
            // counts as a subroutine name. Both are lower-cased so later lookups ignore case.
            if (previous != null && previous.Id == VAPTokenId.Identifier && token.Id == VAPTokenId.Colon)
                wordLists.GetSecondaryList().Add(state.Snapshot.GetSubstring(previous.TextRange).ToLower());
            else if (previous != null && previous.Id == VAPTokenId.SUBROUTINE && token.Id == VAPTokenId.Identifier)
                wordLists.GetPrimaryList().Add(state.Snapshot.GetSubstring(token.TextRange).ToLower());
            previous = token;
        }
    }

    /// <summary>
    /// Runs after the main statements list completes, when the root's matches hold every top-level
    /// part built so far. It feeds each statement of each subroutine and of the main program to
    /// CheckStatement.
    /// </summary>
    private void OnCompilationUnitComplete(IParserState state)
    {
        IList<IAstNodeMatch> matches = state.AstNodeBuilder.Matches;
        if (matches != null && matches.Count > 0)
        {
            for (int i = 0; i < matches.Count; i++)
            {
                // This key is the same one used for subsLabel, so this branch finds the match that
                // collects the subroutines; its children are the individual Subroutine nodes.
                if (matches[i].Label == LocalizedStrings.GetString(-1870998901))
                {
                    foreach (IAstNode child in matches[i].Node.Children)
                    {
                        var subroutine = child as Subroutine;
                        if (subroutine != null && subroutine.Stats != null)
                        {
                            foreach (Statement member in subroutine.Stats.Members)
                                CheckStatement(state, member);
                        }
                    }
                }
                else if (matches[i].Label == LocalizedStrings.GetString(-1870998850))
                {
                    // The key in this branch matches statementsLabel, so the node here is the main
                    // program's Statements.
                    var statements = matches[i].Node as Statements;
                    if (statements != null)
                    {
                        foreach (Statement member in statements.Members)
                            CheckStatement(state, member);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Recursive walk over one statement that reports function-call argument mismatches.
    /// Set-function statements are checked directly. Label statements are checked through their
    /// inner statement, IF statements through their condition and both blocks, and assignments
    /// through their right side. Other statement kinds are not examined.
    /// </summary>
    private void CheckStatement(IParserState state, Statement stmt)
    {
        // Any exception while walking, for instance from a node left incomplete by error recovery,
        // is caught and ignored. This ends the check of that statement without reporting anything.
        try
        {
            if (stmt is SetFunctionStatement)
            {
                var setFunction = stmt as SetFunctionStatement;
                CheckArgumentCount(state, setFunction, setFunction.Name, setFunction.ArgumentList.Members.Count);
            }
            else if (stmt is LabelStatement)
            {
                var labeled = stmt as LabelStatement;
                CheckStatement(state, labeled.Stat);
            }
            else if (stmt is IfStatement)
            {
                var ifStmt = stmt as IfStatement;
                // The condition may be unset after error recovery; CheckExpression on null matches
                // no branch and does nothing.
                CheckExpression(state, ifStmt.Condition);
                if (ifStmt.Then != null)
                {
                    foreach (Statement member in ifStmt.Then.Members)
                        CheckStatement(state, member);
                }
                if (ifStmt.Else != null)
                {
                    foreach (Statement member in ifStmt.Else.Members)
                        CheckStatement(state, member);
                }
            }
            else if (stmt is AssignmentStatement)
            {
                var assignment = stmt as AssignmentStatement;
                CheckExpression(state, assignment.Expression);
            }
        }
        catch (System.Exception)
        {
        }
    }

    /// <summary>
    /// Recurses through unary, binary and array-index expressions to reach function calls, whose
    /// argument counts are then checked. Literals, names and parenthesized expressions match no
    /// branch here, so calls inside parentheses are not reached.
    /// </summary>
    private void CheckExpression(IParserState state, Expression expr)
    {
        try
        {
            if (expr is UnaryOperatorExpression)
            {
                var unary = expr as UnaryOperatorExpression;
                CheckExpression(state, unary.InnerExpression);
            }
            else if (expr is BinaryOperatorExpression)
            {
                var binary = expr as BinaryOperatorExpression;
                CheckExpression(state, binary.LeftExpression);
                CheckExpression(state, binary.RightExpression);
            }
            else if (expr is FunctionAccessExpression)
            {
                var function = expr as FunctionAccessExpression;
                // Function calls are checked but their arguments are not walked, since argument
                // lists hold only value expressions.
                CheckArgumentCount(state, function, function.Name, function.ArgumentList.Members.Count);
            }
            else if (expr is ArrayAccessExpression)
            {
                var arrayAccess = expr as ArrayAccessExpression;
                CheckExpression(state, arrayAccess.Dim1);
                // Dim2 is null for a one-index access such as A[1], so it is only checked when
                // present.
                if (arrayAccess.Dim2 != null)
                    CheckExpression(state, arrayAccess.Dim2);
            }
        }
        catch (System.Exception)
        {
        }
    }

    /// <summary>
    /// Reports an error over the node's span when the name is a known function and the argument
    /// count differs from the number of tags registered for it. Unknown names are skipped.
    /// </summary>
    private void CheckArgumentCount(IParserState state, AstNodeBase node, string name, int argumentCount)
    {
        // Lookup goes through AppInfo.FunctionKey, so the AST name is mapped to the dictionary key
        // format before the ContainsKey test.
        string key = AppInfo.FunctionKey(name);
        if (AppInfo.Functions.ContainsKey(key))
        {
            int expectedCount = AppInfo.Functions[key].GetTags().Count;
            if (expectedCount != argumentCount)
            {
                // Missing offsets fall back to 0 through GetValueOrDefault, so the error range may
                // start at the beginning of the document.
                TextPosition start = state.Snapshot.OffsetToPosition(node.StartOffset.GetValueOrDefault());
                TextPosition end = state.Snapshot.OffsetToPosition(node.EndOffset.GetValueOrDefault());
                // The message is built by formatting the function name and expected count into a
                // localized template. It is then reported as a "non-terminal expected" error over
                // the call's range.
                state.ReportNonTerminalExpectedError(
                    new NonTerminal(string.Format(LocalizedStrings.GetString(-1870999429), name, expectedCount)),
                    new TextPositionRange(start, end));
            }
        }
    }

    /// <summary>
    /// Runs right after a GOTO target identifier is consumed. The lower-cased text must appear in
    /// the label list, which the pre-scan filled, so forward jumps to labels declared later pass.
    /// Otherwise an error naming the target is reported on its token.
    /// </summary>
    private void OnGotoTargetComplete(IParserState state)
    {
        var wordLists = state.CustomData as WordLists;
        if (wordLists != null)
        {
            List<string> labels = wordLists.GetSecondaryList();
            if (labels != null)
            {
                IToken token = state.TokenReader.Token;
                string text = new TextSnapshotRange(state.Snapshot, token.TextRange).Text;
                if (labels.Contains(text.ToLower()))
                    return;
                state.ReportError(ParseErrorLevel.Error, LocalizedStrings.GetString(-1870999336) + text + LocalizedStrings.GetString(-1870999347), token);
            }
        }
    }

    /// <summary>
    /// The GOSUB counterpart of OnGotoTargetComplete: the target must be a subroutine name from the
    /// primary list, matched without regard to case.
    /// </summary>
    private void OnGosubTargetComplete(IParserState state)
    {
        var wordLists = state.CustomData as WordLists;
        if (wordLists != null)
        {
            List<string> subroutineNames = wordLists.GetPrimaryList();
            if (subroutineNames != null)
            {
                IToken token = state.TokenReader.Token;
                string text = new TextSnapshotRange(state.Snapshot, token.TextRange).Text;
                if (subroutineNames.Contains(text.ToLower()))
                    return;
                state.ReportError(ParseErrorLevel.Error, LocalizedStrings.GetString(-1870999304) + text + LocalizedStrings.GetString(-1870999347), token);
            }
        }
    }

    /// <summary>
    /// Checks each integer literal's text: it must parse as an int and lie within ±2147483639. For
    /// example, "2147483645" parses but exceeds the bound, and "2147483648" fails TryParse; both
    /// report an error on the token. "-5" would pass if the lexer gave a sign as part of the token.
    /// </summary>
    private void OnIntegerLiteralComplete(IParserState state)
    {
        IToken token = state.TokenReader.Token;
        string text = new TextSnapshotRange(state.Snapshot, token.TextRange).Text;
        int value;
        if (int.TryParse(text, out value) && value <= 2147483639 && value >= -2147483639)
            return;
        // The error message starts with the literal's own text, followed by a localized suffix.
        state.ReportError(ParseErrorLevel.Error, text + LocalizedStrings.GetString(-1870999318), token);
    }
}
