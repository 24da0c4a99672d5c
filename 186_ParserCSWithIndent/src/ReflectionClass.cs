/*
 * Declares two delegates: one with a ref fourth parameter, one returning tokens.
 */
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using ParserCSWithIndent;
using Antlr4.Runtime;
using Antlr4;

delegate TResult RefParamFunc<T1, T2, T3, T4, TResult>(T1 p0, T2 p1, T3 p2, ref T4 p3);
public delegate IToken TokenPuller();
