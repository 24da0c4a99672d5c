/*
 * Implements the service by compiling and running expressions through Executor. The stored-script
 * operation chains DB_Helper's fetch, that run, and DB_Helper's insert in order. Compile errors
 * become one exception listing each error with its line shifted by the executor's prefix count.
 */
using System;
using System.ServiceModel;
using System.Security.Cryptography;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core;
using Microsoft.CSharp;
using System.CodeDom.Compiler;
using PelroRio.Services.ScriptExecutor;

namespace PelroRio.Services.ScriptExecutor
{
    public class ScriptExecutor : IScriptExecutor
    {
        public string ExecutePelriVo(string InitialExpression, string PathExpression, string OutputExpression)
        {
            CompilerResults results= null;
            string retValue = "";
            Executor oScript;
            StringBuilder errormsg;
            string ScriptResult;
			try
            {
                oScript = new Executor();
                errormsg = new StringBuilder();
                // Only when all three are null or empty is "" returned without compiling; if any
                // one has text, the whole wrapper is compiled.
                if (string.IsNullOrEmpty(InitialExpression) && string.IsNullOrEmpty(PathExpression) && string.IsNullOrEmpty(OutputExpression))
                {
                   
                    return "";
                }

                results = oScript.generateRulePureDynamic(InitialExpression, PathExpression, OutputExpression);
                
                errormsg.AppendLine("Error in Rule Script : - ");
                if (results.Errors.HasErrors)
                {
                    foreach (CompilerError err in results.Errors)
                    {
                        // Error lines count over the generated text; subtracting ScriptStart, 20
                        // for this fresh Executor, moves them toward the script's own lines. The
                        // error text follows the number directly.
                        errormsg.AppendLine("Script Line : " + (err.Line - oScript.ScriptStart).ToString() + err.ErrorText );
                    }
                    throw new Exception(errormsg.ToString());
                }

                // The type and method names must match classDeclaration. Evaluate takes no
                // arguments and its object result is turned into a string, so a script returning 5
                // gives "5".
                object o = results.CompiledAssembly.CreateInstance("ScriptEvaluation.ScriptEvaluator");
                retValue = o.GetType().GetMethod("Evaluate").Invoke(o, null).ToString();
                ScriptResult = retValue;
               
            }
            catch (Exception ea )
            {
                throw ea;
            }


            return ScriptResult ;
        }

        /// <summary>
        /// The last parameter is named PelriVoType here and Misc1 in the contract; it selects the
        /// expressions and is also stored as Misc1. When no expressions are found, the script
        /// result is "" and that is what gets inserted.
        /// </summary>
        public bool InsertNoteMasterUsingPelriVo(string AppCode, string SR_NO, string NoteMasterID, string TokenID, string LoginID,string ButtonName, string PelriVoType)
        {
            try
            {
                DB_Helper DB_Help = new DB_Helper();

                string InitialExpression, PathExpression, OutputExpression;
                DB_Help.DB_GetPathExpressions(PelriVoType, SR_NO, NoteMasterID, out InitialExpression,out PathExpression, out OutputExpression);

                string ScriptResult = ExecutePelriVo(InitialExpression, PathExpression, OutputExpression);

                return DB_Help.DB_InsertNoteMasterUsingPelriVo(ScriptResult, TokenID, NoteMasterID, PelriVoType);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
