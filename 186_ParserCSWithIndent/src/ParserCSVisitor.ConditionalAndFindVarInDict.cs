/*
 * Turns two parse-tree constructs into output text: a comparison built from two visited
 * expressions and an operator token, and a variable reference prefixed with "track." when its name
 * is in trackedVariable. Both methods log the failing source text to errorText, then rethrow.
 */
using System;
using System.Linq;

namespace ParserCSWithIndent
{
    public partial class ParserCSVisitor : ParserCSBaseVisitor<Object>
    {
        public override object VisitConditional(ParserCSParser.ConditionalContext context)
        {
            try
            {
                Object expression = (Visit(context.expr(0)));
                Object ifTrue = (Visit(context.expr(1)));
                String operation = context.COMPOPE().GetText();
                String outcome = "";
                // Boolean right-hand sides match case-insensitively and are written in lowercase,
                // so "x == TRUE" yields "x == true"; any other value is appended as visited.
                if (ifTrue.ToString().ToUpper() == "TRUE")
                {
                    outcome = "true";
                    return (expression + " " + operation + " " + outcome);
                }
                else if (ifTrue.ToString().ToUpper() == "FALSE")
                {
                    outcome = "false";
                    return (expression + " " + operation + " " + outcome);
                }
                else
                {
                    return (expression + " " + operation + " " + ifTrue);
                }

            }
            catch (Exception e)
            {
                // The fragment is logged first so errorText shows where parsing stopped, then the
                // exception reaches the caller.
                errorText.AppendLine("Error occured while parsing : " + context.GetText() + Environment.NewLine);
                throw e;
            }
        }

        public override object VisitFindVarinDict(ParserCSParser.FindVarinDictContext context)
        {
            try
            {
                String foundvariable;
                // Tracked names take precedence over created ones; a name in neither set comes
                // back unchanged rather than rejected.
                if (trackedVariable.Contains(context.IDENTIFIER().GetText()))
                    foundvariable = "track." + context.IDENTIFIER().GetText();
                else if (createVariable.Contains(context.IDENTIFIER().GetText()))
                    foundvariable = context.IDENTIFIER().GetText();
                else
                {
                    foundvariable = context.IDENTIFIER().GetText();
                    return foundvariable;
                }
                return foundvariable;
            }
            catch (Exception e)
            {
                errorText.AppendLine("Error occured while parsing : " + context.GetText() + Environment.NewLine);
                throw e;
            }
        }
    }
}
