/*
 * Turns assignment and return nodes of the parse tree into output text, visiting the expressions
 * under each node. Both methods store their text in the shared Output field and return it. On any
 * exception they append the node's source to errorText and rethrow.
 */
using System;
using System.Linq;

namespace ParserCSWithIndent
{
    public partial class ParserCSVisitor : ParserCSBaseVisitor<object>
    {
        public override object VisitAssign(ParserCSParser.AssignContext context)
        {
            try
            {
                // The target is copied as raw source text rather than visited.
                string leftCtx = context.expr(0).GetText();
                dynamic rightCtx = Visit(context.expr(1));
                dynamic value = null;

                // Booleans are written as lowercase literals "true" or "false".
                if (rightCtx.GetType() == typeof(bool))
                {
                    if (rightCtx == true) { value = "true"; }
                    else if (rightCtx == false) { value = "false"; }
                }
                else if (rightCtx.GetType() == typeof(Double))
                {
                    rightCtx = Convert.ToDouble(rightCtx);
                    int i = 0;

                    // A whole-valued double such as 3.0 prints as "3", which parses as an int, so
                    // it is written "3.00". A value like 2.5 stays as it is.
                    if (int.TryParse(rightCtx.ToString(), out i))
                    {
                        value = string.Format("{0:0.00}", rightCtx);
                    }
                    else
                    {
                        value = rightCtx;
                    }
                }
                else
                {
                    value = rightCtx;
                }

                // Tracked names get a prefix, so x = 5 becomes "track.x = 5".
                if (trackedVariable.Contains(leftCtx))
                {
                    Output = "track." + leftCtx + " = " + value;
                }
                else
                {
                    Output = leftCtx + " = " + value;
                }

                // Records each assigned name, including repeats.
                assignment.Add(leftCtx);
                return Output;
            } catch(Exception e) {
                errorText.AppendLine("Error occured while parsing : " + context.GetText() + Environment.NewLine);
                throw e;
            }
        }

        public override object VisitReturnExp(ParserCSParser.ReturnExpContext context)
        {
            try
            {
                object value = Visit(context.expr());
                // The visited result is joined straight onto "return ".
                Output = "return " + value;
                return Output;
            }
            catch (Exception e)
            {
                errorText.AppendLine("Error occured while parsing : " + context.GetText() + Environment.NewLine);
                throw e;
            }
        }
    }
}
