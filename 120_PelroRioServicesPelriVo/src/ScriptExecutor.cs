/*
 * Compiles and runs a rule script built from three expressions, then optionally stores the result.
 * ExecutePelriVo has Executor generate and compile the source and reports compile errors with line
 * numbers relative to the script. Otherwise it creates ScriptEvaluation.ScriptEvaluator from the
 * compiled assembly and returns the string form of its Evaluate result.
 * InsertNoteMasterUsingPelriVo evaluates first and hands the result to Executor's insert, so a
 * failed compile stops the insert.
 */
using System;
using System.ServiceModel;
using System.Text;

namespace PelroRio.Services.PelriVo
{
    [ServiceContract]
    public interface IScriptExecutor
    {

        [OperationContract]
        string ExecutePelriVo(string InitialExpression, string PathExpression, string OutputExpression);

        [OperationContract]
        Boolean InsertNoteMasterUsingPelriVo(string InitialExpression, string PathExpression, string OutputExpression, string NoteMasterID, string TokenID, string LoginID, string ButtonName, string Misc1);
    }

    public class ScriptExecutor : IScriptExecutor
    {
        public string ExecutePelriVo(string InitialExpression, string PathExpression, string OutputExpression)
        {
            System.CodeDom.Compiler.CompilerResults CompileResults;
            String OutputString = "";
            Executor oExe;
            StringBuilder SBMessageAlert;
            String strRetReturn;
            try
            {
                oExe = new Executor();
                SBMessageAlert = new StringBuilder();
                // When all three expressions are null or empty, nothing is compiled and an empty
                // string is returned; if any one has text, compilation proceeds.
                if (string.IsNullOrEmpty(InitialExpression) && string.IsNullOrEmpty(PathExpression) && string.IsNullOrEmpty(OutputExpression))
                {
                    strRetReturn = "";
                }
                else
                {
                    CompileResults = oExe.generateRulePureDynamic(InitialExpression, PathExpression, OutputExpression);

                    // The header line is added before the error check but only ends up in a thrown
                    // message when errors exist.
                    SBMessageAlert.AppendLine("Error in Rule Script : - ");
                    if (CompileResults.Errors.HasErrors)
                    {


                        foreach (System.CodeDom.Compiler.CompilerError CompilerError in CompileResults.Errors)
                        {
                            SBMessageAlert.AppendLine("Script Line : " + (CompilerError.Line - oExe.ScriptStart).ToString() + CompilerError.ErrorText);
                        }
                        throw new Exception(SBMessageAlert.ToString());
                    }
                    else
                    {
                        // Reflection is needed because the type exists only in the freshly
                        // compiled assembly. Evaluate is called with no arguments, and its result
                        // is turned into a string.
                        object ocustObj = CompileResults.CompiledAssembly.CreateInstance("ScriptEvaluation.ScriptEvaluator");
                        OutputString = ocustObj.GetType().GetMethod("Evaluate").Invoke(ocustObj, null).ToString();
                        strRetReturn = OutputString;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return strRetReturn;
        }

        public Boolean InsertNoteMasterUsingPelriVo(string InitialExpression, string PathExpression, string OutputExpression, string NoteMasterID, string TokenID, string LoginID, string ButtonName, string Misc1)
        {
            try
            {
                Executor oExe = new Executor();
                String result = ExecutePelriVo(InitialExpression, PathExpression, OutputExpression);
                // The evaluated string goes to the insert together with TokenID, NoteMasterID and
                // Misc1, in that order.
                return oExe.DB_InsertNoteMasterUsingPelriVo(result, TokenID, NoteMasterID, Misc1);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
