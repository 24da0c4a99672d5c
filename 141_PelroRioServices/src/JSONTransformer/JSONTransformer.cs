using System;
using System.ComponentModel.Design;
using System.Dynamic;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PelroRio.Services.JSONTransformer
{
    public class JSONTransformer : IJSONTransformer
    {
        private Logger oLogger = null;
        public JSONTransformer()
        {
            oLogger = CommonLogger.InitializeClassObject(oLogger, "", "JSONTransformer");
        }

        /// <summary>
        /// Performs JSON transformation based on a provided template.
        /// </summary>
        /// <param name="inputJSON">Input JSON string that needs to be transformed.</param>
        /// <param name="templateJSON">JSON template string used for transformation.</param>
        /// <returns>Transformed JSON string based on the template.</returns>
        public string TransformJSON(string inputJSON, string templateJSON)
        {
            try
            {
                // This constructor takes the template first and the input second, which is the
                // reverse of this method's own parameter order.
                JsonTransformerRecursive localCallerObj = new JsonTransformerRecursive(templateJSON, inputJSON, oLogger);
                // Perform the JSON transformation
                string transformedJson = localCallerObj.TransformJSON();

                // Display the transformed JSON
                if (transformedJson != null)
                {
                    oLogger.LogInformationMessage("Transformed JSON: " + transformedJson);
                }
                else
                {
                    oLogger.LogInformationMessage("Transformation failed. Check console logs for details.");
                }
                // A null result is returned to the caller as is, so callers must check for null as
                // well as handling the service exception.
                return transformedJson;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in Transforming JSON! " + ex.Message.ToString());
                // Every failure is wrapped in a PelroRioServiceException tagged with this method
                // name, after the message has been logged.
                throw new PelroRioServiceException(ex, "TransformJSON()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Executes PelriVo functions on a JSON input and returns the updated JSON.
        /// </summary>
        /// <param name="inputJSON">Input JSON string to be processed.</param>
        /// <param name="inputPelriVo">PelriVo script containing FLatten functions to apply.</param>
        /// <returns>Updated JSON string after PelriVo exceuction.</returns>
        public string JSONExpandoPelriVoExecutor(string inputJSON, string inputPelriVo)
        {
            String strUpdatedJson = "";
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                JsonTransformerRecursive localCallerObj = new JsonTransformerRecursive(inputJSON, oLogger);
                oLogger.LogInformationMessage("Starting JSON Expando based PelriVo Execution");
                oLogger.LogInformationMessage("strPelriVoScript-" + inputPelriVo);
                // The input is parsed a second time here because PelriVoExecutionCaller takes a
                // JObject, while the recursive transformer was built from the raw string.
                JObject joInputObj = JObject.Parse(inputJSON);
                strUpdatedJson = localCallerObj.PelriVoExecutionCaller(joInputObj, inputPelriVo);
                oLogger.LogInformationMessage("After PelriVo Execution from the input JSON:" + strUpdatedJson);
                return strUpdatedJson;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in XML JSON Expando PelriVo Executor:" + ex.Message.ToString());
                throw new PelroRioServiceException(ex, "JSONExpandoPelriVoExecutor()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Applies the modification template to the input with values from the data JSON and
        /// returns the modified input.
        /// </summary>
        public string JSONModifier(string inputJSON, string dataJSON, string modJSONTemplate)
        {
            String strUpdatedJson = "";
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                JsonTransformerRecursive localCallerObj = new JsonTransformerRecursive(inputJSON, dataJSON, modJSONTemplate, oLogger);
                JObject joInputObj = JObject.Parse(inputJSON);
                strUpdatedJson = localCallerObj.ModifyJson();
                return strUpdatedJson;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in XML JSON Expando PelriVo Executor:" + ex.Message.ToString());
                throw new PelroRioServiceException(ex, "JSONExpandoPelriVoExecutor()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

    }
}
