/*
 * Turns ParserCS parse trees into text. Literal visits return parsed numbers and bools or the raw
 * token text, and VisitAddSub joins the operand results around the operator. VisitSimple appends
 * each statement's expression text, a ";" unless a comment was visited, and a newline to the
 * shared Output. Failed number parses are logged to errorText and give zero, while other
 * exceptions are logged with the offending node text and rethrown.
 */
using System;
using System.Collections.Generic;
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using System.Linq;
using System.Globalization;
namespace ParserCSWithIndent
{
    public partial class ParserCSVisitor : ParserCSBaseVisitor<object>
    {
        public object datatype;
        /// <summary>
        /// True suppresses the ";" for the next statement only, because VisitSimple resets it to
        /// false after writing each statement.
        /// </summary>
        public bool commentVisitedFlg = false;
        public override object VisitInt(ParserCSParser.IntContext context)
        {
            int i = 0;
            // On failure, such as "99999999999" overflowing int, i stays 0, so the error is logged
            // and 0 is returned without throwing.
            if (!int.TryParse(((ITerminalNode)context.INT()).GetText(), out i))
            {
                errorText.AppendLine("Invalid characters for parsing Integer " + ((ITerminalNode)context.INT()).GetText());
            }
            return i;
        }

        public override object VisitDouble(ParserCSParser.DoubleContext context)
        {
            double i = 0.0;
            // This parse uses the invariant culture's decimal separator, so "2.5" parses whatever
            // the current culture is. A failure logs the text and returns 0.0.
            if (!double.TryParse(((ITerminalNode)context.DOUBLE()).GetText(), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out i))
            {
                errorText.AppendLine("Invalid characters for parsing Double " + ((ITerminalNode)context.DOUBLE()).GetText());

            }
            return i;
        }



        public override object VisitNegative(ParserCSParser.NegativeContext context)
        {
            // The negative literal comes back as a string, not a number, so VisitListexp does not
            // count it as an int or a double.
            return context.NEGATIVE().GetText();
        }
        public override object VisitString(ParserCSParser.StringContext context)
        {
            return context.STRING().GetText();
        }

        //AnotherList
        public override object VisitAnotherList(ParserCSParser.AnotherListContext context)
        {
            // The base visitor visits the children, and by default ANTLR returns the last child's
            // result.
            return base.VisitAnotherList(context);

        }

        public override object VisitListexp(ParserCSParser.ListexpContext context)
        {
            object item = null;
            object tempObj = null;
            bool isInt = false;
            bool isDouble = false;
            bool isBool = false;
            try
            {
                // Each element is visited only to record its runtime type, and the flags then pick
                // the list's element type.
                int numChildren = context.expr().Count();
                for (int i = 0; i < numChildren; i++)
                {
                    item = Visit(context.expr(i));


                    // If Visit returns null, GetType throws here, and the catch below logs the
                    // list text and rethrows.
                    if (item.GetType() == typeof(int))
                        isInt = true;
                    else if (item.GetType() == typeof(double))
                        isDouble = true;
                    else if (item.GetType() == typeof(bool))
                        isBool = true;

                }

                // For example, [1, 2.5] sets both isInt and isDouble and gives List<double>.
                // [True, 1] gives List<int> because int is checked before bool. An empty list, or
                // one holding only strings, gives List<string>.
                if (isInt && isDouble)
                    tempObj = new List<double>();
                else if (isInt)
                    tempObj = new List<int>();
                else if (isDouble)
                    tempObj = new List<double>();
                else if (isBool)
                    tempObj = new List<bool>();
                else
                    tempObj = new List<string>();



                return tempObj;
            }
            catch (Exception ex)
            {
                errorText.AppendLine("Error occured while parsing : " + context.GetText() + Environment.NewLine);
                throw ex;
            }
        }

        public override object VisitSimple([NotNull] ParserCSParser.SimpleContext context)
        {
            try
            {
                // The expression result is appended to the text built so far, so "1 + 2" adds "1 +
                // 2;" plus a newline, and the whole accumulated Output is returned.
                Output += Visit(context.expr());
                if (commentVisitedFlg == false) Output += ";";
                Output += Environment.NewLine;
                commentVisitedFlg = false;
                return Output;
            }

            catch (Exception ex)
            {
                errorText.AppendLine("Error occured while parsing : " + context.GetText() + Environment.NewLine);
                throw ex;
            }
        }

        public override object VisitBool([NotNull] ParserCSParser.BoolContext context)
        {
            try
            {
                string test = context.BOOL().GetText();
                bool outVal = false;
                // The lexer gives BOOL for "True" and "False" only; lower-case true and false are
                // names, written as they stand.
                if (test == "True") outVal = true;
                // Any other BOOL text leaves outVal false.
                if (test == "False") outVal = false;
                return outVal;
            }

            catch (Exception ex)
            {
                errorText.AppendLine("Error occured while parsing : " + context.GetText() + Environment.NewLine);
                throw ex;
            }
        }



        public override object VisitAddSub(ParserCSParser.AddSubContext context)
        {
            try
            { 
                
             object firstOperand, secondOperand;
            string output = string.Empty;
            // Left is visited before right, and string concatenation turns either result into
            // text, so int 1 and double 2.5 give "1 + 2.5".
            firstOperand = Visit(context.expr(0));
            secondOperand = Visit(context.expr(1));

            //The operator is the second node of the tree
            if (context.ADD() != null)
            {
                output = firstOperand + " + " + secondOperand;
            }
            else
            {
                // Any node without an ADD token is written as a subtraction.
                output = firstOperand + " - " + secondOperand;
            }
            return output;
            }

            catch (Exception ex)
            {
                errorText.AppendLine("Error occured while parsing : " + context.GetText() + Environment.NewLine);
                throw ex;
            }
        }
    }
}
