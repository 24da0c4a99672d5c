using System;
using System.CodeDom.Compiler;
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;


namespace ParserCSWithIndent
{
    [GeneratedCode("ANTLR", "4.5.3")]
    [CLSCompliant(false)]
    public class ParserCSBaseListener : IParserCSListener
    {


        public virtual void EnterMultiStr([NotNull] ParserCSParser.MultiStrContext context) { }

        public virtual void ExitMultiStr([NotNull] ParserCSParser.MultiStrContext context) { }

        public virtual void EnterTernaryifexcel([NotNull] ParserCSParser.TernaryifexcelContext context) { }

        public virtual void ExitTernaryifexcel([NotNull] ParserCSParser.TernaryifexcelContext context) { }

        public virtual void EnterBblock([NotNull] ParserCSParser.BblockContext context) { }

        public virtual void ExitBblock([NotNull] ParserCSParser.BblockContext context) { }

        public virtual void EnterMultiline([NotNull] ParserCSParser.MultilineContext context) { }

        public virtual void ExitMultiline([NotNull] ParserCSParser.MultilineContext context) { }

        public virtual void EnterAnotherList([NotNull] ParserCSParser.AnotherListContext context) { }

        public virtual void ExitAnotherList([NotNull] ParserCSParser.AnotherListContext context) { }

        public virtual void EnterParens([NotNull] ParserCSParser.ParensContext context) { }

        public virtual void ExitParens([NotNull] ParserCSParser.ParensContext context) { }

        public virtual void EnterString([NotNull] ParserCSParser.StringContext context) { }

        public virtual void ExitString([NotNull] ParserCSParser.StringContext context) { }

        public virtual void EnterMulDiv([NotNull] ParserCSParser.MulDivContext context) { }

        public virtual void ExitMulDiv([NotNull] ParserCSParser.MulDivContext context) { }

        public virtual void EnterConditional([NotNull] ParserCSParser.ConditionalContext context) { }

        public virtual void ExitConditional([NotNull] ParserCSParser.ConditionalContext context) { }

        public virtual void EnterExcelexpr([NotNull] ParserCSParser.ExcelexprContext context) { }

        public virtual void ExitExcelexpr([NotNull] ParserCSParser.ExcelexprContext context) { }

        public virtual void EnterListexp([NotNull] ParserCSParser.ListexpContext context) { }

        public virtual void ExitListexp([NotNull] ParserCSParser.ListexpContext context) { }

        public virtual void EnterFunction([NotNull] ParserCSParser.FunctionContext context) { }

        public virtual void ExitFunction([NotNull] ParserCSParser.FunctionContext context) { }

        public virtual void EnterNegative([NotNull] ParserCSParser.NegativeContext context) { }

        public virtual void ExitNegative([NotNull] ParserCSParser.NegativeContext context) { }

        public virtual void EnterChineseCharacter([NotNull] ParserCSParser.ChineseCharacterContext context) { }

        public virtual void ExitChineseCharacter([NotNull] ParserCSParser.ChineseCharacterContext context) { }

        public virtual void EnterTracked([NotNull] ParserCSParser.TrackedContext context) { }

        public virtual void ExitTracked([NotNull] ParserCSParser.TrackedContext context) { }

        public virtual void EnterBool([NotNull] ParserCSParser.BoolContext context) { }

        public virtual void ExitBool([NotNull] ParserCSParser.BoolContext context) { }

        public virtual void EnterReturnExp([NotNull] ParserCSParser.ReturnExpContext context) { }

        public virtual void ExitReturnExp([NotNull] ParserCSParser.ReturnExpContext context) { }

        public virtual void EnterDeclaration([NotNull] ParserCSParser.DeclarationContext context) { }

        public virtual void ExitDeclaration([NotNull] ParserCSParser.DeclarationContext context) { }

        public virtual void EnterFindVarinDict([NotNull] ParserCSParser.FindVarinDictContext context) { }

        public virtual void ExitFindVarinDict([NotNull] ParserCSParser.FindVarinDictContext context) { }

        public virtual void EnterComment([NotNull] ParserCSParser.CommentContext context) { }

        public virtual void ExitComment([NotNull] ParserCSParser.CommentContext context) { }

        public virtual void EnterArrIndex([NotNull] ParserCSParser.ArrIndexContext context) { }

