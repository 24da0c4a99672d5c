/*
 * Turns if/else-if/else statements and statement blocks from the parse tree into C#-style text
 * appended to the shared Output string. Braces and block statements are indented with one space
 * per entry on the indentations stack. VisitIfElse writes a header and braces for each branch and
 * visits that branch's block, while VisitBblock pushes a level for its statements and pops it
 * afterward. Conditions come from visiting expressions, and TRUE or FALSE in any letter case is
 * written as lowercase.
 */
using System;
using System.Linq;
using Microsoft.CSharp.RuntimeBinder;

namespace ParserCSWithIndent
{
    public partial class ParserCSVisitor : ParserCSBaseVisitor<object>
    {
        public override object VisitIfElse(ParserCSParser.IfElseContext context)
        {
            try
            {
                // Counts branches emitted so far and picks both block and condition: the if uses
                // expr(0)/block(0), so the first else-if reads expr(1)/block(1), the second
                // expr(2)/block(2), and the else takes the next block.
                int blockIndex = 0;

                object condition = Visit(context.expr(0));
                // The visited condition is compared through its string form, so a value printing
                // as "True" or a token "TRUE" both become the lowercase keyword.
                if (((dynamic)condition).ToString().ToUpper() == "TRUE")
                {
                    // The header gets no leading spaces of its own; VisitBblock writes the
                    // indentation before each statement it visits.
                    Output += "if (" + "true" + ")" + Environment.NewLine;
                }
                else if (((dynamic)condition).ToString().ToUpper() == "FALSE")
                {
                    Output += "if (" + "false" + ")" + Environment.NewLine;
                }
                else
                {
                    Output = (Output + "if (" + (dynamic)condition + ")" + Environment.NewLine);
                }
                if (context.IF() != null)
                {
                    // The brace is indented by the current depth, e.g. with two entries on the
                    // stack the line is two spaces then "{".
                    for (int temp = 0; temp < indentations.Count; temp++)
                    {
                        Output += " ";
                    }
                    Output += "{" + Environment.NewLine;
                    Visit(context.block(blockIndex));
                    for (int temp = 0; temp < indentations.Count; temp++)
                    {
                        Output += " ";
                    }
                    Output += "}" + Environment.NewLine;
                    blockIndex++;
                }
                if (context.ELSEIF() != null)
                {
                    // Runs once per ELSEIF token; count only counts down, while blockIndex chooses
                    // which expression and block to read.
                    for (int count = context.ELSEIF().Count(); count > 0; count--)
                    {
                        for (int temp = 0; temp < indentations.Count; temp++)
                        {
                            Output += " ";
                        }
                        string elseIfCondition = Convert.ToString(Visit(context.expr(blockIndex)));
                        if (elseIfCondition.ToUpper() == "TRUE") elseIfCondition = "true";
                        else if (elseIfCondition.ToUpper() == "FALSE") elseIfCondition = "false";
                        Output = Output + "else if(" + elseIfCondition + ')' + Environment.NewLine;
                        for (int temp = 0; temp < indentations.Count; temp++)
                        {
                            Output += " ";
                        }
                        Output += "{" + Environment.NewLine;
                        Visit(context.block(blockIndex));
                        for (int temp = 0; temp < indentations.Count; temp++)
                        {
                            Output += " ";
                        }
                        Output += "}" + Environment.NewLine;
                        blockIndex++;
                    }
                }
                if (context.ELSE() != null)
                {
                    for (int temp = 0; temp < this.indentations.Count; temp++)
                    {
                        this.Output += " ";
                    }
                    this.Output += "else" + Environment.NewLine;
                    for (int temp = 0; temp < this.indentations.Count; temp++)
                    {
                        this.Output += " ";
                    }
                    this.Output += "{" + Environment.NewLine;
                    this.Visit(context.block(blockIndex));
                    for (int temp = 0; temp < indentations.Count; temp++)
                    {
                        this.Output += " ";
                    }
                    this.Output += "}" + Environment.NewLine;
                    blockIndex += 1;
                }
                // Returns the whole accumulated Output, not just the text added for this
                // statement.
                return Output;
            }
            catch (Exception ex)
            {
                // Each enclosing visitor also catches and appends, so a nested failure logs the
                // inner construct's text first, then each outer one.
                errorText.AppendLine("Error occured while parsing : " + context.GetText() + Environment.NewLine);
                throw ex;
            }
        }
        public override object VisitBblock(ParserCSParser.BblockContext context)
        {
            try
            {
                // Only the stack's depth is read, as the number of spaces; the pushed value itself
                // is not used here.
                this.indentations.Push(1);
                int count = context.stmt().Count();
                for (int index = 0; index < count; index++)
                {
                    for (int temp = 0; temp < indentations.Count; temp++)
                    {
                        Output += " ";
                    }
                    Visit(context.stmt(index));
                }
                this.indentations.Pop();
                return Output;
            }
            catch (Exception ex)
            {
                errorText.AppendLine("Error occured while parsing : " + context.GetText() + Environment.NewLine);
                throw ex;
            }
        }

        public override object VisitArrIndex(ParserCSParser.ArrIndexContext context)
        {
            try
            {
                string s = string.Empty;
                // The index expression is copied as raw parse-tree text, not visited, so it is not
                // translated like other expressions; the result is returned rather than appended
                // to Output.
                s = context.expr(0).GetText();
                return context.IDENTIFIER().GetText() + "[" + s + "]";
            }
            catch (Exception ex)
            {
                errorText.AppendLine("Error occured while parsing : " + context.GetText() + Environment.NewLine);
                throw ex;
            }
        }

    }
}
