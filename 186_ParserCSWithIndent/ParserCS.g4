/*
 * Grammar of the indented GMC pricing script, written back from the generated parser
 * (src/ParserCSParser.cs): its rules, alternatives, labels and token numbers. Only the parser's
 * serialized ATN is taken from what ANTLR generates from it (README, 186); the lexer that runs is
 * the hand-written src/ParserCSLexer.cs, which gives INDENT and DEDENT as the lexer rules below cannot.
 */
grammar ParserCS;

tokens { INDENT, DEDENT, SEPARATOR }

prog
    : stmt*
    ;

stmt
    : expr NEWLINE                                                      # simple
    | IF expr ':' block (ELSEIF expr ':' block)* (ELSE ':' block)?      # ifElse
    ;

block
    : INDENT stmt+ DEDENT                                               # bblock
    ;

expr
    : expr '^' expr                                                     # expo
    | expr op=(MUL | DIV | MOD) expr                                    # mulDiv
    | expr (ADD | SUB) expr                                             # addSub
    | expr '.' expr                                                     # dotExpression
    | expr EQL expr                                                     # assign
    | expr EQL EXCEL '~' ternaryif '~'                                  # excelexpr
    | (NOT | NOT EQL) expr                                              # notCond
    | INT                                                               # int
    | DOUBLE                                                            # double
    | NEGATIVE                                                          # negative
    | BOOL                                                              # bool
    | fname '(' expr* (',' expr)* ')'                                   # function
    | STRING                                                            # string
    | IDENTIFIER                                                        # findVarinDict
    | UNICODECHAR                                                       # chineseCharacter
    | SECTION IDENTIFIER                                                # sectionSeperator
    | multilineStr                                                      # multiline
    | '(' expr ')'                                                      # parens
    | CREATE TRACKED IDENTIFIER EQL expr                                # tracked
    | CREATE IDENTIFIER EQL expr                                        # declaration
    | 'return' expr                                                     # returnExp
    | (INT | DOUBLE | BOOL | STRING) (',' (INT | DOUBLE | BOOL | STRING))*  # anotherList
    | '[' expr (',' expr)* ']'                                          # listexp
    | IDENTIFIER '[' expr+ ']'                                          # arrIndex
    | expr COMPOPE expr                                                 # conditional
    | expr LOGICALOPR expr                                              # logicalexp
    | SEPARATOR                                                         # separator
    | COMMENT                                                           # comment
    | expr CONDOP expr ':' expr                                         # conditionalop
    ;

fname
    : IDENTIFIER
    ;

multilineStr
    : (TRIPS | TRIPDOU) (IDENTIFIER | SYMBOL | WS | NEWLINE | '\t')* (TRIPS | TRIPDOU)   # multiStr
    ;

ternaryif
    : IFT '(' expr ',' expr ',' expr ')'                                # ternaryifexcel
    ;

IF          : 'if' ;
THEN        : 'then' ;
ELSEIF      : 'elseif' ;
ELSE        : 'else' ;
IFT         : 'IF' ;
INT         : [0-9]+ ;
DOUBLE      : [0-9]+ '.' [0-9]+ ;
FRACTION    : [0-9]+ '/' [0-9]+ ;
NEGATIVE    : '-' [0-9]+ ('.' [0-9]+)? ;
UNICODECHAR : ~[\u0000-\u007F]+ ;
STRING      : '"' ~["\r\n]* '"' | '\'' ~['\r\n]* '\'' ;
COMMENT     : '//' ~[\r\n]* ;
MUL         : '*' ;
DIV         : '/' ;
ADD         : '+' ;
SUB         : '-' ;
MOD         : '%' ;
NEG         : '~' ;
EQL         : '=' ;
NOT         : 'NOT' ;
EXCEL       : 'excel' ;
CONDOP      : '?' ;
COMPOPE     : '==' | '!=' | '>=' | '<=' | '<' | '>' ;
LOGICALOPR  : 'AND' | 'OR' ;
TRACKED     : 'tracked' ;
CREATE      : 'create' ;
SECTION     : 'section' ;
TRIPS       : '\'' '\'' '\'' ;
TRIPDOU     : '"' '"' '"' ;
BOOL        : 'True' | 'False' ;
SYMBOL      : [!@#$&|\\;`] ;
IDENTIFIER  : [a-zA-Z_] [a-zA-Z_0-9]* ;
FIDENTIFIER : [a-zA-Z_] [a-zA-Z_0-9]* '(' ;
NEWLINE     : '\r'? '\n' ;
WS          : ' '+ -> skip ;
