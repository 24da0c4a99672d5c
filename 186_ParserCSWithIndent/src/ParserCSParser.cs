using System;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

using IToken = Antlr4.Runtime.IToken;

namespace ParserCSWithIndent {
[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.5.3")]
[System.CLSCompliant(false)]
public class ParserCSParser : Parser {
	public const int
		ColonToken=1, CaretToken=2, DotToken=3, OpenParenToken=4, CommaToken=5, CloseParenToken=6,
		ReturnKeywordToken=7, OpenBracketToken=8, CloseBracketToken=9, TabToken=10, IF=11, THEN=12,
		ELSEIF=13, ELSE=14, IFT=15, INT=16, DOUBLE=17, FRACTION=18, NEGATIVE=19, UNICODECHAR=20,
		STRING=21, COMMENT=22, MUL=23, DIV=24, ADD=25, SUB=26, MOD=27, NEG=28, EQL=29, NOT=30,
		EXCEL=31, CONDOP=32, COMPOPE=33, LOGICALOPR=34, TRACKED=35, CREATE=36, SECTION=37,
		TRIPS=38, TRIPDOU=39, BOOL=40, SYMBOL=41, IDENTIFIER=42, FIDENTIFIER=43, NEWLINE=44,
		WS=45, INDENT=46, DEDENT=47, SEPARATOR=48;
	public const int
		RULE_prog = 0, RULE_stmt = 1, RULE_block = 2, RULE_expr = 3, RULE_fname = 4,
		RULE_multilineStr = 5, RULE_ternaryif = 6;

	public ParserCSParser(ITokenStream input)
		: base(input)
	{
		_interp = new ParserATNSimulator(this, _ATN);
	}

	public class ProgContext : ParserRuleContext {
		public StmtContext[] stmt() {
			return GetRuleContexts<StmtContext>();
		}
		public StmtContext stmt(int i) {
			return GetRuleContext<StmtContext>(i);
		}
		public ProgContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_prog; } }
		public override void EnterRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.EnterProg(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.ExitProg(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IParserCSVisitor<TResult> typedVisitor = visitor as IParserCSVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitProg(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public ProgContext prog() {
		ProgContext _localctx = new ProgContext(_ctx, State);
		EnterRule(_localctx, 0, RULE_prog);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 17;
			_errHandler.Sync(this);
			_la = _input.La(1);
			while ((((_la) & ~0x3f) == 0 && ((1L << _la) & ((1L << OpenParenToken) | (1L << ReturnKeywordToken) | (1L << OpenBracketToken) | (1L << IF) | (1L << INT) | (1L << DOUBLE) | (1L << NEGATIVE) | (1L << UNICODECHAR) | (1L << STRING) | (1L << COMMENT) | (1L << NOT) | (1L << CREATE) | (1L << SECTION) | (1L << TRIPS) | (1L << TRIPDOU) | (1L << BOOL) | (1L << IDENTIFIER) | (1L << SEPARATOR))) != 0)) {
				{
				{
				State = 14; stmt();
				}
				}
				State = 19;
				_errHandler.Sync(this);
				_la = _input.La(1);
			}
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class StmtContext : ParserRuleContext {
		public StmtContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_stmt; } }
	 
		public StmtContext() { }
		public virtual void CopyFrom(StmtContext context) {
			base.CopyFrom(context);
		}
	}
	public class IfElseContext : StmtContext {
		public ITerminalNode IF() { return GetToken(ParserCSParser.IF, 0); }
		public ExprContext[] expr() {
			return GetRuleContexts<ExprContext>();
		}
		public ExprContext expr(int i) {
			return GetRuleContext<ExprContext>(i);
		}
		public BlockContext[] block() {
			return GetRuleContexts<BlockContext>();
		}
		public BlockContext block(int i) {
			return GetRuleContext<BlockContext>(i);
		}
		public ITerminalNode[] ELSEIF() { return GetTokens(ParserCSParser.ELSEIF); }
		public ITerminalNode ELSEIF(int i) {
			return GetToken(ParserCSParser.ELSEIF, i);
		}
		public ITerminalNode ELSE() { return GetToken(ParserCSParser.ELSE, 0); }
		public IfElseContext(StmtContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.EnterIfElse(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.ExitIfElse(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IParserCSVisitor<TResult> typedVisitor = visitor as IParserCSVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitIfElse(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class SimpleContext : StmtContext {
		public ExprContext expr() {
			return GetRuleContext<ExprContext>(0);
		}
		public ITerminalNode NEWLINE() { return GetToken(ParserCSParser.NEWLINE, 0); }
		public SimpleContext(StmtContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.EnterSimple(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.ExitSimple(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IParserCSVisitor<TResult> typedVisitor = visitor as IParserCSVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitSimple(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public StmtContext stmt() {
		StmtContext _localctx = new StmtContext(_ctx, State);
		EnterRule(_localctx, 2, RULE_stmt);
		int _la;
		try {
			State = 42;
			switch (_input.La(1)) {
			case IDENTIFIER:
			case OpenParenToken:
			case ReturnKeywordToken:
			case OpenBracketToken:
			case INT:
			case DOUBLE:
			case NEGATIVE:
			case UNICODECHAR:
			case STRING:
			case COMMENT:
			case NOT:
			case CREATE:
			case SECTION:
			case TRIPS:
			case TRIPDOU:
			case BOOL:
			case SEPARATOR:
				_localctx = new SimpleContext(_localctx);
				EnterOuterAlt(_localctx, 1);
				{
				State = 20; expr(0);
				State = 21; Match(NEWLINE);
				}
				break;
			case IF:
				_localctx = new IfElseContext(_localctx);
				EnterOuterAlt(_localctx, 2);
				{
				State = 23; Match(IF);
				State = 24; expr(0);
				State = 25; Match(ColonToken);
				State = 26; block();
				State = 34;
				_errHandler.Sync(this);
				_la = _input.La(1);
				while (_la==ELSEIF) {
					{
					{
					State = 27; Match(ELSEIF);
					State = 28; expr(0);
					State = 29; Match(ColonToken);
					State = 30; block();
					}
					}
					State = 36;
					_errHandler.Sync(this);
					_la = _input.La(1);
				}
				State = 40;
				_la = _input.La(1);
				if (_la==ELSE) {
					{
					State = 37; Match(ELSE);
					State = 38; Match(ColonToken);
					State = 39; block();
					}
				}
				}
				break;
			default:
				throw new NoViableAltException(this);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class BlockContext : ParserRuleContext {
		public BlockContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_block; } }
	 
		public BlockContext() { }
		public virtual void CopyFrom(BlockContext context) {
			base.CopyFrom(context);
		}
	}
	public class BblockContext : BlockContext {
		public ITerminalNode INDENT() { return GetToken(ParserCSParser.INDENT, 0); }
		public ITerminalNode DEDENT() { return GetToken(ParserCSParser.DEDENT, 0); }
		public StmtContext[] stmt() {
			return GetRuleContexts<StmtContext>();
		}
		public StmtContext stmt(int i) {
			return GetRuleContext<StmtContext>(i);
		}
		public BblockContext(BlockContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.EnterBblock(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.ExitBblock(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IParserCSVisitor<TResult> typedVisitor = visitor as IParserCSVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitBblock(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public BlockContext block() {
		BlockContext _localctx = new BlockContext(_ctx, State);
		EnterRule(_localctx, 4, RULE_block);
		int _la;
		try {
			_localctx = new BblockContext(_localctx);
			EnterOuterAlt(_localctx, 1);
			{
			State = 44; Match(INDENT);
			State = 46;
			_errHandler.Sync(this);
			_la = _input.La(1);
			do {
				{
				{
				State = 45; stmt();
				}
				}
				State = 48;
				_errHandler.Sync(this);
				_la = _input.La(1);
			} while ( (((_la) & ~0x3f) == 0 && ((1L << _la) & ((1L << OpenParenToken) | (1L << ReturnKeywordToken) | (1L << OpenBracketToken) | (1L << IF) | (1L << INT) | (1L << DOUBLE) | (1L << NEGATIVE) | (1L << UNICODECHAR) | (1L << STRING) | (1L << COMMENT) | (1L << NOT) | (1L << CREATE) | (1L << SECTION) | (1L << TRIPS) | (1L << TRIPDOU) | (1L << BOOL) | (1L << IDENTIFIER) | (1L << SEPARATOR))) != 0) );
			State = 50; Match(DEDENT);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class ExprContext : ParserRuleContext {
		public ExprContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_expr; } }
	 
		public ExprContext() { }
		public virtual void CopyFrom(ExprContext context) {
			base.CopyFrom(context);
		}
	}
	public class MultilineContext : ExprContext {
		public MultilineStrContext multilineStr() {
			return GetRuleContext<MultilineStrContext>(0);
		}
		public MultilineContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.EnterMultiline(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.ExitMultiline(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IParserCSVisitor<TResult> typedVisitor = visitor as IParserCSVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitMultiline(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class AnotherListContext : ExprContext {
		public ITerminalNode[] INT() { return GetTokens(ParserCSParser.INT); }
		public ITerminalNode INT(int i) {
			return GetToken(ParserCSParser.INT, i);
		}
		public ITerminalNode[] DOUBLE() { return GetTokens(ParserCSParser.DOUBLE); }
		public ITerminalNode DOUBLE(int i) {
			return GetToken(ParserCSParser.DOUBLE, i);
		}
		public ITerminalNode[] BOOL() { return GetTokens(ParserCSParser.BOOL); }
		public ITerminalNode BOOL(int i) {
			return GetToken(ParserCSParser.BOOL, i);
		}
		public ITerminalNode[] STRING() { return GetTokens(ParserCSParser.STRING); }
		public ITerminalNode STRING(int i) {
			return GetToken(ParserCSParser.STRING, i);
		}
		public AnotherListContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.EnterAnotherList(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.ExitAnotherList(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IParserCSVisitor<TResult> typedVisitor = visitor as IParserCSVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAnotherList(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class ParensContext : ExprContext {
		public ExprContext expr() {
			return GetRuleContext<ExprContext>(0);
		}
		public ParensContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.EnterParens(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.ExitParens(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IParserCSVisitor<TResult> typedVisitor = visitor as IParserCSVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitParens(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class StringContext : ExprContext {
		public ITerminalNode STRING() { return GetToken(ParserCSParser.STRING, 0); }
		public StringContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.EnterString(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.ExitString(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IParserCSVisitor<TResult> typedVisitor = visitor as IParserCSVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitString(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class MulDivContext : ExprContext {
		public IToken op;
		public ExprContext[] expr() {
			return GetRuleContexts<ExprContext>();
		}
		public ExprContext expr(int i) {
			return GetRuleContext<ExprContext>(i);
		}
		public ITerminalNode MUL() { return GetToken(ParserCSParser.MUL, 0); }
		public ITerminalNode DIV() { return GetToken(ParserCSParser.DIV, 0); }
		public ITerminalNode MOD() { return GetToken(ParserCSParser.MOD, 0); }
		public MulDivContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.EnterMulDiv(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.ExitMulDiv(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IParserCSVisitor<TResult> typedVisitor = visitor as IParserCSVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitMulDiv(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class ConditionalContext : ExprContext {
		public ExprContext[] expr() {
			return GetRuleContexts<ExprContext>();
		}
		public ExprContext expr(int i) {
			return GetRuleContext<ExprContext>(i);
		}
		public ITerminalNode COMPOPE() { return GetToken(ParserCSParser.COMPOPE, 0); }
		public ConditionalContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.EnterConditional(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.ExitConditional(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IParserCSVisitor<TResult> typedVisitor = visitor as IParserCSVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitConditional(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class ExcelexprContext : ExprContext {
		public ExprContext expr() {
			return GetRuleContext<ExprContext>(0);
		}
		public ITerminalNode EQL() { return GetToken(ParserCSParser.EQL, 0); }
		public ITerminalNode EXCEL() { return GetToken(ParserCSParser.EXCEL, 0); }
		public TernaryifContext ternaryif() {
			return GetRuleContext<TernaryifContext>(0);
		}
		public ExcelexprContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.EnterExcelexpr(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.ExitExcelexpr(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IParserCSVisitor<TResult> typedVisitor = visitor as IParserCSVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitExcelexpr(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class ListexpContext : ExprContext {
		public ExprContext[] expr() {
			return GetRuleContexts<ExprContext>();
		}
		public ExprContext expr(int i) {
			return GetRuleContext<ExprContext>(i);
		}
		public ListexpContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.EnterListexp(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.ExitListexp(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IParserCSVisitor<TResult> typedVisitor = visitor as IParserCSVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitListexp(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class FunctionContext : ExprContext {
		public FnameContext fname() {
			return GetRuleContext<FnameContext>(0);
		}
		public ExprContext[] expr() {
			return GetRuleContexts<ExprContext>();
		}
		public ExprContext expr(int i) {
			return GetRuleContext<ExprContext>(i);
		}
		public FunctionContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.EnterFunction(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.ExitFunction(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IParserCSVisitor<TResult> typedVisitor = visitor as IParserCSVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitFunction(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class NegativeContext : ExprContext {
		public ITerminalNode NEGATIVE() { return GetToken(ParserCSParser.NEGATIVE, 0); }
		public NegativeContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.EnterNegative(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.ExitNegative(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IParserCSVisitor<TResult> typedVisitor = visitor as IParserCSVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitNegative(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class ChineseCharacterContext : ExprContext {
		public ITerminalNode UNICODECHAR() { return GetToken(ParserCSParser.UNICODECHAR, 0); }
		public ChineseCharacterContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.EnterChineseCharacter(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.ExitChineseCharacter(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IParserCSVisitor<TResult> typedVisitor = visitor as IParserCSVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitChineseCharacter(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class TrackedContext : ExprContext {
		public ITerminalNode CREATE() { return GetToken(ParserCSParser.CREATE, 0); }
		public ITerminalNode TRACKED() { return GetToken(ParserCSParser.TRACKED, 0); }
		public ITerminalNode IDENTIFIER() { return GetToken(ParserCSParser.IDENTIFIER, 0); }
		public ITerminalNode EQL() { return GetToken(ParserCSParser.EQL, 0); }
		public ExprContext expr() {
			return GetRuleContext<ExprContext>(0);
		}
		public TrackedContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.EnterTracked(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.ExitTracked(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IParserCSVisitor<TResult> typedVisitor = visitor as IParserCSVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitTracked(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class BoolContext : ExprContext {
		public ITerminalNode BOOL() { return GetToken(ParserCSParser.BOOL, 0); }
		public BoolContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.EnterBool(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.ExitBool(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IParserCSVisitor<TResult> typedVisitor = visitor as IParserCSVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitBool(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class ReturnExpContext : ExprContext {
		public ExprContext expr() {
			return GetRuleContext<ExprContext>(0);
		}
		public ReturnExpContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.EnterReturnExp(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.ExitReturnExp(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IParserCSVisitor<TResult> typedVisitor = visitor as IParserCSVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitReturnExp(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class DeclarationContext : ExprContext {
		public ITerminalNode CREATE() { return GetToken(ParserCSParser.CREATE, 0); }
		public ITerminalNode IDENTIFIER() { return GetToken(ParserCSParser.IDENTIFIER, 0); }
		public ITerminalNode EQL() { return GetToken(ParserCSParser.EQL, 0); }
		public ExprContext expr() {
			return GetRuleContext<ExprContext>(0);
		}
		public DeclarationContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.EnterDeclaration(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.ExitDeclaration(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IParserCSVisitor<TResult> typedVisitor = visitor as IParserCSVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitDeclaration(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class FindVarinDictContext : ExprContext {
		public ITerminalNode IDENTIFIER() { return GetToken(ParserCSParser.IDENTIFIER, 0); }
		public FindVarinDictContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.EnterFindVarinDict(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.ExitFindVarinDict(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IParserCSVisitor<TResult> typedVisitor = visitor as IParserCSVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitFindVarinDict(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class CommentContext : ExprContext {
		public ITerminalNode COMMENT() { return GetToken(ParserCSParser.COMMENT, 0); }
		public CommentContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.EnterComment(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.ExitComment(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IParserCSVisitor<TResult> typedVisitor = visitor as IParserCSVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitComment(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class ArrIndexContext : ExprContext {
		public ITerminalNode IDENTIFIER() { return GetToken(ParserCSParser.IDENTIFIER, 0); }
		public ExprContext[] expr() {
			return GetRuleContexts<ExprContext>();
		}
		public ExprContext expr(int i) {
			return GetRuleContext<ExprContext>(i);
		}
		public ArrIndexContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.EnterArrIndex(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.ExitArrIndex(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IParserCSVisitor<TResult> typedVisitor = visitor as IParserCSVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitArrIndex(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class DotExpressionContext : ExprContext {
		public ExprContext[] expr() {
			return GetRuleContexts<ExprContext>();
		}
		public ExprContext expr(int i) {
			return GetRuleContext<ExprContext>(i);
		}
		public DotExpressionContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.EnterDotExpression(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.ExitDotExpression(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IParserCSVisitor<TResult> typedVisitor = visitor as IParserCSVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitDotExpression(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class AddSubContext : ExprContext {
		public ExprContext[] expr() {
			return GetRuleContexts<ExprContext>();
		}
		public ExprContext expr(int i) {
			return GetRuleContext<ExprContext>(i);
		}
		public ITerminalNode ADD() { return GetToken(ParserCSParser.ADD, 0); }
		public ITerminalNode SUB() { return GetToken(ParserCSParser.SUB, 0); }
		public AddSubContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.EnterAddSub(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.ExitAddSub(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IParserCSVisitor<TResult> typedVisitor = visitor as IParserCSVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAddSub(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class DoubleContext : ExprContext {
		public ITerminalNode DOUBLE() { return GetToken(ParserCSParser.DOUBLE, 0); }
		public DoubleContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.EnterDouble(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.ExitDouble(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IParserCSVisitor<TResult> typedVisitor = visitor as IParserCSVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitDouble(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class NotCondContext : ExprContext {
		public ExprContext expr() {
			return GetRuleContext<ExprContext>(0);
		}
		public ITerminalNode NOT() { return GetToken(ParserCSParser.NOT, 0); }
		public ITerminalNode EQL() { return GetToken(ParserCSParser.EQL, 0); }
		public NotCondContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.EnterNotCond(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.ExitNotCond(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IParserCSVisitor<TResult> typedVisitor = visitor as IParserCSVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitNotCond(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class IntContext : ExprContext {
		public ITerminalNode INT() { return GetToken(ParserCSParser.INT, 0); }
		public IntContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.EnterInt(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.ExitInt(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IParserCSVisitor<TResult> typedVisitor = visitor as IParserCSVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitInt(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class LogicalexpContext : ExprContext {
		public ExprContext[] expr() {
			return GetRuleContexts<ExprContext>();
		}
		public ExprContext expr(int i) {
			return GetRuleContext<ExprContext>(i);
		}
		public ITerminalNode LOGICALOPR() { return GetToken(ParserCSParser.LOGICALOPR, 0); }
		public LogicalexpContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.EnterLogicalexp(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.ExitLogicalexp(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IParserCSVisitor<TResult> typedVisitor = visitor as IParserCSVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitLogicalexp(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class ExpoContext : ExprContext {
		public ExprContext[] expr() {
			return GetRuleContexts<ExprContext>();
		}
		public ExprContext expr(int i) {
			return GetRuleContext<ExprContext>(i);
		}
		public ExpoContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.EnterExpo(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.ExitExpo(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IParserCSVisitor<TResult> typedVisitor = visitor as IParserCSVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitExpo(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class ConditionalopContext : ExprContext {
		public ExprContext[] expr() {
			return GetRuleContexts<ExprContext>();
		}
		public ExprContext expr(int i) {
			return GetRuleContext<ExprContext>(i);
		}
		public ITerminalNode CONDOP() { return GetToken(ParserCSParser.CONDOP, 0); }
		public ConditionalopContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.EnterConditionalop(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.ExitConditionalop(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IParserCSVisitor<TResult> typedVisitor = visitor as IParserCSVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitConditionalop(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class AssignContext : ExprContext {
		public ExprContext[] expr() {
			return GetRuleContexts<ExprContext>();
		}
		public ExprContext expr(int i) {
			return GetRuleContext<ExprContext>(i);
		}
		public ITerminalNode EQL() { return GetToken(ParserCSParser.EQL, 0); }
		public AssignContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.EnterAssign(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.ExitAssign(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IParserCSVisitor<TResult> typedVisitor = visitor as IParserCSVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAssign(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class SeparatorContext : ExprContext {
		public ITerminalNode SEPARATOR() { return GetToken(ParserCSParser.SEPARATOR, 0); }
		public SeparatorContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.EnterSeparator(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.ExitSeparator(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IParserCSVisitor<TResult> typedVisitor = visitor as IParserCSVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitSeparator(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class SectionSeperatorContext : ExprContext {
		public ITerminalNode SECTION() { return GetToken(ParserCSParser.SECTION, 0); }
		public ITerminalNode IDENTIFIER() { return GetToken(ParserCSParser.IDENTIFIER, 0); }
		public SectionSeperatorContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.EnterSectionSeperator(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.ExitSectionSeperator(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IParserCSVisitor<TResult> typedVisitor = visitor as IParserCSVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitSectionSeperator(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public ExprContext expr() {
		return expr(0);
	}

	private ExprContext expr(int _p) {
		ParserRuleContext _parentctx = _ctx;
		int _parentState = State;
		ExprContext _localctx = new ExprContext(_ctx, _parentState);
		int _startState = 6;
		EnterRecursionRule(_localctx, 6, RULE_expr, _p);
		int _la;
		try {
			int _alt;
			EnterOuterAlt(_localctx, 1);
			{
			State = 131;
			_errHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(_input,11,_ctx) ) {
			case 1:
				{
				_localctx = new NotCondContext(_localctx);
				_ctx = _localctx;

				State = 56;
				_errHandler.Sync(this);
				switch ( Interpreter.AdaptivePredict(_input,5,_ctx) ) {
				case 1:
					{
					State = 53; Match(NOT);
					}
					break;
				case 2:
					{
					State = 54; Match(NOT);
					State = 55; Match(EQL);
					}
					break;
				}
				State = 58; expr(23);
				}
				break;

			case 2:
				{
				_localctx = new IntContext(_localctx);
				_ctx = _localctx;
				State = 59; Match(INT);
				}
				break;

			case 3:
				{
				_localctx = new DoubleContext(_localctx);
				_ctx = _localctx;
				State = 60; Match(DOUBLE);
				}
				break;

			case 4:
				{
				_localctx = new NegativeContext(_localctx);
				_ctx = _localctx;
				State = 61; Match(NEGATIVE);
				}
				break;

			case 5:
				{
				_localctx = new BoolContext(_localctx);
				_ctx = _localctx;
				State = 62; Match(BOOL);
				}
				break;

			case 6:
				{
				_localctx = new FunctionContext(_localctx);
				_ctx = _localctx;
				State = 63; fname();
				State = 64; Match(OpenParenToken);
				State = 68;
				_errHandler.Sync(this);
				_la = _input.La(1);
				while ((((_la) & ~0x3f) == 0 && ((1L << _la) & ((1L << OpenParenToken) | (1L << ReturnKeywordToken) | (1L << OpenBracketToken) | (1L << INT) | (1L << DOUBLE) | (1L << NEGATIVE) | (1L << UNICODECHAR) | (1L << STRING) | (1L << COMMENT) | (1L << NOT) | (1L << CREATE) | (1L << SECTION) | (1L << TRIPS) | (1L << TRIPDOU) | (1L << BOOL) | (1L << IDENTIFIER) | (1L << SEPARATOR))) != 0)) {
					{
					{
					State = 65; expr(0);
					}
					}
					State = 70;
					_errHandler.Sync(this);
					_la = _input.La(1);
				}
				State = 75;
				_errHandler.Sync(this);
				_la = _input.La(1);
				while (_la==CommaToken) {
					{
					{
					State = 71; Match(CommaToken);
					State = 72; expr(0);
					}
					}
					State = 77;
					_errHandler.Sync(this);
					_la = _input.La(1);
				}
				State = 78; Match(CloseParenToken);
				}
				break;

			case 7:
				{
				_localctx = new StringContext(_localctx);
				_ctx = _localctx;
				State = 80; Match(STRING);
				}
				break;

			case 8:
				{
				_localctx = new FindVarinDictContext(_localctx);
				_ctx = _localctx;
				State = 81; Match(IDENTIFIER);
				}
				break;

			case 9:
				{
				_localctx = new ChineseCharacterContext(_localctx);
				_ctx = _localctx;
				State = 82; Match(UNICODECHAR);
				}
				break;

			case 10:
				{
				_localctx = new SectionSeperatorContext(_localctx);
				_ctx = _localctx;
				State = 83; Match(SECTION);
				State = 84; Match(IDENTIFIER);
				}
				break;

			case 11:
				{
				_localctx = new MultilineContext(_localctx);
				_ctx = _localctx;
				State = 85; multilineStr();
				}
				break;

			case 12:
				{
				_localctx = new ParensContext(_localctx);
				_ctx = _localctx;
				State = 86; Match(OpenParenToken);
				State = 87; expr(0);
				State = 88; Match(CloseParenToken);
				}
				break;

			case 13:
				{
				_localctx = new TrackedContext(_localctx);
				_ctx = _localctx;
				State = 90; Match(CREATE);
				State = 91; Match(TRACKED);
				State = 92; Match(IDENTIFIER);
				State = 93; Match(EQL);
				State = 94; expr(11);
				}
				break;

			case 14:
				{
				_localctx = new DeclarationContext(_localctx);
				_ctx = _localctx;
				State = 95; Match(CREATE);
				State = 96; Match(IDENTIFIER);
				State = 97; Match(EQL);
				State = 98; expr(10);
				}
				break;

			case 15:
				{
				_localctx = new ReturnExpContext(_localctx);
				_ctx = _localctx;
				State = 99; Match(ReturnKeywordToken);
				State = 100; expr(9);
				}
				break;

			case 16:
				{
				_localctx = new AnotherListContext(_localctx);
				_ctx = _localctx;
				State = 101;
				_la = _input.La(1);
				if ( !(((((_la - 16)) & ~0x3f) == 0 && ((1L << (_la - 16)) & ((1L << (INT - 16)) | (1L << (DOUBLE - 16)) | (1L << (STRING - 16)) | (1L << (BOOL - 16)))) != 0)) ) {
				_errHandler.RecoverInline(this);
				}
				else {
					Consume();
				}
				State = 106;
				_errHandler.Sync(this);
				_alt = Interpreter.AdaptivePredict(_input,8,_ctx);
				while (_alt != 2 && _alt != global::Antlr4.Runtime.Atn.ATN.InvalidAltNumber) {
					if ( _alt==1 ) {
						{
						{
						State = 102; Match(CommaToken);
						State = 103;
						_la = _input.La(1);
						if ( !(((((_la - 16)) & ~0x3f) == 0 && ((1L << (_la - 16)) & ((1L << (INT - 16)) | (1L << (DOUBLE - 16)) | (1L << (STRING - 16)) | (1L << (BOOL - 16)))) != 0)) ) {
						_errHandler.RecoverInline(this);
						}
						else {
							Consume();
						}
						}
						} 
					}
					State = 108;
					_errHandler.Sync(this);
					_alt = Interpreter.AdaptivePredict(_input,8,_ctx);
				}
				}
				break;

			case 17:
				{
				_localctx = new ListexpContext(_localctx);
				_ctx = _localctx;
				State = 109; Match(OpenBracketToken);
				State = 110; expr(0);
				State = 115;
				_errHandler.Sync(this);
				_la = _input.La(1);
				while (_la==CommaToken) {
					{
					{
					State = 111; Match(CommaToken);
					State = 112; expr(0);
					}
					}
					State = 117;
					_errHandler.Sync(this);
					_la = _input.La(1);
				}
				State = 118; Match(CloseBracketToken);
				}
				break;

			case 18:
				{
				_localctx = new ArrIndexContext(_localctx);
				_ctx = _localctx;
				State = 120; Match(IDENTIFIER);
				State = 121; Match(OpenBracketToken);
				State = 123;
				_errHandler.Sync(this);
				_la = _input.La(1);
				do {
					{
					{
					State = 122; expr(0);
					}
					}
					State = 125;
					_errHandler.Sync(this);
					_la = _input.La(1);
				} while ( (((_la) & ~0x3f) == 0 && ((1L << _la) & ((1L << OpenParenToken) | (1L << ReturnKeywordToken) | (1L << OpenBracketToken) | (1L << INT) | (1L << DOUBLE) | (1L << NEGATIVE) | (1L << UNICODECHAR) | (1L << STRING) | (1L << COMMENT) | (1L << NOT) | (1L << CREATE) | (1L << SECTION) | (1L << TRIPS) | (1L << TRIPDOU) | (1L << BOOL) | (1L << IDENTIFIER) | (1L << SEPARATOR))) != 0) );
				State = 127; Match(CloseBracketToken);
				}
				break;

			case 19:
				{
				_localctx = new SeparatorContext(_localctx);
				_ctx = _localctx;
				State = 129; Match(SEPARATOR);
				}
				break;

			case 20:
				{
				_localctx = new CommentContext(_localctx);
				_ctx = _localctx;
				State = 130; Match(COMMENT);
				}
				break;
			}
			_ctx.stop = _input.Lt(-1);
			State = 169;
			_errHandler.Sync(this);
			_alt = Interpreter.AdaptivePredict(_input,13,_ctx);
			while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.InvalidAltNumber ) {
				if ( _alt==1 ) {
					if ( _parseListeners!=null ) TriggerExitRuleEvent();
					{
					State = 167;
					_errHandler.Sync(this);
					switch ( Interpreter.AdaptivePredict(_input,12,_ctx) ) {
					case 1:
						{
						_localctx = new ExpoContext(new ExprContext(_parentctx, _parentState));
						PushNewRecursionContext(_localctx, _startState, RULE_expr);
						State = 133;
						if (!(Precpred(_ctx, 29))) throw new FailedPredicateException(this, "Precpred(_ctx, 29)");
						State = 134; Match(CaretToken);
						State = 135; expr(30);
						}
						break;

					case 2:
						{
						_localctx = new MulDivContext(new ExprContext(_parentctx, _parentState));
						PushNewRecursionContext(_localctx, _startState, RULE_expr);
						State = 136;
						if (!(Precpred(_ctx, 28))) throw new FailedPredicateException(this, "Precpred(_ctx, 28)");
						State = 137;
						((MulDivContext)_localctx).op = _input.Lt(1);
						_la = _input.La(1);
						if ( !((((_la) & ~0x3f) == 0 && ((1L << _la) & ((1L << MUL) | (1L << DIV) | (1L << MOD))) != 0)) ) {
							((MulDivContext)_localctx).op = _errHandler.RecoverInline(this);
						}
						else {
							Consume();
						}
						State = 138; expr(29);
						}
						break;

					case 3:
						{
						_localctx = new AddSubContext(new ExprContext(_parentctx, _parentState));
						PushNewRecursionContext(_localctx, _startState, RULE_expr);
						State = 139;
						if (!(Precpred(_ctx, 27))) throw new FailedPredicateException(this, "Precpred(_ctx, 27)");
						State = 140;
						_la = _input.La(1);
						if ( !(_la==ADD || _la==SUB) ) {
						_errHandler.RecoverInline(this);
						}
						else {
							Consume();
						}
						State = 141; expr(28);
						}
						break;

					case 4:
						{
						_localctx = new DotExpressionContext(new ExprContext(_parentctx, _parentState));
						PushNewRecursionContext(_localctx, _startState, RULE_expr);
						State = 142;
						if (!(Precpred(_ctx, 26))) throw new FailedPredicateException(this, "Precpred(_ctx, 26)");
						State = 143; Match(DotToken);
						State = 144; expr(27);
						}
						break;

					case 5:
						{
						_localctx = new AssignContext(new ExprContext(_parentctx, _parentState));
						PushNewRecursionContext(_localctx, _startState, RULE_expr);
						State = 145;
						if (!(Precpred(_ctx, 25))) throw new FailedPredicateException(this, "Precpred(_ctx, 25)");
						State = 146; Match(EQL);
						State = 147; expr(26);
						}
						break;

					case 6:
						{
						_localctx = new ConditionalContext(new ExprContext(_parentctx, _parentState));
						PushNewRecursionContext(_localctx, _startState, RULE_expr);
						State = 148;
						if (!(Precpred(_ctx, 5))) throw new FailedPredicateException(this, "Precpred(_ctx, 5)");
						State = 149; Match(COMPOPE);
						State = 150; expr(6);
						}
						break;

					case 7:
						{
						_localctx = new LogicalexpContext(new ExprContext(_parentctx, _parentState));
						PushNewRecursionContext(_localctx, _startState, RULE_expr);
						State = 151;
						if (!(Precpred(_ctx, 4))) throw new FailedPredicateException(this, "Precpred(_ctx, 4)");
						State = 152; Match(LOGICALOPR);
						State = 153; expr(5);
						}
						break;

					case 8:
						{
						_localctx = new ConditionalopContext(new ExprContext(_parentctx, _parentState));
						PushNewRecursionContext(_localctx, _startState, RULE_expr);
						State = 154;
						if (!(Precpred(_ctx, 1))) throw new FailedPredicateException(this, "Precpred(_ctx, 1)");
						State = 155; Match(CONDOP);
						State = 156; expr(0);
						State = 157; Match(ColonToken);
						State = 158; expr(2);
						}
						break;

					case 9:
						{
						_localctx = new ExcelexprContext(new ExprContext(_parentctx, _parentState));
						PushNewRecursionContext(_localctx, _startState, RULE_expr);
						State = 160;
						if (!(Precpred(_ctx, 24))) throw new FailedPredicateException(this, "Precpred(_ctx, 24)");
						State = 161; Match(EQL);
						State = 162; Match(EXCEL);
						State = 163; Match(NEG);
						State = 164; ternaryif();
						State = 165; Match(NEG);
						}
						break;
					}
					} 
				}
				State = 171;
				_errHandler.Sync(this);
				_alt = Interpreter.AdaptivePredict(_input,13,_ctx);
			}
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			UnrollRecursionContexts(_parentctx);
		}
		return _localctx;
	}

	public class FnameContext : ParserRuleContext {
		public ITerminalNode IDENTIFIER() { return GetToken(ParserCSParser.IDENTIFIER, 0); }
		public FnameContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_fname; } }
		public override void EnterRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.EnterFname(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.ExitFname(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IParserCSVisitor<TResult> typedVisitor = visitor as IParserCSVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitFname(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public FnameContext fname() {
		FnameContext _localctx = new FnameContext(_ctx, State);
		EnterRule(_localctx, 8, RULE_fname);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 172; Match(IDENTIFIER);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class MultilineStrContext : ParserRuleContext {
		public MultilineStrContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_multilineStr; } }
	 
		public MultilineStrContext() { }
		public virtual void CopyFrom(MultilineStrContext context) {
			base.CopyFrom(context);
		}
	}
	public class MultiStrContext : MultilineStrContext {
		public ITerminalNode[] TRIPS() { return GetTokens(ParserCSParser.TRIPS); }
		public ITerminalNode TRIPS(int i) {
			return GetToken(ParserCSParser.TRIPS, i);
		}
		public ITerminalNode[] TRIPDOU() { return GetTokens(ParserCSParser.TRIPDOU); }
		public ITerminalNode TRIPDOU(int i) {
			return GetToken(ParserCSParser.TRIPDOU, i);
		}
		public ITerminalNode[] IDENTIFIER() { return GetTokens(ParserCSParser.IDENTIFIER); }
		public ITerminalNode IDENTIFIER(int i) {
			return GetToken(ParserCSParser.IDENTIFIER, i);
		}
		public ITerminalNode[] SYMBOL() { return GetTokens(ParserCSParser.SYMBOL); }
		public ITerminalNode SYMBOL(int i) {
			return GetToken(ParserCSParser.SYMBOL, i);
		}
		public ITerminalNode[] WS() { return GetTokens(ParserCSParser.WS); }
		public ITerminalNode WS(int i) {
			return GetToken(ParserCSParser.WS, i);
		}
		public ITerminalNode[] NEWLINE() { return GetTokens(ParserCSParser.NEWLINE); }
		public ITerminalNode NEWLINE(int i) {
			return GetToken(ParserCSParser.NEWLINE, i);
		}
		public MultiStrContext(MultilineStrContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.EnterMultiStr(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.ExitMultiStr(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IParserCSVisitor<TResult> typedVisitor = visitor as IParserCSVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitMultiStr(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public MultilineStrContext multilineStr() {
		MultilineStrContext _localctx = new MultilineStrContext(_ctx, State);
		EnterRule(_localctx, 10, RULE_multilineStr);
		int _la;
		try {
			_localctx = new MultiStrContext(_localctx);
			EnterOuterAlt(_localctx, 1);
			{
			State = 174;
			_la = _input.La(1);
			if ( !(_la==TRIPS || _la==TRIPDOU) ) {
			_errHandler.RecoverInline(this);
			}
			else {
				Consume();
			}
			State = 178;
			_errHandler.Sync(this);
			_la = _input.La(1);
			while ((((_la) & ~0x3f) == 0 && ((1L << _la) & ((1L << TabToken) | (1L << SYMBOL) | (1L << IDENTIFIER) | (1L << NEWLINE) | (1L << WS))) != 0)) {
				{
				{
				State = 175;
				_la = _input.La(1);
				if ( !((((_la) & ~0x3f) == 0 && ((1L << _la) & ((1L << TabToken) | (1L << SYMBOL) | (1L << IDENTIFIER) | (1L << NEWLINE) | (1L << WS))) != 0)) ) {
				_errHandler.RecoverInline(this);
				}
				else {
					Consume();
				}
				}
				}
				State = 180;
				_errHandler.Sync(this);
				_la = _input.La(1);
			}
			State = 181;
			_la = _input.La(1);
			if ( !(_la==TRIPS || _la==TRIPDOU) ) {
			_errHandler.RecoverInline(this);
			}
			else {
				Consume();
			}
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class TernaryifContext : ParserRuleContext {
		public TernaryifContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_ternaryif; } }
	 
		public TernaryifContext() { }
		public virtual void CopyFrom(TernaryifContext context) {
			base.CopyFrom(context);
		}
	}
	public class TernaryifexcelContext : TernaryifContext {
		public ITerminalNode IFT() { return GetToken(ParserCSParser.IFT, 0); }
		public ExprContext[] expr() {
			return GetRuleContexts<ExprContext>();
		}
		public ExprContext expr(int i) {
			return GetRuleContext<ExprContext>(i);
		}
		public TernaryifexcelContext(TernaryifContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.EnterTernaryifexcel(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IParserCSListener typedListener = listener as IParserCSListener;
			if (typedListener != null) typedListener.ExitTernaryifexcel(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IParserCSVisitor<TResult> typedVisitor = visitor as IParserCSVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitTernaryifexcel(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public TernaryifContext ternaryif() {
		TernaryifContext _localctx = new TernaryifContext(_ctx, State);
		EnterRule(_localctx, 12, RULE_ternaryif);
		try {
			_localctx = new TernaryifexcelContext(_localctx);
			EnterOuterAlt(_localctx, 1);
			{
			State = 183; Match(IFT);
			State = 184; Match(OpenParenToken);
			State = 185; expr(0);
			State = 186; Match(CommaToken);
			State = 187; expr(0);
			State = 188; Match(CommaToken);
			State = 189; expr(0);
			State = 190; Match(CloseParenToken);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public override bool Sempred(RuleContext _localctx, int ruleIndex, int predIndex) {
		switch (ruleIndex) {
		case 3: return expr_sempred((ExprContext)_localctx, predIndex);
		}
		return true;
	}
	private bool expr_sempred(ExprContext _localctx, int predIndex) {
		switch (predIndex) {
		case 0: return Precpred(_ctx, 29);

		case 1: return Precpred(_ctx, 28);

		case 2: return Precpred(_ctx, 27);

		case 3: return Precpred(_ctx, 26);

		case 4: return Precpred(_ctx, 25);

		case 5: return Precpred(_ctx, 5);

		case 6: return Precpred(_ctx, 4);

		case 7: return Precpred(_ctx, 1);

		case 8: return Precpred(_ctx, 24);
		}
		return true;
	}

	public static readonly string[] ruleNames = {
		"prog", "stmt", "block", "expr", "fname", "multilineStr", "ternaryif"
	};

	private static readonly string[] _LiteralNames = {
		null, "':'", "'^'", "'.'", "'('", "','", "')'", "'return'", "'['", "']'", 
		"'\t'", "'if'", "'then'", "'elseif'", "'else'", "'IF'", null, null, null, 
		null, null, null, null, "'*'", "'/'", "'+'", "'-'", "'%'", "'~'", "'='", 
		"'NOT'", "'excel'", "'?'", null, null, "'tracked'", "'create'", "'section'"
	};
	private static readonly string[] _SymbolicNames = {
		null, null, null, null, null, null, null, null, null, null, null, "IF", 
		"THEN", "ELSEIF", "ELSE", "IFT", "INT", "DOUBLE", "FRACTION", "NEGATIVE", 
		"UNICODECHAR", "STRING", "COMMENT", "MUL", "DIV", "ADD", "SUB", "MOD", 
		"NEG", "EQL", "NOT", "EXCEL", "CONDOP", "COMPOPE", "LOGICALOPR", "TRACKED", 
		"CREATE", "SECTION", "TRIPS", "TRIPDOU", "BOOL", "SYMBOL", "IDENTIFIER", 
		"FIDENTIFIER", "NEWLINE", "WS", "INDENT", "DEDENT", "SEPARATOR"
	};
	public static readonly IVocabulary DefaultVocabulary = new Vocabulary(_LiteralNames, _SymbolicNames);

	[Obsolete("Use Vocabulary instead.")]
	public static readonly string[] tokenNames = GenerateTokenNames(DefaultVocabulary, _SymbolicNames.Length);

	private static string[] GenerateTokenNames(IVocabulary vocabulary, int length) {
		string[] names = new string[length];
		for (int i = 0; i < names.Length; i++) {
			names[i] = vocabulary.GetLiteralName(i);
			if (names[i] == null) {
				names[i] = vocabulary.GetSymbolicName(i);
			}
			if (names[i] == null) {
				names[i] = "<INVALID>";
			}
		}
		return names;
	}

	[NotNull]
	public override IVocabulary Vocabulary
	{
		get
		{
			return DefaultVocabulary;
		}
	}

	public override string GrammarFileName { get { return "ParserCS.g4"; } }

	public override string[] RuleNames { get { return ruleNames; } }

	[Obsolete]
	public override string[] TokenNames {
        get {
            return tokenNames;
        }
    }
    
	public static readonly string _serializedATN =
		"\x3\xAF6F\x8320\x479D\xB75C\x4880\x1605\x191C\xAB37\x3\x32\xC3\x4\x2\t"+
		"\x2\x4\x3\t\x3\x4\x4\t\x4\x4\x5\t\x5\x4\x6\t\x6\x4\a\t\a\x4\b\t\b\x3\x2"+
		"\a\x2\x12\n\x2\f\x2\xE\x2\x15\v\x2\x3\x3\x3\x3\x3\x3\x3\x3\x3\x3\x3\x3"+
		"\x3\x3\x3\x3\x3\x3\x3\x3\x3\x3\x3\x3\a\x3#\n\x3\f\x3\xE\x3&\v\x3\x3\x3"+
		"\x3\x3\x3\x3\x5\x3+\n\x3\x5\x3-\n\x3\x3\x4\x3\x4\x6\x4\x31\n\x4\r\x4\xE"+
		"\x4\x32\x3\x4\x3\x4\x3\x5\x3\x5\x3\x5\x3\x5\x5\x5;\n\x5\x3\x5\x3\x5\x3"+
		"\x5\x3\x5\x3\x5\x3\x5\x3\x5\x3\x5\a\x5\x45\n\x5\f\x5\xE\x5H\v\x5\x3\x5"+
		"\x3\x5\a\x5L\n\x5\f\x5\xE\x5O\v\x5\x3\x5\x3\x5\x3\x5\x3\x5\x3\x5\x3\x5"+
		"\x3\x5\x3\x5\x3\x5\x3\x5\x3\x5\x3\x5\x3\x5\x3\x5\x3\x5\x3\x5\x3\x5\x3"+
		"\x5\x3\x5\x3\x5\x3\x5\x3\x5\x3\x5\x3\x5\x3\x5\x3\x5\a\x5k\n\x5\f\x5\xE"+
		"\x5n\v\x5\x3\x5\x3\x5\x3\x5\x3\x5\a\x5t\n\x5\f\x5\xE\x5w\v\x5\x3\x5\x3"+
		"\x5\x3\x5\x3\x5\x3\x5\x6\x5~\n\x5\r\x5\xE\x5\x7F\x3\x5\x3\x5\x3\x5\x3"+
		"\x5\x5\x5\x86\n\x5\x3\x5\x3\x5\x3\x5\x3\x5\x3\x5\x3\x5\x3\x5\x3\x5\x3"+
		"\x5\x3\x5\x3\x5\x3\x5\x3\x5\x3\x5\x3\x5\x3\x5\x3\x5\x3\x5\x3\x5\x3\x5"+
		"\x3\x5\x3\x5\x3\x5\x3\x5\x3\x5\x3\x5\x3\x5\x3\x5\x3\x5\x3\x5\x3\x5\x3"+
		"\x5\x3\x5\x3\x5\a\x5\xAA\n\x5\f\x5\xE\x5\xAD\v\x5\x3\x6\x3\x6\x3\a\x3"+
		"\a\a\a\xB3\n\a\f\a\xE\a\xB6\v\a\x3\a\x3\a\x3\b\x3\b\x3\b\x3\b\x3\b\x3"+
		"\b\x3\b\x3\b\x3\b\x3\b\x2\x2\x3\b\t\x2\x2\x4\x2\x6\x2\b\x2\n\x2\f\x2\xE"+
		"\x2\x2\a\x5\x2\x12\x13\x17\x17**\x4\x2\x19\x1A\x1D\x1D\x3\x2\x1B\x1C\x3"+
		"\x2()\x5\x2\f\f+,./\xE3\x2\x13\x3\x2\x2\x2\x4,\x3\x2\x2\x2\x6.\x3\x2\x2"+
		"\x2\b\x85\x3\x2\x2\x2\n\xAE\x3\x2\x2\x2\f\xB0\x3\x2\x2\x2\xE\xB9\x3\x2"+
		"\x2\x2\x10\x12\x5\x4\x3\x2\x11\x10\x3\x2\x2\x2\x12\x15\x3\x2\x2\x2\x13"+
		"\x11\x3\x2\x2\x2\x13\x14\x3\x2\x2\x2\x14\x3\x3\x2\x2\x2\x15\x13\x3\x2"+
		"\x2\x2\x16\x17\x5\b\x5\x2\x17\x18\a.\x2\x2\x18-\x3\x2\x2\x2\x19\x1A\a"+
		"\r\x2\x2\x1A\x1B\x5\b\x5\x2\x1B\x1C\a\x3\x2\x2\x1C$\x5\x6\x4\x2\x1D\x1E"+
		"\a\xF\x2\x2\x1E\x1F\x5\b\x5\x2\x1F \a\x3\x2\x2 !\x5\x6\x4\x2!#\x3\x2\x2"+
		"\x2\"\x1D\x3\x2\x2\x2#&\x3\x2\x2\x2$\"\x3\x2\x2\x2$%\x3\x2\x2\x2%*\x3"+
		"\x2\x2\x2&$\x3\x2\x2\x2\'(\a\x10\x2\x2()\a\x3\x2\x2)+\x5\x6\x4\x2*\'\x3"+
		"\x2\x2\x2*+\x3\x2\x2\x2+-\x3\x2\x2\x2,\x16\x3\x2\x2\x2,\x19\x3\x2\x2\x2"+
		"-\x5\x3\x2\x2\x2.\x30\a\x30\x2\x2/\x31\x5\x4\x3\x2\x30/\x3\x2\x2\x2\x31"+
		"\x32\x3\x2\x2\x2\x32\x30\x3\x2\x2\x2\x32\x33\x3\x2\x2\x2\x33\x34\x3\x2"+
		"\x2\x2\x34\x35\a\x31\x2\x2\x35\a\x3\x2\x2\x2\x36:\b\x5\x1\x2\x37;\a \x2"+
		"\x2\x38\x39\a \x2\x2\x39;\a\x1F\x2\x2:\x37\x3\x2\x2\x2:\x38\x3\x2\x2\x2"+
		";<\x3\x2\x2\x2<\x86\x5\b\x5\x19=\x86\a\x12\x2\x2>\x86\a\x13\x2\x2?\x86"+
		"\a\x15\x2\x2@\x86\a*\x2\x2\x41\x42\x5\n\x6\x2\x42\x46\a\x6\x2\x2\x43\x45"+
		"\x5\b\x5\x2\x44\x43\x3\x2\x2\x2\x45H\x3\x2\x2\x2\x46\x44\x3\x2\x2\x2\x46"+
		"G\x3\x2\x2\x2GM\x3\x2\x2\x2H\x46\x3\x2\x2\x2IJ\a\a\x2\x2JL\x5\b\x5\x2"+
		"KI\x3\x2\x2\x2LO\x3\x2\x2\x2MK\x3\x2\x2\x2MN\x3\x2\x2\x2NP\x3\x2\x2\x2"+
		"OM\x3\x2\x2\x2PQ\a\b\x2\x2Q\x86\x3\x2\x2\x2R\x86\a\x17\x2\x2S\x86\a,\x2"+
		"\x2T\x86\a\x16\x2\x2UV\a\'\x2\x2V\x86\a,\x2\x2W\x86\x5\f\a\x2XY\a\x6\x2"+
		"\x2YZ\x5\b\x5\x2Z[\a\b\x2\x2[\x86\x3\x2\x2\x2\\]\a&\x2\x2]^\a%\x2\x2^"+
		"_\a,\x2\x2_`\a\x1F\x2\x2`\x86\x5\b\x5\r\x61\x62\a&\x2\x2\x62\x63\a,\x2"+
		"\x2\x63\x64\a\x1F\x2\x2\x64\x86\x5\b\x5\f\x65\x66\a\t\x2\x2\x66\x86\x5"+
		"\b\x5\vgl\t\x2\x2\x2hi\a\a\x2\x2ik\t\x2\x2\x2jh\x3\x2\x2\x2kn\x3\x2\x2"+
		"\x2lj\x3\x2\x2\x2lm\x3\x2\x2\x2m\x86\x3\x2\x2\x2nl\x3\x2\x2\x2op\a\n\x2"+
		"\x2pu\x5\b\x5\x2qr\a\a\x2\x2rt\x5\b\x5\x2sq\x3\x2\x2\x2tw\x3\x2\x2\x2"+
		"us\x3\x2\x2\x2uv\x3\x2\x2\x2vx\x3\x2\x2\x2wu\x3\x2\x2\x2xy\a\v\x2\x2y"+
		"\x86\x3\x2\x2\x2z{\a,\x2\x2{}\a\n\x2\x2|~\x5\b\x5\x2}|\x3\x2\x2\x2~\x7F"+
		"\x3\x2\x2\x2\x7F}\x3\x2\x2\x2\x7F\x80\x3\x2\x2\x2\x80\x81\x3\x2\x2\x2"+
		"\x81\x82\a\v\x2\x2\x82\x86\x3\x2\x2\x2\x83\x86\a\x32\x2\x2\x84\x86\a\x18"+
		"\x2\x2\x85\x36\x3\x2\x2\x2\x85=\x3\x2\x2\x2\x85>\x3\x2\x2\x2\x85?\x3\x2"+
		"\x2\x2\x85@\x3\x2\x2\x2\x85\x41\x3\x2\x2\x2\x85R\x3\x2\x2\x2\x85S\x3\x2"+
		"\x2\x2\x85T\x3\x2\x2\x2\x85U\x3\x2\x2\x2\x85W\x3\x2\x2\x2\x85X\x3\x2\x2"+
		"\x2\x85\\\x3\x2\x2\x2\x85\x61\x3\x2\x2\x2\x85\x65\x3\x2\x2\x2\x85g\x3"+
		"\x2\x2\x2\x85o\x3\x2\x2\x2\x85z\x3\x2\x2\x2\x85\x83\x3\x2\x2\x2\x85\x84"+
		"\x3\x2\x2\x2\x86\xAB\x3\x2\x2\x2\x87\x88\f\x1F\x2\x2\x88\x89\a\x4\x2\x2"+
		"\x89\xAA\x5\b\x5 \x8A\x8B\f\x1E\x2\x2\x8B\x8C\t\x3\x2\x2\x8C\xAA\x5\b"+
		"\x5\x1F\x8D\x8E\f\x1D\x2\x2\x8E\x8F\t\x4\x2\x2\x8F\xAA\x5\b\x5\x1E\x90"+
		"\x91\f\x1C\x2\x2\x91\x92\a\x5\x2\x2\x92\xAA\x5\b\x5\x1D\x93\x94\f\x1B"+
		"\x2\x2\x94\x95\a\x1F\x2\x2\x95\xAA\x5\b\x5\x1C\x96\x97\f\a\x2\x2\x97\x98"+
		"\a#\x2\x2\x98\xAA\x5\b\x5\b\x99\x9A\f\x6\x2\x2\x9A\x9B\a$\x2\x2\x9B\xAA"+
		"\x5\b\x5\a\x9C\x9D\f\x3\x2\x2\x9D\x9E\a\"\x2\x2\x9E\x9F\x5\b\x5\x2\x9F"+
		"\xA0\a\x3\x2\x2\xA0\xA1\x5\b\x5\x4\xA1\xAA\x3\x2\x2\x2\xA2\xA3\f\x1A\x2"+
		"\x2\xA3\xA4\a\x1F\x2\x2\xA4\xA5\a!\x2\x2\xA5\xA6\a\x1E\x2\x2\xA6\xA7\x5"+
		"\xE\b\x2\xA7\xA8\a\x1E\x2\x2\xA8\xAA\x3\x2\x2\x2\xA9\x87\x3\x2\x2\x2\xA9"+
		"\x8A\x3\x2\x2\x2\xA9\x8D\x3\x2\x2\x2\xA9\x90\x3\x2\x2\x2\xA9\x93\x3\x2"+
		"\x2\x2\xA9\x96\x3\x2\x2\x2\xA9\x99\x3\x2\x2\x2\xA9\x9C\x3\x2\x2\x2\xA9"+
		"\xA2\x3\x2\x2\x2\xAA\xAD\x3\x2\x2\x2\xAB\xA9\x3\x2\x2\x2\xAB\xAC\x3\x2"+
		"\x2\x2\xAC\t\x3\x2\x2\x2\xAD\xAB\x3\x2\x2\x2\xAE\xAF\a,\x2\x2\xAF\v\x3"+
		"\x2\x2\x2\xB0\xB4\t\x5\x2\x2\xB1\xB3\t\x6\x2\x2\xB2\xB1\x3\x2\x2\x2\xB3"+
		"\xB6\x3\x2\x2\x2\xB4\xB2\x3\x2\x2\x2\xB4\xB5\x3\x2\x2\x2\xB5\xB7\x3\x2"+
		"\x2\x2\xB6\xB4\x3\x2\x2\x2\xB7\xB8\t\x5\x2\x2\xB8\r\x3\x2\x2\x2\xB9\xBA"+
		"\a\x11\x2\x2\xBA\xBB\a\x6\x2\x2\xBB\xBC\x5\b\x5\x2\xBC\xBD\a\a\x2\x2\xBD"+
		"\xBE\x5\b\x5\x2\xBE\xBF\a\a\x2\x2\xBF\xC0\x5\b\x5\x2\xC0\xC1\a\b\x2\x2"+
		"\xC1\xF\x3\x2\x2\x2\x11\x13$*,\x32:\x46Mlu\x7F\x85\xA9\xAB\xB4";

	public static readonly ATN _ATN =
		new ATNDeserializer().Deserialize(_serializedATN.ToCharArray());

	public override string SerializedAtn { get { return _serializedATN; } }
}

}
