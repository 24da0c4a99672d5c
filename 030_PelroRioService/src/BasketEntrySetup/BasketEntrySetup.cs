/*
 * Exposes basket-entry setup operations as the IBasketEntrySetup service, with each method passing
 * its arguments to a DB_BasketArrayEntry provider and reshaping the result into contract arrays or
 * an XML string. Some methods use the instance-wide ODB provider built in the constructor, while
 * the rest create a fresh provider per call and drop it in finally. Table results become arrays
 * through ToList<T>().ToArray(), and several methods return null instead of an empty array when
 * the table has no rows. Depending on the method, failures are either wrapped in
 * PelroRioServiceException or rethrown as they are.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using Svclib = PelroRio.SVCLib.Core;
using Svlibcom = PelroRio.SVCLib.Core.Com;
using System.IO;
using System.Data;
using NDLib = PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Service.DataContracts.BasketEntry;
using PelroRio.Service.BasketEntry.DB_Provider;

namespace PelroRio.Service.BasketEntrySetup
{
    public class BasketEntrySetup : IBasketEntrySetup
    {
        /// <summary>
        /// Assigned only in the constructor, so every ODB-based method on one instance shares this
        /// one provider object, while methods that build their own DB_BasketArrayEntry never touch
        /// it.
        /// </summary>
        DB_BasketArrayEntry ODB;


        public BasketEntrySetup()
        {
            ODB = new DB_BasketArrayEntry();
        }

        /// <summary>
        /// Returns the records for a template as an array; a failure inside the try, from the
        /// provider or from the conversion, reaches the caller as a PelroRioServiceException
        /// wrapping the original exception.
        /// </summary>
        public DC_BasketArrayEntry[] DB_GetRecords(string templateID)
        {
            ODB.DB_GetRecords(templateID);
            try
            {
                DataTable dtParentInfo = new DataTable();
                return ODB.DB_GetRecords(templateID).ToList<DC_BasketArrayEntry>().ToArray();
            }
            catch (Exception ex)
            {
                throw new Svlibcom.PelroRioServiceException(ex);

            }
        }

        /// <summary>
        /// Serialises the provider's field table to one XML string, so a client can rebuild a
        /// DataTable with ReadXml; when the provider returns null, the result is an empty string
        /// rather than null.
        /// </summary>
        public string getBasketFields(string templateID)
        {
            try
            {
                DataTable dt = new DataTable();
                dt = ODB.DB_getBasketFields(templateID);


                if (dt != null)
                {
                    StringWriter writer = new StringWriter();

                    // WriteSchema writes the column definitions inline ahead of the rows, so
                    // column types survive the round trip; DataTable.WriteXml throws if the table
                    // has no TableName, and the catch below would wrap that exception.
                    dt.WriteXml(writer, XmlWriteMode.WriteSchema);
                    
                    return writer.ToString();
                    
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                throw new Svlibcom.PelroRioServiceException(ex);

            }


        }


        /// <summary>
        /// Hands the whole array to the provider in one call and returns the provider's boolean
        /// unchanged; this layer does no per-row work of its own.
        /// </summary>
        public bool DB_Insert_Detail(DC_BasketArrayEntry[] struct_detail)
        {
            try
            {
                return ODB.DB_Insert_Detail(struct_detail);
            }
            catch (Exception ex)
            {
                throw new Svlibcom.PelroRioServiceException(ex);
            }
        }


        /// <summary>
        /// The result comes straight from the provider's check for this template and layout number,
        /// with no validation added here.
        /// </summary>
        public bool check_Layout_Sequence(string templateID, string layoutNo)
        {
            try
            {
                return ODB.DB_Check_Layout_Sequence(templateID, layoutNo);
            }
            catch (Exception ex)
            {
                throw new Svlibcom.PelroRioServiceException(ex);
            }
        }

        public bool DB_Delete_Detail(string BACM_ID)
        {
            try
            {
                return ODB.DB_Delete_Detail(BACM_ID);
            }
            catch (Exception ex)
            {
                throw new Svlibcom.PelroRioServiceException(ex);
            }
        }

        public DC_Scheme[] DB_GetScheme(string ModuleID)
        {
            try
            {
                DataTable dtModule = new DataTable();
                return ODB.DB_GetScheme(ModuleID).ToList<DC_Scheme>().ToArray();
            }
            catch (Exception ex)
            {
                throw new Svlibcom.PelroRioServiceException(ex);
            }
        }

        public DC_Template[] DB_GetTemplate(string strScheme_Code)
        {
            try
            {
                DataTable dtModule = new DataTable();
                return ODB.DB_GetTemplate(strScheme_Code).ToList<DC_Template>().ToArray();
            }
            catch (Exception ex)
            {
                throw new Svlibcom.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Explicit interface implementation, callable only through an IBasketEntrySetup reference
        /// and not through a BasketEntrySetup variable; unlike the explicit members after it, it
        /// reuses ODB.
        /// </summary>
        DC_SourcingLink[] IBasketEntrySetup.GetFillSourcingLinkCombo(string Type, string TemplateID)
        {
            try
            {
                DataTable dt = new DataTable();
                return ODB.DB_GetFillSourcingLinkCombo(Type, TemplateID).ToList<DC_SourcingLink>().ToArray();
            }
            catch (Exception ex)
            {
                throw new Svlibcom.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// This and each following explicit member create their own provider per call, so they keep
        /// no state between calls, and they wrap errors in PelroRioServiceException.
        /// </summary>
        DC_FieldForWFL[] IBasketEntrySetup.GetFillWFLButton(string TemplateID)
        {
            DB_BasketArrayEntry DB = new DB_BasketArrayEntry();
            try
            {
                return DB.GetFillWFLButton(TemplateID).ToList<DC_FieldForWFL>().ToArray();
            }
            catch (Exception ex)
            {
                throw new Svlibcom.PelroRioServiceException(ex);
            }
        }

        FieldForAnotherUCP[] IBasketEntrySetup.GetTemplatenameforAnotherUCP(string TemplateName)
        {
            DB_BasketArrayEntry DB = new DB_BasketArrayEntry();
            try
            {
                return DB.GetTemplatenameforAnotherUCP(TemplateName).ToList<FieldForAnotherUCP>().ToArray();
            }
            catch (Exception ex)
            {
                throw new Svlibcom.PelroRioServiceException(ex);
            }
        }

        FieldForDefaultCombo[] IBasketEntrySetup.FillDefaultCombo(string Type, string Commondatavalue)
        {
            DB_BasketArrayEntry DB = new DB_BasketArrayEntry();
            try
            {
                return DB.FillDefaultCombo(Type, Commondatavalue).ToList<FieldForDefaultCombo>().ToArray();
            }
            catch (Exception ex)
            {
                throw new Svlibcom.PelroRioServiceException(ex);
            }
        }

        FieldForFrequency[] IBasketEntrySetup.GetFrequencyData(string EntityID)
        {
            DB_BasketArrayEntry DB = new DB_BasketArrayEntry();
            try
            {
                return DB.GetFrequencyData(EntityID).ToList<FieldForFrequency>().ToArray();
            }
            catch (Exception ex)
            {
                throw new Svlibcom.PelroRioServiceException(ex);
            }
        }

        FieldForRMdata[] IBasketEntrySetup.GetRMData(string EnityID)
        {
            DB_BasketArrayEntry DB = new DB_BasketArrayEntry();
            try
            {
                return DB.GetRMData(EnityID).ToList<FieldForRMdata>().ToArray();
            }
            catch (Exception ex)
            {
                throw new Svlibcom.PelroRioServiceException(ex);
            }
        }

        FieldForLogin[] IBasketEntrySetup.GetLoginData(string EnityID)
        {
            DB_BasketArrayEntry DB = new DB_BasketArrayEntry();
            try
            {
                return DB.GetLoginData(EnityID).ToList<FieldForLogin>().ToArray();
            }
            catch (Exception ex)
            {
                throw new Svlibcom.PelroRioServiceException(ex);
            }
        }

        FieldForAccountData[] IBasketEntrySetup.GetAccountData(string CustType)
        {
            DB_BasketArrayEntry DB = new DB_BasketArrayEntry();
            try
            {
                return DB.GetAccountData(CustType).ToList<FieldForAccountData>().ToArray();
            }
            catch (Exception ex)
            {
                throw new Svlibcom.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Takes no filter, so it returns the full product list the provider yields.
        /// </summary>
        FieldforProduct[] IBasketEntrySetup.GetProductClass()
        {
            DB_BasketArrayEntry DB = new DB_BasketArrayEntry();
            try
            {
                return DB.GetProductClass().ToList<FieldforProduct>().ToArray();
            }
            catch (Exception ex)
            {
                throw new Svlibcom.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns null rather than an empty array when the provider's table has no rows, so
        /// callers must test for null: for example, 0 rows gives null and 3 rows give a 3-element
        /// array. The catch rethrows the original exception object without wrapping it, unlike the
        /// methods above.
        /// </summary>
        public DC_BasketArrayFuncDefEntry[] Get_BA_Function_Definition(string templateID, bool sActiveYN)
        {
            DB_BasketArrayEntry DB = new DB_BasketArrayEntry();
            try
            {
                DataTable dt = DB.Get_BA_Function_Definition(templateID, sActiveYN);
                if (dt.Rows.Count > 0) { return dt.ToList<DC_BasketArrayFuncDefEntry>().ToArray(); }
                return null;
            }
            catch (Exception ex) { throw ex; }
            finally { DB = null; }
        }

        /// <summary>
        /// Unlike Get_BA_Function_Definition, it has no row-count check, so an empty result is not
        /// turned into null here; errors are rethrown unwrapped.
        /// </summary>
        public DC_BasketArrayFuncDefEntryActive[] Get_BA_Function_Definition_Active(string templateID, bool sActiveYN)
        {
            DB_BasketArrayEntry DB = new DB_BasketArrayEntry();
            try
            {
                return DB.Get_BA_Function_Definition_Active(templateID, sActiveYN).ToList<DC_BasketArrayFuncDefEntryActive>().ToArray();
            }
            catch (Exception ex) { throw ex; }
            finally { DB = null; }
        }

        /// <summary>
        /// Follows the same null-on-zero-rows rule as Get_BA_Function_Definition; the initial empty
        /// DataTable is replaced by the provider's result before its row count is read.
        /// </summary>
        public ucp_IntersectionFields_data[] DB_Get_IntersectionFields(string strTemplateId)
        {
            DB_BasketArrayEntry DB = new DB_BasketArrayEntry();
            DataTable dt = new DataTable();
            try
            {
                dt = DB.DB_Get_IntersectionFields(strTemplateId);

                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<ucp_IntersectionFields_data>().ToArray();
                }
                return null;
            }
            catch (Exception ex) { throw ex; }
            finally { DB = null; }
        }



        /// <summary>
        /// Uses the shared ODB provider and wraps failures, unlike the nearby function-definition
        /// reads that rethrow unwrapped.
        /// </summary>
        public bool Functions_Insert_Detail(DC_FunctionDefinition[] struct_detail)
        {
            try
            {
                return ODB.Functions_Insert_Detail(struct_detail);
            }
            catch (Exception ex)
            {

                throw new Svlibcom.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// The provider is created inside the try, so a failure while constructing it is also
        /// caught and rethrown; zero rows give null.
        /// </summary>
        public metadatafields[] DB_Get_UDFDATA(string strtemplateid)
        {
            DataTable dt = new DataTable();
            try
            {
                DB_BasketArrayEntry DB = new DB_BasketArrayEntry();
                dt = DB.DB_Get_UDFDATA(strtemplateid);
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<metadatafields>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Looks up function names by type and database name, returning null for an empty table and
        /// rethrowing the original exception.
        /// </summary>
        public Function_Name[] Get_Function_Name(string Function_Type, string DB_name)
        {
            DataTable dt = new DataTable();
            try
            {
                DB_BasketArrayEntry DB = new DB_BasketArrayEntry();
                dt = DB.Get_Function_Name(Function_Type, DB_name);


                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<Function_Name>().ToArray();
                }

                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads through the shared ODB and wraps errors; it has no empty-table check, so an empty
        /// result is never mapped to null here.
        /// </summary>
        public DC_ModeRow[] GetRowTargetField(string strTemplateId)
        {
            try
            {
                
                

                return ODB.GetRowTargetField(strTemplateId).ToList<DC_ModeRow>().ToArray();
                
            }
            catch (Exception ex)
            {
                throw new Svlibcom.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Mirrors GetRowTargetField, including the wrapping and the missing null mapping, but
        /// yields the rule-engine contract type.
        /// </summary>
        public DC_ModeRuleEngine[] GetRuleEngineTargetField(string strTemplateId)
        {
            try
            {

                return ODB.GetRuleEngineTargetField(strTemplateId).ToList<DC_ModeRuleEngine>().ToArray();
            }
            catch (Exception ex)
            {
                throw new Svlibcom.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Fetches the prototype of one named function in the named database; zero rows give null,
        /// and the finally only clears the local reference after the return value has been
        /// computed.
        /// </summary>
        public FunctionName_ProtoType[] Get_FunctionName_ProtoType(string Fnc_Name, string DBname)
        {
            DB_BasketArrayEntry DB = new DB_BasketArrayEntry();
            DataTable dt = new DataTable();
            try
            {
                dt = DB.Get_FunctionName_ProtoType(Fnc_Name, DBname);
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<FunctionName_ProtoType>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                DB = null;
            }
        }

        /// <summary>
        /// Forwards the procedure name, database name, parameter DTOs and remaining arguments to
        /// the provider unchanged and returns its string; this layer does not inspect the
        /// parameters, and exceptions pass through unwrapped.
        /// </summary>
        public string test_Execute_SP(string SpName, string strDBName, ucp_layoudesign_testDTO[] param, string SQLmode, string retRes, bool istablevalue)
        {
            DB_BasketArrayEntry DB = new DB_BasketArrayEntry();
            try
            {
                return DB.DB_test_Execute_SP(SpName, strDBName, param, SQLmode, retRes, istablevalue);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                DB = null;
            }
        }
    }
}