        public virtual void ExitArrIndex([NotNull] ParserCSParser.ArrIndexContext context) { }

        public virtual void EnterDotExpression([NotNull] ParserCSParser.DotExpressionContext context) { }

        public virtual void ExitDotExpression([NotNull] ParserCSParser.DotExpressionContext context) { }

        public virtual void EnterAddSub([NotNull] ParserCSParser.AddSubContext context) { }

        public virtual void ExitAddSub([NotNull] ParserCSParser.AddSubContext context) { }

        public virtual void EnterDouble([NotNull] ParserCSParser.DoubleContext context) { }

        public virtual void ExitDouble([NotNull] ParserCSParser.DoubleContext context) { }

        public virtual void EnterNotCond([NotNull] ParserCSParser.NotCondContext context) { }

        public virtual void ExitNotCond([NotNull] ParserCSParser.NotCondContext context) { }

        public virtual void EnterInt([NotNull] ParserCSParser.IntContext context) { }

        public virtual void ExitInt([NotNull] ParserCSParser.IntContext context) { }

        public virtual void EnterLogicalexp([NotNull] ParserCSParser.LogicalexpContext context) { }

        public virtual void ExitLogicalexp([NotNull] ParserCSParser.LogicalexpContext context) { }

        public virtual void EnterExpo([NotNull] ParserCSParser.ExpoContext context) { }

        public virtual void ExitExpo([NotNull] ParserCSParser.ExpoContext context) { }

        public virtual void EnterConditionalop([NotNull] ParserCSParser.ConditionalopContext context) { }

        public virtual void ExitConditionalop([NotNull] ParserCSParser.ConditionalopContext context) { }

        public virtual void EnterAssign([NotNull] ParserCSParser.AssignContext context) { }

        public virtual void ExitAssign([NotNull] ParserCSParser.AssignContext context) { }

        public virtual void EnterSeparator([NotNull] ParserCSParser.SeparatorContext context) { }

        public virtual void ExitSeparator([NotNull] ParserCSParser.SeparatorContext context) { }

        public virtual void EnterSectionSeperator([NotNull] ParserCSParser.SectionSeperatorContext context) { }

        public virtual void ExitSectionSeperator([NotNull] ParserCSParser.SectionSeperatorContext context) { }

        public virtual void EnterIfElse([NotNull] ParserCSParser.IfElseContext context) { }

        public virtual void ExitIfElse([NotNull] ParserCSParser.IfElseContext context) { }

        public virtual void EnterSimple([NotNull] ParserCSParser.SimpleContext context) { }

        public virtual void ExitSimple([NotNull] ParserCSParser.SimpleContext context) { }

        public virtual void EnterProg([NotNull] ParserCSParser.ProgContext context) { }

        public virtual void ExitProg([NotNull] ParserCSParser.ProgContext context) { }

        public virtual void EnterStmt([NotNull] ParserCSParser.StmtContext context) { }

        public virtual void ExitStmt([NotNull] ParserCSParser.StmtContext context) { }

        public virtual void EnterBlock([NotNull] ParserCSParser.BlockContext context) { }

        public virtual void ExitBlock([NotNull] ParserCSParser.BlockContext context) { }

        public virtual void EnterExpr([NotNull] ParserCSParser.ExprContext context) { }

        public virtual void ExitExpr([NotNull] ParserCSParser.ExprContext context) { }

        public virtual void EnterFname([NotNull] ParserCSParser.FnameContext context) { }

        public virtual void ExitFname([NotNull] ParserCSParser.FnameContext context) { }

        public virtual void EnterMultilineStr([NotNull] ParserCSParser.MultilineStrContext context) { }

        public virtual void ExitMultilineStr([NotNull] ParserCSParser.MultilineStrContext context) { }

        public virtual void EnterTernaryif([NotNull] ParserCSParser.TernaryifContext context) { }

        public virtual void ExitTernaryif([NotNull] ParserCSParser.TernaryifContext context) { }

        public virtual void EnterEveryRule([NotNull] ParserRuleContext context) { }

        public virtual void ExitEveryRule([NotNull] ParserRuleContext context) { }

        public virtual void VisitTerminal([NotNull] Antlr4.Runtime.Tree.ITerminalNode node) { }

        public virtual void VisitErrorNode([NotNull] Antlr4.Runtime.Tree.IErrorNode node) { }
    }

}
