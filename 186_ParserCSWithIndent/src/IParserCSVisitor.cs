namespace ParserCSWithIndent
{

using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using IToken = Antlr4.Runtime.IToken;
/// <summary>
/// This interface defines a complete generic visitor for a parse tree produced
/// by <see cref="ParserCSParser"/>.
/// </summary>
/// <typeparam name="Result">The return type of the visit operation.</typeparam>
[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.5.3")]
[System.CLSCompliant(false)]
public interface IParserCSVisitor<Result> : IParseTreeVisitor<Result> {
	/// <summary>
	/// Visit a parse tree produced by the <c>MultiStr</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitMultiStr([NotNull] ParserCSParser.MultiStrContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>Ternaryifexcel</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitTernaryifexcel([NotNull] ParserCSParser.TernaryifexcelContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>Bblock</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitBblock([NotNull] ParserCSParser.BblockContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>Multiline</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitMultiline([NotNull] ParserCSParser.MultilineContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>AnotherList</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitAnotherList([NotNull] ParserCSParser.AnotherListContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>Parens</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitParens([NotNull] ParserCSParser.ParensContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>String</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitString([NotNull] ParserCSParser.StringContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>MulDiv</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitMulDiv([NotNull] ParserCSParser.MulDivContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>Conditional</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitConditional([NotNull] ParserCSParser.ConditionalContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>Excelexpr</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitExcelexpr([NotNull] ParserCSParser.ExcelexprContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>Listexp</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitListexp([NotNull] ParserCSParser.ListexpContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>Function</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitFunction([NotNull] ParserCSParser.FunctionContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>Negative</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitNegative([NotNull] ParserCSParser.NegativeContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>ChineseCharacter</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitChineseCharacter([NotNull] ParserCSParser.ChineseCharacterContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>Tracked</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitTracked([NotNull] ParserCSParser.TrackedContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>Bool</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitBool([NotNull] ParserCSParser.BoolContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>ReturnExp</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitReturnExp([NotNull] ParserCSParser.ReturnExpContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>Declaration</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitDeclaration([NotNull] ParserCSParser.DeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>FindVarinDict</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitFindVarinDict([NotNull] ParserCSParser.FindVarinDictContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>Comment</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitComment([NotNull] ParserCSParser.CommentContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>ArrIndex</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitArrIndex([NotNull] ParserCSParser.ArrIndexContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>DotExpression</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitDotExpression([NotNull] ParserCSParser.DotExpressionContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>AddSub</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitAddSub([NotNull] ParserCSParser.AddSubContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>Double</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitDouble([NotNull] ParserCSParser.DoubleContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>NotCond</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitNotCond([NotNull] ParserCSParser.NotCondContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>Int</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitInt([NotNull] ParserCSParser.IntContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>Logicalexp</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitLogicalexp([NotNull] ParserCSParser.LogicalexpContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>Expo</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitExpo([NotNull] ParserCSParser.ExpoContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>Conditionalop</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitConditionalop([NotNull] ParserCSParser.ConditionalopContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>Assign</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitAssign([NotNull] ParserCSParser.AssignContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>Separator</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitSeparator([NotNull] ParserCSParser.SeparatorContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>SectionSeperator</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitSectionSeperator([NotNull] ParserCSParser.SectionSeperatorContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>IfElse</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitIfElse([NotNull] ParserCSParser.IfElseContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>Simple</c>
	/// labeled alternative in <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitSimple([NotNull] ParserCSParser.SimpleContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="ParserCSParser.prog"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitProg([NotNull] ParserCSParser.ProgContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="ParserCSParser.stmt"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitStmt([NotNull] ParserCSParser.StmtContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="ParserCSParser.block"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitBlock([NotNull] ParserCSParser.BlockContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="ParserCSParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitExpr([NotNull] ParserCSParser.ExprContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="ParserCSParser.fname"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitFname([NotNull] ParserCSParser.FnameContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="ParserCSParser.multilineStr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitMultilineStr([NotNull] ParserCSParser.MultilineStrContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="ParserCSParser.ternaryif"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitTernaryif([NotNull] ParserCSParser.TernaryifContext context);
}
} // namespace ParserCSWithIndent
