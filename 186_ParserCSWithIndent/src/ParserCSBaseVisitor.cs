using System;
using System.CodeDom.Compiler;
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;

namespace ParserCSWithIndent
{
    [GeneratedCode("ANTLR", "4.5.3")]
    [CLSCompliant(false)]
    public class ParserCSBaseVisitor<Result> : AbstractParseTreeVisitor<Result>, IParserCSVisitor<Result>
    {

        public virtual Result VisitMultiStr([NotNull] ParserCSParser.MultiStrContext context) { return VisitChildren(context); }

        public virtual Result VisitTernaryifexcel([NotNull] ParserCSParser.TernaryifexcelContext context) { return VisitChildren(context); }

        public virtual Result VisitBblock([NotNull] ParserCSParser.BblockContext context) { return VisitChildren(context); }

        public virtual Result VisitMultiline([NotNull] ParserCSParser.MultilineContext context) { return VisitChildren(context); }

        public virtual Result VisitAnotherList([NotNull] ParserCSParser.AnotherListContext context) { return VisitChildren(context); }

        public virtual Result VisitParens([NotNull] ParserCSParser.ParensContext context) { return VisitChildren(context); }

        public virtual Result VisitString([NotNull] ParserCSParser.StringContext context) { return VisitChildren(context); }

        public virtual Result VisitMulDiv([NotNull] ParserCSParser.MulDivContext context) { return VisitChildren(context); }

        public virtual Result VisitConditional([NotNull] ParserCSParser.ConditionalContext context) { return VisitChildren(context); }

        public virtual Result VisitExcelexpr([NotNull] ParserCSParser.ExcelexprContext context) { return VisitChildren(context); }

        public virtual Result VisitListexp([NotNull] ParserCSParser.ListexpContext context) { return VisitChildren(context); }

        public virtual Result VisitFunction([NotNull] ParserCSParser.FunctionContext context) { return VisitChildren(context); }

        public virtual Result VisitNegative([NotNull] ParserCSParser.NegativeContext context) { return VisitChildren(context); }

        public virtual Result VisitChineseCharacter([NotNull] ParserCSParser.ChineseCharacterContext context) { return VisitChildren(context); }

        public virtual Result VisitTracked([NotNull] ParserCSParser.TrackedContext context) { return VisitChildren(context); }

        public virtual Result VisitBool([NotNull] ParserCSParser.BoolContext context) { return VisitChildren(context); }

        public virtual Result VisitReturnExp([NotNull] ParserCSParser.ReturnExpContext context) { return VisitChildren(context); }

        public virtual Result VisitDeclaration([NotNull] ParserCSParser.DeclarationContext context) { return VisitChildren(context); }

        public virtual Result VisitFindVarinDict([NotNull] ParserCSParser.FindVarinDictContext context) { return VisitChildren(context); }

        public virtual Result VisitComment([NotNull] ParserCSParser.CommentContext context) { return VisitChildren(context); }

        public virtual Result VisitArrIndex([NotNull] ParserCSParser.ArrIndexContext context) { return VisitChildren(context); }

        public virtual Result VisitDotExpression([NotNull] ParserCSParser.DotExpressionContext context) { return VisitChildren(context); }

        public virtual Result VisitAddSub([NotNull] ParserCSParser.AddSubContext context) { return VisitChildren(context); }

        public virtual Result VisitDouble([NotNull] ParserCSParser.DoubleContext context) { return VisitChildren(context); }

        public virtual Result VisitNotCond([NotNull] ParserCSParser.NotCondContext context) { return VisitChildren(context); }

        public virtual Result VisitInt([NotNull] ParserCSParser.IntContext context) { return VisitChildren(context); }

        public virtual Result VisitLogicalexp([NotNull] ParserCSParser.LogicalexpContext context) { return VisitChildren(context); }

        public virtual Result VisitExpo([NotNull] ParserCSParser.ExpoContext context) { return VisitChildren(context); }

        public virtual Result VisitConditionalop([NotNull] ParserCSParser.ConditionalopContext context) { return VisitChildren(context); }

        public virtual Result VisitAssign([NotNull] ParserCSParser.AssignContext context) { return VisitChildren(context); }

        public virtual Result VisitSeparator([NotNull] ParserCSParser.SeparatorContext context) { return VisitChildren(context); }

        public virtual Result VisitSectionSeperator([NotNull] ParserCSParser.SectionSeperatorContext context) { return VisitChildren(context); }

        public virtual Result VisitIfElse([NotNull] ParserCSParser.IfElseContext context) { return VisitChildren(context); }

        public virtual Result VisitSimple([NotNull] ParserCSParser.SimpleContext context) { return VisitChildren(context); }

        public virtual Result VisitProg([NotNull] ParserCSParser.ProgContext context) { return VisitChildren(context); }

        public virtual Result VisitStmt([NotNull] ParserCSParser.StmtContext context) { return VisitChildren(context); }

        public virtual Result VisitBlock([NotNull] ParserCSParser.BlockContext context) { return VisitChildren(context); }

        public virtual Result VisitExpr([NotNull] ParserCSParser.ExprContext context) { return VisitChildren(context); }

        public virtual Result VisitFname([NotNull] ParserCSParser.FnameContext context) { return VisitChildren(context); }

        public virtual Result VisitMultilineStr([NotNull] ParserCSParser.MultilineStrContext context) { return VisitChildren(context); }

        public virtual Result VisitTernaryif([NotNull] ParserCSParser.TernaryifContext context) { return VisitChildren(context); }
    }
}
