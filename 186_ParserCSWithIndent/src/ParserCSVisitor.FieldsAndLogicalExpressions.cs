using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ParserCSWithIndent
{
    /// <summary>
    /// this class inherits from the ParserCSBaseVisitor.
    /// ParserCSBaseVisitor is a generated class by antlr containing overriden methods
    /// We override function methods to extend functionality.
    /// If you change the grammar file
    /// You will need to alter ParserCSVisitor accordingly to handle new grammar. 
    /// </summary>
    /// <remarks>
    /// More information on c# antlr target is available here 
    /// https://github.com/antlr/antlr4/blob/master/doc/csharp-target.md
    /// </remarks>
    public partial class ParserCSVisitor : ParserCSBaseVisitor<object>
    {
        /// <summary> 
        /// String to collect the code gen output
        /// </summary>
        public string Output = string.Empty;

        /// <summary>
        /// Stack to maintain indentations.
        /// </summary>
        Stack<int> indentations = new Stack<int>();

        /// <summary>
        /// List to maintain variables which have been assigned
        /// </summary>
        public List<string> assignment = new List<string>();


        /// <summary>
        /// Maintains a list of different variables we have
        /// assigned track to
        /// </summary>
        public List<string> trackedVariable = new List<string>();

        /// <summary>
        /// Maintains a list of different variables we are creating
        /// </summary>
        public List<string> createVariable = new List<string>();

        /// <summary>
        /// Maintains the datatypes of variables
        /// </summary>
        public Dictionary<object,object> maintainDatatype = new Dictionary<object,object>();

        /// <summary>
        /// Collect errors.
        /// </summary>
        public StringBuilder errorText = new StringBuilder();

        /// <summary>
        /// Collect the left side of the section separator.
        /// </summary>
        public string expression = string.Empty;

        private Dictionary<string, string> FinalHashTable = new Dictionary<string, string>();

        /// <summary>
        /// Negates the text of the expression.
        /// </summary>
        public override object VisitNotCond([NotNull] ParserCSParser.NotCondContext context)
        {
            try
            {
                // The operand is visited, so rewriting done by other visits, such as OR to ||,
                // happens inside it; one of more than one token is put in parentheses, so the whole
                // of it is negated.
                var operand = Visit(context.expr());
                if (operand is bool) operand = (bool)operand ? "true" : "false";
                return "!" + (context.expr().ChildCount == 1 || context.expr() is ParserCSParser.ParensContext ? operand : "(" + operand + ")");
            }
            catch (Exception ex)
            {
                // The error text accumulates across all visits, with a blank line after each
                // entry. The exception is rethrown, so every enclosing visit also adds its own,
                // wider text.
                errorText.AppendLine("Error occured while parsing : " + context.GetText() + Environment.NewLine);
                throw ex;
            }

        }

        /// <summary>
        /// Converts OR and AND into || and &&
        /// </summary>
        public override object VisitLogicalexp([NotNull] ParserCSParser.LogicalexpContext context)
        {
            try
            {
                // The left side is visited before the right, so any Output set while visiting
                // comes from the right side last.
                var leftExpr = Visit(context.expr()[0]);
                var rightExpr = Visit(context.expr()[1]);
                var op = context.LOGICALOPR().GetText();

                string output = null;
                // Only the exact upper-case words OR and AND are translated. Any other operator
                // text leaves output null, and null is returned.
                if (op == "OR")
                {
                    output = "" + leftExpr + " || " + rightExpr;
                }
                else if (op == "AND")
                {
                    output = "" + leftExpr + " && " + rightExpr;
                }
                return output;
            }
            catch (Exception ex)
            {
                errorText.AppendLine("Error occured while parsing : " + context.GetText() + Environment.NewLine);
                throw ex;
            }

        }

        public override object VisitMultiline([NotNull] ParserCSParser.MultilineContext context)
        {
            try
            {
                // This passes the multiline part's result straight through, so the same text is
                // both returned and stored in Output.
                return Visit(context.multilineStr());
            }
            catch (Exception ex)
            {
                errorText.AppendLine("Error occured while parsing : " + context.GetText() + Environment.NewLine);
                throw ex;
            }
        }

        public override object VisitMultiStr([NotNull] ParserCSParser.MultiStrContext context)
        {
            try
            {
                // Output is replaced, not appended to, so it holds only the most recent assigned
                // text.
                Output = context.GetText();
                return Output;
            }
            catch (Exception ex)
            {
                errorText.AppendLine("Error occured while parsing : " + context.GetText() + Environment.NewLine);
                throw ex;
            }
        }

        /// <summary>
        /// Rule to handle Track method.
        /// We are tracking confidence for derived inputs, so they can be further used in 
        /// ERROR PROP BLOCKS
        /// </summary>
        public override object VisitTracked([NotNull] ParserCSParser.TrackedContext context)
        {
            try
            {
                var leftExpr = context.IDENTIFIER().GetText();
                var rightExpr = Visit(context.expr());
                string output;//to handle true false and it's rules
                // Visited results can be a bool, and bool.ToString gives "True"/"False", so both
                // values are spelled out in lower case here. For example, a true result becomes
                // "track.x = true". A null result throws here and ends up in the catch below.
                if (rightExpr.GetType() == typeof(bool))
                {
                    if ((bool)rightExpr)
                    {
                        output = "true";
                    }
                    else
                    {
                        output = "false";
                    }
                    // Tracked values are written under the track prefix using the raw identifier,
                    // for example "track.rate = 5".
                    Output = "track." + context.IDENTIFIER().GetText() + " = " + output;
                }
                else
                {
                    Output = "track." + context.IDENTIFIER().GetText() + " = " + rightExpr + "";
                }

                // The name is recorded only after Output is built, so a failed visit never lists
                // it. The same name can be added more than once.
                trackedVariable.Add(leftExpr);
                return Output;
            }
            catch (Exception ex)
            {
                errorText.AppendLine("Error occured while parsing : " + context.GetText() + Environment.NewLine);
                throw ex;
            }
        }

        /// <summary>
        /// Handling separator characters
        /// and adding output.
        /// </summary>
        public override object VisitSeparator([NotNull] ParserCSParser.SeparatorContext context)
        {
            try
            {
                Output = context.SEPARATOR().GetText();
                return Output;
            }
            catch (Exception ex)
            {
                errorText.AppendLine("Error occured while parsing : " + context.GetText() + Environment.NewLine);
                throw ex;
            }
        }

        /// <summary>
        /// Get expression.
        /// </summary>
        public override object VisitSectionSeperator([NotNull] ParserCSParser.SectionSeperatorContext context)
        {
            try
            {
                // Only the identifier is kept for later use. The empty return means this separator
                // adds nothing to the generated text.
                expression = context.IDENTIFIER().GetText();
                return "";
            }
            catch (Exception ex)
            {
                errorText.AppendLine("Error occured while parsing : " + context.GetText() + Environment.NewLine);
                throw ex;
            }
        }

        /// <summary>
        /// Assigns the ternary if output to the expression
        /// </summary> 
        public override object VisitExcelexpr([NotNull] ParserCSParser.ExcelexprContext context)
        {
            try
            {

                // The assigned target is visited before the IF part, and the output has the form
                // "target = IF ( ... ) " with a trailing newline.
                var leftExpr = Visit(context.expr());
                var rightExpr = Visit(context.ternaryif());

                Output = "" + leftExpr + " = " + rightExpr;
                return Output;
            }
            catch (Exception ex)
            {
                errorText.AppendLine("Error occured while parsing : " + context.GetText() + Environment.NewLine);
                throw ex;
            }

        }

        /// <summary>
        /// Builds the IF call text from its condition, then and else expressions
        /// </summary>
        public override object VisitTernaryifexcel([NotNull] ParserCSParser.TernaryifexcelContext context)
        {
            try
            {

                // The three arguments are copied from their source text, not from visited results.
                // For example, IF(a>1,b,c) becomes the IFT token text, then " ( a>1,b,c ) " and a
                // newline.
                return context.IFT().GetText() + " ( " + context.expr()[0].GetText() + "," + context.expr()[1].GetText()  + "," + context.expr()[2].GetText() + " ) "
                    + System.Environment.NewLine;
            }
            catch (Exception ex)
            {
                errorText.AppendLine("Error occured while parsing : " + context.GetText() + Environment.NewLine);
                throw ex;
            }

        }

        /// <summary>
        /// Joins the two expressions with a dot
        /// Eg: System.Models
        /// </summary>
        public override object VisitDotExpression([NotNull] ParserCSParser.DotExpressionContext context)
        {
            try
            {
                var leftExpr = Visit(context.expr()[0]);
                var rightExpr = Visit(context.expr()[1]);

                // Both sides must visit to non-null values, otherwise ToString throws. For
                // example, System and Models give "System.Models".
                return leftExpr.ToString() + "." + rightExpr.ToString();
            }
            catch (Exception ex)
            {
                errorText.AppendLine("Error occured while parsing : " + context.GetText() + Environment.NewLine);
                throw ex;
            }
        }

        /// <summary>
        /// visits comment and returns its text
        /// </summary>
        public override object VisitComment([NotNull] ParserCSParser.CommentContext context)
        {
            try
            {
                // The flag is set before the text is returned, and it stays set for the rest of
                // the visitor's use.
                commentVisitedFlg = true;
                return context.GetText();
            }
            catch (Exception ex)
            {
                errorText.AppendLine("Error occured while parsing : " + context.GetText() + Environment.NewLine);
                throw ex;
            }
        }

        /// <summary>
        /// returns whatever string is passed in the conditional output
        /// </summary>
        public override object VisitConditionalop([NotNull] ParserCSParser.ConditionalopContext context)
        {
            try
            {
                return context.GetText();
            }
            catch (Exception ex)
            {
                errorText.AppendLine("Error occured while parsing : " + context.GetText() + Environment.NewLine);
                throw ex;
            }
        }

    }
}
