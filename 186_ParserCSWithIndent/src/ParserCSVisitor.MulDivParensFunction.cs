/*
 * Visitor pattern implementation of parser class
 * 
 * SOURCE CODE START
 * 
 */


using System;
using Antlr4.Runtime.Misc;


namespace ParserCSWithIndent
{
    public partial class ParserCSVisitor : ParserCSBaseVisitor<object>
    {

        /// <summary>
        /// These values are compared with context.op.Type to choose the emitted operator; any other
        /// token type is emitted as division.
        /// </summary>
        private const int MultiplyTokenType = 23;
        private const int ModuloTokenType = 27;

        /// <summary>
        /// Rebuilds a multiplicative expression as text by visiting both operands first and joining
        /// their results with a spaced operator. For example, operands "a" and "b" with the modulo
        /// type give "a % b".
        /// </summary>
        public override object VisitMulDiv(ParserCSParser.MulDivContext context)
        {
            try
            {
                // dynamic lets the concatenation below accept whatever object each child visit
                // returns.
                dynamic left = Visit(context.expr(0));
                dynamic right = Visit(context.expr(1));
                var operand = String.Empty;

                if (context.op.Type == MultiplyTokenType)
                    operand = left + " * " + right;
                else if (context.op.Type == ModuloTokenType)
                    operand = left + " % " + right;
                else
                    operand = left + " / " + right;

                return operand;
            }
            catch (Exception ex)
            {
                // Adds the failing source text to the shared errorText and rethrows. As the
                // exception passes up through nested visits, each catching level appends its own
                // line.
                errorText.AppendLine("Error occured while parsing : " + context.GetText() + Environment.NewLine);
                throw ex;
            }
        }

        public override object VisitParens(ParserCSParser.ParensContext context)
        {
            try
            {
                // The inner result is turned into a string so the case-insensitive checks below
                // can compare it.
                dynamic parens = ((dynamic)Visit(context.expr())).ToString();

                // Boolean literals in any casing are lowered, so "TRUE" or "True" becomes "( true
                // )". Any other text is wrapped unchanged, with a space inside each parenthesis.
                if (parens.ToUpper().ToString() == "TRUE")
                {
                    return "( true )";
                }
                else
                {
                    if (parens.ToUpper().ToString() == "FALSE")
                    {
                        return "( false )";
                    }
                    else
                    {
                        return "( " + parens + " )";
                    }
                }
            }
            catch (Exception ex)
            {
                errorText.AppendLine("Error occured while parsing : " + context.GetText() + Environment.NewLine);
                throw ex;
            }
        }
        
        public override object VisitFunction(ParserCSParser.FunctionContext context)
        {
            try
            {
                // Function calls are returned as their matched text without visiting their
                // arguments, so nothing inside them is rewritten.
                return context.GetText();
            }
            catch (Exception ex)
            {
                errorText.AppendLine("Error occured while parsing : " + context.GetText() + Environment.NewLine);
                throw ex;
            }
        }

        public override object VisitChineseCharacter(ParserCSParser.ChineseCharacterContext context)
        {
            try
            {
                // Only the UNICODECHAR token's text is returned.
                return context.UNICODECHAR().GetText();
            }
            catch (Exception ex)
            {
                errorText.AppendLine("Error occured while parsing : " + context.GetText() + Environment.NewLine);
                throw ex;
            }
        }
    };
}


/*
 * SOURCE CODE END
 * 
 */
