/*
 * Exposes the setup-screen operations. Three lookup lists (product, scheme, template) and a read
 * of API_Response_Setup rows return DataTables from one shared DB_APIResponseSetup, which are
 * converted to DC_GetAPIResponseSetup arrays. Insert, update and delete are forwarded to the same
 * instance and return its bool. The constructor builds one logger through CommonLogger and hands
 * that same object to the data layer, so both layers write to one log. Two test hooks only parse
 * their input: XML through DataContractSerializer and JSON through Json.NET. A static Tabulate
 * helper flattens the first array in a JSON document into a DataTable.
 */
using System;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Services.APIResponseProcess;
using System.Runtime.Serialization;
using System.IO;
using System.Data;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PelroRio.Services.APIResponseSetup
{
    /// <summary>
    /// Service operations for the setup screens. Each operation passes its work to
    /// DB_APIResponseSetup and wraps any failure in PelroRioServiceException.
    /// </summary>
    public class ApiResponseSetup : IApiResponseSetup
    {
        DB_APIResponseSetup oDB;
        Logger oLogger;
            
        /// <summary>
        /// oLogger is still null here, so InitializeClassObject always builds a fresh logger from
        /// the INI settings. It must be assigned before oDB is created, because oDB receives the
        /// same reference.
        /// </summary>
        public ApiResponseSetup()
        {
            oLogger = CommonLogger.InitializeClassObject(oLogger);
            oDB = new DB_APIResponseSetup(oLogger);
        }

        /// <summary>
        /// check is passed through unchanged. Only the exact string "False" limits the result to
        /// rows whose API_Active_YN is 'Y'. Any other value, including "false" or null, returns
        /// active and inactive rows alike.
        /// </summary>
        public DC_GetAPIResponseSetup[] Fill_APIResponseSetup(int API_Product_ID,int API_Template_ID,string check)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                dt = oDB.DB_Display_APIResponseSetup(API_Product_ID,API_Template_ID,check);
                return dt.ToList<DC_GetAPIResponseSetup>().ToArray();
            }
            catch (Exception Ex)
            {
                // The data layer logs its own failures and rethrows a new Exception built from the
                // message alone, which has no InnerException. So this branch logs only failures
                // that carry an inner exception, and a database error already logged in
                // DB_APIResponseSetup is not logged a second time.
                if (Ex.InnerException != null)
                {
                    oLogger.LogErrorMessage("Error in function 'Fill_APIResponseSetup' " + Ex.InnerException.ToString());
                }
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Product rows carry only the Product_Id and Product_Name columns.
        /// </summary>
        public DC_GetAPIResponseSetup[] Fill_Product_Class()
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                dt = oDB.DB_Display_Product_Class();
                return dt.ToList<DC_GetAPIResponseSetup>().ToArray();
            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                {
                    oLogger.LogErrorMessage("Error in function 'Fill_Product_Class' " + Ex.InnerException.ToString());
                }
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// ID is matched against Template_Master.TM_Scheme_Code, so it is a scheme code such as
        /// those returned by Fill_Scheme_Class. Templates are listed per scheme, not per product.
        /// </summary>
        public DC_GetAPIResponseSetup[] Fill_Template_Class(int ID)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                dt = oDB.DB_Display_Template_Class(ID);
                return dt.ToList<DC_GetAPIResponseSetup>().ToArray();
            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                {
                    oLogger.LogErrorMessage("Error in function 'Fill_Template_Class' " + Ex.InnerException.ToString());
                }
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// Returns Scheme_Code and Scheme_Name pairs; the Scheme_Code values are what
        /// Fill_Template_Class expects as its ID.
        /// </summary>
        public DC_GetAPIResponseSetup[] Fill_Scheme_Class(int ID)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                dt = oDB.DB_Display_Scheme_Class(ID);
                return dt.ToList<DC_GetAPIResponseSetup>().ToArray();
            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                {
                    oLogger.LogErrorMessage("Error in function 'Fill_Scheme_Class' " + Ex.InnerException.ToString());
                }
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Arguments go in the same order to DB_Insert_Into_APIResponseSetup, which runs the insert
        /// in its own transaction. true means ExecuteSQL succeeded and the commit was called; false
        /// means it was rolled back without an exception.
        /// </summary>
        public bool Insert_APIResponseSetup(int API_Product_ID, int API_Template_ID, int API_Entity_ID, string API_Event_Code, string API_Event_Name, string API_JsonInput, string API_Function_Type, string API_Function_Name, string API_Function_Prototype, string API_DB_Name, string API_Class_Name, string API_Misc1, string API_Misc2, string API_Misc3, string API_Misc4, string API_Misc5, string API_Active_YN, string API_Created_At, string API_Created_By,string API_Updated_By,string API_Updated_At, string API_SampleRequest, string API_SampleResponse)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_Insert_Into_APIResponseSetup(API_Product_ID, API_Template_ID, API_Entity_ID, API_Event_Code, API_Event_Name, API_JsonInput, API_Function_Type, API_Function_Name, API_Function_Prototype, API_DB_Name, API_Class_Name, API_Misc1, API_Misc2, API_Misc3, API_Misc4, API_Misc5, API_Active_YN, API_Created_At, API_Created_By,API_Updated_By,API_Updated_At,API_SampleRequest,API_SampleResponse);
            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                {
                    oLogger.LogErrorMessage("Error in function 'Insert_APIResponseInput' " + Ex.InnerException.ToString());
                }
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Test hook for XML input. strXML must be a DataContractSerializer document for an array
        /// of DC_GenericAPIResponse, and the reply quotes the Value of its first element.
        /// </summary>
        public string TestAPIReflection(string strXML)
        {
            try
            {
                DC_GenericAPIResponse[] objDC;

                using (Stream s = new MemoryStream())
                {
                    // The text is encoded as UTF-8 and copied into a MemoryStream because
                    // ReadObject reads from a stream. Position is reset to 0 so that reading
                    // starts at the first byte, not at the end where Write left it.
                    byte[] data = System.Text.Encoding.UTF8.GetBytes(strXML);
                    s.Write(data, 0, data.Length);
                    s.Position = 0;

                    DataContractSerializer ser = new DataContractSerializer(typeof(DC_GenericAPIResponse[]));
                    objDC=(DC_GenericAPIResponse[])ser.ReadObject(s);
                    // objDC[0] needs at least one element; an empty array throws
                    // IndexOutOfRangeException, which the catch wraps. A null Value concatenates
                    // as an empty string.
                    return "WCF Service TestAPIReflection Called. Order ID : "+objDC[0].Value+" Filled Sucessfully ";
                }
            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                {
                    oLogger.LogErrorMessage("Error in function 'TestAPIReflection' " + Ex.InnerException.ToString());
                }
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public bool Delete_APIResponseSetup(int API_Event_ID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_Delete_From_API_Response_Setup(API_Event_ID);
            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                {
                    oLogger.LogErrorMessage("Error in function 'Delete_APIResponseInput' " + Ex.InnerException.ToString());
                }
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Every column is overwritten with the supplied values, including API_Created_At and
        /// API_Created_By. A caller editing a row must therefore send back the row's original
        /// creation values.
        /// </summary>
        public bool Update_APIResponseSetup(int API_Event_ID, int API_Product_ID, int API_Template_ID, int API_Entity_ID, string API_Event_Code, string API_Event_Name, string API_JsonInput, string API_Function_Type, string API_Function_Name, string API_Function_Prototype, string API_DB_Name, string API_Class_Name, string API_Misc1, string API_Misc2, string API_Misc3, string API_Misc4, string API_Misc5, string API_Active_YN, string API_Created_At, string API_Created_By, string API_Updated_By, string API_Updated_At, string API_SampleRequest, string API_SampleResponse)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_Update_API_Response_Setup(API_Event_ID, API_Product_ID, API_Template_ID, API_Entity_ID, API_Event_Code, API_Event_Name, API_JsonInput, API_Function_Type, API_Function_Name, API_Function_Prototype, API_DB_Name, API_Class_Name, API_Misc1, API_Misc2, API_Misc3, API_Misc4, API_Misc5, API_Active_YN, API_Created_At, API_Created_By, API_Updated_By, API_Updated_At, API_SampleRequest, API_SampleResponse);
            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                {
                    oLogger.LogErrorMessage("Error in function 'Update_APIResponseInput' " + Ex.InnerException.ToString());
                }
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Checks only that JSONString converts into a DataTable, which Json.NET builds from a JSON
        /// array of objects, one row per object. The table is discarded and "True" is the only
        /// value returned; a conversion failure surfaces as PelroRioServiceException.
        /// </summary>
        public string TestAPIReflectionJSON(string JSONString)
        {
            try
            {
                DataTable dtReceived = (DataTable)JsonConvert.DeserializeObject(JSONString, typeof(DataTable));
                return "True";
            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                {
                    oLogger.LogErrorMessage("Error in function 'TestAPIReflectionJSON' " + Ex.InnerException.ToString());
                }
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Flattens a JSON object into a table. The first array found anywhere in the object
        /// supplies the rows, and only the scalar properties of each element become columns.
        /// </summary>
        public static DataTable Tabulate(string json)
        {
            try
            {
                // JObject.Parse requires the top-level token to be an object, so a bare top-level
                // array fails here.
                var jsonLinq = JObject.Parse(json);
                // Descendants() walks depth-first in document order, so the first array reached
                // wins even if it is nested. For {"a":{"b":[1]},"rows":[{"id":1}]} the chosen
                // array is [1], which holds no objects and gives an empty table. First() throws
                // InvalidOperationException when the document has no array at all.
                var srcArray = jsonLinq.Descendants().Where(d => d is JArray).First();
                var trgArray = new JArray();
                // Children<JObject>() skips array elements that are not objects, such as bare
                // numbers or strings.
                foreach (JObject row in srcArray.Children<JObject>())
                {
                    var cleanRow = new JObject();
                    foreach (JProperty column in row.Properties())
                    {
                        // JValue covers strings, numbers, booleans and null; nested objects and
                        // arrays are dropped. A row {"id":1,"name":"a","tags":[1,2]} becomes
                        // {"id":1,"name":"a"}.
                        if (column.Value is JValue)
                        {
                            cleanRow.Add(column.Name, column.Value);
                        }
                    }
                    trgArray.Add(cleanRow);
                }
                // The cleaned array is written back to text and converted by Json.NET's DataTable
                // conversion, one DataRow per row object.
                DataTable dtReceived = (DataTable)JsonConvert.DeserializeObject(trgArray.ToString(), typeof(DataTable));
                return dtReceived;
            }
            catch (Exception Ex)
            {
                // Only exceptions with an InnerException are rethrown. Others, such as the
                // InvalidOperationException from First() when no array exists, are swallowed, and
                // the method returns an empty DataTable.
                if (Ex.InnerException != null)
                {
                    throw new PelroRioServiceException(Ex);
                }
            }
            return new DataTable();
        }
    }
}
