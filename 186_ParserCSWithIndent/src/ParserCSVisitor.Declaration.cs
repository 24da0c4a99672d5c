/*
 * Turns a parsed declaration into a C# declaration string. It records the identifier in
 * createVariable, evaluates the expression through Visit, and picks the C# type from the runtime
 * type of the result. The text goes into the shared Output field and the type name into datatype.
 * If any step throws, the declaration's source text is added to errorText before the exception is
 * rethrown.
 */
using Antlr4.Runtime.Misc;
using ParserCSWithIndent;
using System;
using System.Collections.Generic;
using System.Linq;
using static System.Console;

namespace ParserCSWithIndent
{
	public partial class ParserCSVisitor
		: ParserCSBaseVisitor<object>
	{
		public override object VisitDeclaration(ParserCSParser.DeclarationContext context)
		{
			try
			{
				dynamic i = context.IDENTIFIER().GetText();

				// The name is added before the expression is evaluated, so it stays in
				// createVariable even when evaluation throws.
				createVariable.Add(i);

				dynamic t = Visit(context.expr());

				if(t.GetType() == typeof(int))
				{
					t = Convert.ChangeType(t, typeof(int));
					datatype = "int";
					Output = "int " + i + " = " + t;
					return Output;
				}
				else if(t.GetType() == typeof(double))
				{
					t = Convert.ChangeType(t, typeof(double));
					datatype = "double";
					int x;
					// A whole-valued double such as 3.0 prints as "3", so it is formatted as
					// "3.00" to keep a decimal point; 2.5 stays as written.
					if (int.TryParse(t.ToString(), out x))
					{
						Output = "double " + i + " = " + string.Format("{0:0.00}", t);
						return Output;
					}
					else
					{
						Output = "double " + i + " = " + t;
						return Output;
					}
				}
				else if (t.GetType() == typeof(bool))
				{
					datatype = "bool";
					if (t==true)
					{
						string val = "true";
						Output = "bool " + i + " = " + val;
						return Output;
					}
					else
					{
						string val = "false";
						Output = "bool " + i + " = " + val;
						return Output;
					}
				}
				else if (t.GetType() == typeof(List<bool>))
				{
					// Bool literals are lower-cased (True becomes true) because C# accepts only
					// lower-case literals; other elements keep their source text.
					string val = string.Join(",", ((ParserCSParser.ListexpContext)context.expr()).expr().Select(e => e is ParserCSParser.BoolContext ? e.GetText().ToLower() : e.GetText()));
					datatype = "bool[]";
					Output = "bool[] " + i + " = " + " { " + val + " }";
					return Output;
				}
				else if (t.GetType() == typeof(List<int>))
				{
					// Only the brackets are stripped, so "[1,2,3]" becomes "int[] a =  { 1,2,3 }".
					string val = context.expr().GetText().Replace("[","").Replace("]","");
					datatype = "int[]";
					Output = "int[] " + i + " = " + " { " + val + " }";
					return Output;
				}
				else if (t.GetType() == typeof(List<double>))
				{
					string val = context.expr().GetText().Replace("[", "").Replace("]", "");
					datatype = "double[]";
					Output = "double[] " + i + " = " + " { " + val + " }";
					return Output;
				}
				else if (t.GetType() == typeof(List<string>))
				{
					string val = context.expr().GetText().Replace("[", "").Replace("]", "");
					datatype = "string[]";
					Output = "string[] " + i + " = " + " { " + val + " }";
					return Output;
				}
				else
				{
					// Any other result type is declared as string, and t's text is appended as it
					// is.
					datatype = "string";
					Output = "string " + i + " = " + t;
					return Output;
				}
			}
			catch(Exception ex)
			{
				errorText.AppendLine("Error occured while parsing : " + context.GetText() + System.Environment.NewLine);
				throw ex;
			}
		}
	}
}
