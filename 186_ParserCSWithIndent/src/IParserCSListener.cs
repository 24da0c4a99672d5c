namespace ParserCSWithIndent
{

using Antlr4.Runtime.Misc;
using IErrorNode = Antlr4.Runtime.Tree.IErrorNode;
using ITerminalNode = Antlr4.Runtime.Tree.ITerminalNode;
using IToken = Antlr4.Runtime.IToken;
using ParserRuleContext = Antlr4.Runtime.ParserRuleContext;
/// <summary>
/// This interface defines a complete listener for a parse tree produced by
/// <see cref="ParserCSParser"/>.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.5.3")]
[System.CLSCompliant(false)]
public interface IParserCSListener : Antlr4.Runtime.Tree.IParseTreeListener {
	/// <summary>
	/// Enter a parse tree produced by the <c>MultiStr</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterMultiStr([NotNull] ParserCSParser.MultiStrContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>MultiStr</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitMultiStr([NotNull] ParserCSParser.MultiStrContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>Ternaryifexcel</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterTernaryifexcel([NotNull] ParserCSParser.TernaryifexcelContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>Ternaryifexcel</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitTernaryifexcel([NotNull] ParserCSParser.TernaryifexcelContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>Bblock</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterBblock([NotNull] ParserCSParser.BblockContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>Bblock</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitBblock([NotNull] ParserCSParser.BblockContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>Multiline</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterMultiline([NotNull] ParserCSParser.MultilineContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>Multiline</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitMultiline([NotNull] ParserCSParser.MultilineContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>AnotherList</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterAnotherList([NotNull] ParserCSParser.AnotherListContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>AnotherList</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitAnotherList([NotNull] ParserCSParser.AnotherListContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>Parens</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterParens([NotNull] ParserCSParser.ParensContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>Parens</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitParens([NotNull] ParserCSParser.ParensContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>String</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterString([NotNull] ParserCSParser.StringContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>String</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitString([NotNull] ParserCSParser.StringContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>MulDiv</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterMulDiv([NotNull] ParserCSParser.MulDivContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>MulDiv</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitMulDiv([NotNull] ParserCSParser.MulDivContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>Conditional</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterConditional([NotNull] ParserCSParser.ConditionalContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>Conditional</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitConditional([NotNull] ParserCSParser.ConditionalContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>Excelexpr</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterExcelexpr([NotNull] ParserCSParser.ExcelexprContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>Excelexpr</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitExcelexpr([NotNull] ParserCSParser.ExcelexprContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>Listexp</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterListexp([NotNull] ParserCSParser.ListexpContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>Listexp</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitListexp([NotNull] ParserCSParser.ListexpContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>Function</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterFunction([NotNull] ParserCSParser.FunctionContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>Function</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitFunction([NotNull] ParserCSParser.FunctionContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>Negative</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNegative([NotNull] ParserCSParser.NegativeContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>Negative</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNegative([NotNull] ParserCSParser.NegativeContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>ChineseCharacter</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterChineseCharacter([NotNull] ParserCSParser.ChineseCharacterContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>ChineseCharacter</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitChineseCharacter([NotNull] ParserCSParser.ChineseCharacterContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>Tracked</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterTracked([NotNull] ParserCSParser.TrackedContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>Tracked</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitTracked([NotNull] ParserCSParser.TrackedContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>Bool</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterBool([NotNull] ParserCSParser.BoolContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>Bool</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitBool([NotNull] ParserCSParser.BoolContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>ReturnExp</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterReturnExp([NotNull] ParserCSParser.ReturnExpContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>ReturnExp</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitReturnExp([NotNull] ParserCSParser.ReturnExpContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>Declaration</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterDeclaration([NotNull] ParserCSParser.DeclarationContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>Declaration</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitDeclaration([NotNull] ParserCSParser.DeclarationContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>FindVarinDict</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterFindVarinDict([NotNull] ParserCSParser.FindVarinDictContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>FindVarinDict</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitFindVarinDict([NotNull] ParserCSParser.FindVarinDictContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>Comment</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterComment([NotNull] ParserCSParser.CommentContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>Comment</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitComment([NotNull] ParserCSParser.CommentContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>ArrIndex</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterArrIndex([NotNull] ParserCSParser.ArrIndexContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>ArrIndex</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitArrIndex([NotNull] ParserCSParser.ArrIndexContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>DotExpression</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterDotExpression([NotNull] ParserCSParser.DotExpressionContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>DotExpression</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitDotExpression([NotNull] ParserCSParser.DotExpressionContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>AddSub</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterAddSub([NotNull] ParserCSParser.AddSubContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>AddSub</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitAddSub([NotNull] ParserCSParser.AddSubContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>Double</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterDouble([NotNull] ParserCSParser.DoubleContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>Double</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitDouble([NotNull] ParserCSParser.DoubleContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>NotCond</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNotCond([NotNull] ParserCSParser.NotCondContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>NotCond</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNotCond([NotNull] ParserCSParser.NotCondContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>Int</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInt([NotNull] ParserCSParser.IntContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>Int</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInt([NotNull] ParserCSParser.IntContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>Logicalexp</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterLogicalexp([NotNull] ParserCSParser.LogicalexpContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>Logicalexp</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitLogicalexp([NotNull] ParserCSParser.LogicalexpContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>Expo</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterExpo([NotNull] ParserCSParser.ExpoContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>Expo</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitExpo([NotNull] ParserCSParser.ExpoContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>Conditionalop</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterConditionalop([NotNull] ParserCSParser.ConditionalopContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>Conditionalop</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitConditionalop([NotNull] ParserCSParser.ConditionalopContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>Assign</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterAssign([NotNull] ParserCSParser.AssignContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>Assign</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitAssign([NotNull] ParserCSParser.AssignContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>Separator</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterSeparator([NotNull] ParserCSParser.SeparatorContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>Separator</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitSeparator([NotNull] ParserCSParser.SeparatorContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>SectionSeperator</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterSectionSeperator([NotNull] ParserCSParser.SectionSeperatorContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>SectionSeperator</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitSectionSeperator([NotNull] ParserCSParser.SectionSeperatorContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>IfElse</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterIfElse([NotNull] ParserCSParser.IfElseContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>IfElse</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitIfElse([NotNull] ParserCSParser.IfElseContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>Simple</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterSimple([NotNull] ParserCSParser.SimpleContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>Simple</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitSimple([NotNull] ParserCSParser.SimpleContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="ParserCSParser.prog"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterProg([NotNull] ParserCSParser.ProgContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="ParserCSParser.prog"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitProg([NotNull] ParserCSParser.ProgContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="ParserCSParser.stmt"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterStmt([NotNull] ParserCSParser.StmtContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="ParserCSParser.stmt"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitStmt([NotNull] ParserCSParser.StmtContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="ParserCSParser.block"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterBlock([NotNull] ParserCSParser.BlockContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="ParserCSParser.block"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitBlock([NotNull] ParserCSParser.BlockContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterExpr([NotNull] ParserCSParser.ExprContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitExpr([NotNull] ParserCSParser.ExprContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="ParserCSParser.fname"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterFname([NotNull] ParserCSParser.FnameContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="ParserCSParser.fname"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitFname([NotNull] ParserCSParser.FnameContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="ParserCSParser.multilineStr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterMultilineStr([NotNull] ParserCSParser.MultilineStrContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="ParserCSParser.multilineStr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitMultilineStr([NotNull] ParserCSParser.MultilineStrContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="ParserCSParser.ternaryif"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterTernaryif([NotNull] ParserCSParser.TernaryifContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="ParserCSParser.ternaryif"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitTernaryif([NotNull] ParserCSParser.TernaryifContext context);
}
} // namespace ParserCSWithIndent
