/*
 * Exposes basket entry setup operations as a service: each method passes its arguments to a
 * DB_BasketArrayEntry instance and returns what that call gives back. Tabular results are turned
 * into data contract arrays with the ToList<T> extension followed by ToArray. Some methods use the
 * instance field created in the constructor, while others build their own DB_BasketArrayEntry for
 * the single call. Error handling differs by method: some wrap failures in
 * PelroRioServiceException, and others rethrow the caught exception. Several lookups return null
 * instead of an array when the table has no rows, so callers must check for null before iterating.
 */
using System.Data;

using PelroRio.DB_Provider.BasketEntry;
using PelroRio.DataContract.BasketEntry;
using PelroRio.NDLib.Core.ExtendedMethods;
using System;
using System.IO;
using PelroRio.SVCLib.Core.Com;
namespace PelroRio.Services.UCP_BasketEntry
{
    /// <summary>
    /// Service class implementing the basket entry setup contract
    /// </summary>
    public class BasketEntrySetup : IUCP_BasketEntrySetup
    {
        /// <summary>
        /// Decalration of the Database class 
        /// </summary>
        DB_BasketArrayEntry ODB;

        /// <summary>
        /// Default constructor
        /// </summary>
        public BasketEntrySetup()
        {
            // The shared data access object is created once per service instance and reused by
            // every method that does not declare its own local DB_BasketArrayEntry.
            ODB = new DB_BasketArrayEntry();
        }
        /// <summary>   
        /// getting Values
        /// </summary>
        /// <param data-type="string" name="templateID"></param>
        public DC_BasketArrayEntry[] DB_GetRecords(string templateID)
        {
            ODB.DB_GetRecords(templateID);
            try
            {
                DataTable dtResult = new DataTable();
                // The records for the template are mapped to DC_BasketArrayEntry elements, so the
                // contract's property names must match the returned columns for the mapping to
                // fill them.
                return ODB.DB_GetRecords(templateID).ToList<DC_BasketArrayEntry>().ToArray();
                
            }
            catch (Exception ex)
            {
                // Any failure is passed up as a PelroRioServiceException built from the original
                // exception, so the caller sees one service exception type.
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>  
        /// getting Values
        /// </summary>
        public string getBasketFields(string templateID)
        {
            try
            {
                DataTable dtResult = new DataTable();
                // The basket field definitions come back as a DataTable and are serialised below
                // instead of being mapped to a contract type.
                dtResult = ODB.DB_getBasketFields(templateID);
                // A null table yields an empty string rather than XML, so callers have to treat ""
                // as meaning no field data.
                if (dtResult != null)
                {
                    StringWriter oStringWriter = new StringWriter();
                    // WriteSchema puts the inline XSD ahead of the rows, so the receiver can
                    // rebuild the column names and types with DataTable.ReadXml and not just read
                    // raw values.
                    dtResult.WriteXml(oStringWriter, XmlWriteMode.WriteSchema);
                    return oStringWriter.ToString();
                }
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Insert the values
        /// </summary>
        /// <param data-type="BasketArrayEntry" name="struct_detail"></param>
        public bool DB_Insert_Detail(DC_BasketArrayEntry[] struct_detail)
        {
            try
            {
                // The whole array is passed through in a single call, and the bool result comes
                // directly from the data layer.
                return ODB.DB_Insert_Detail(struct_detail);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Check the layout sequence
        /// </summary>
        /// <param data-type="string" name="templateID"></param>
        /// <param data-type="string" name="layoutNo"></param>
        public bool check_Layout_Sequence(string templateID, string layoutNo)
        {
            try
            {
                // Returns the data layer's true/false verdict on this layout number for the
                // template unchanged.
                return ODB.DB_Check_Layout_Sequence(templateID, layoutNo);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Delete the values
        /// </summary>
        /// <param data-type="string" name="BACM_ID"></param>
        public bool DB_Delete_Detail(string BACM_ID)
        {
            try
            {
                // The BACM_ID string goes to the data layer as given, and the bool it returns is
                // passed back to the caller.
                return ODB.DB_Delete_Detail(BACM_ID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Get the values
        /// </summary>
        /// <param data-type="string" name="ModuleID"></param>
        public DC_Scheme[] DB_GetScheme(string ModuleID)
        {
            try
            {
                DataTable dtResult = new DataTable();

                // The schemes for the module are mapped to DC_Scheme elements, and failures are
                // wrapped in the catch below.
                return ODB.DB_GetScheme(ModuleID).ToList<DC_Scheme>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Get the values
        /// </summary>
        /// <param data-type="string" name="strScheme_Code"></param>
        public DC_Template[] DB_GetTemplate(string strScheme_Code)
        {
            try
            {
                DataTable dtResult = new DataTable();

                // The templates for the scheme code are mapped to DC_Template elements in the same
                // way.
                return ODB.DB_GetTemplate(strScheme_Code).ToList<DC_Template>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// This explicit interface implementation can only be reached through an
        /// IUCP_BasketEntrySetup reference, and it uses the shared ODB field.
        /// </summary>
        DC_SourcingLink[] IUCP_BasketEntrySetup.GetFillSourcingLinkCombo(string Type, string TemplateID)
        {
            try
            {
                DataTable dtResult = new DataTable();

                return ODB.DB_GetFillSourcingLinkCombo(Type, TemplateID).ToList<DC_SourcingLink>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        DC_FieldForWFL[] IUCP_BasketEntrySetup.GetFillWFLButton(string TemplateID)
        {
            // From here through GetProductClass, each explicit implementation creates a fresh
            // DB_BasketArrayEntry for the call instead of using the shared field.
            DB_BasketArrayEntry db = new DB_BasketArrayEntry();
            try
            {
                return db.GetFillWFLButton (TemplateID).ToList<DC_FieldForWFL>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        FieldForAnotherUCP[] IUCP_BasketEntrySetup.GetTemplatenameforAnotherUCP(string TemplateName)
        {
            // The template name is passed as given, and the rows are mapped to FieldForAnotherUCP.
            DB_BasketArrayEntry db = new DB_BasketArrayEntry ();
            try
            {
                return db.GetTemplatenameforAnotherUCP (TemplateName).ToList<FieldForAnotherUCP>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        FieldForDefaultCombo [] IUCP_BasketEntrySetup.FillDefaultCombo(string Type, string Commondatavalue)
        {
            DB_BasketArrayEntry db = new DB_BasketArrayEntry();
            try
            {
                // Both Type and Commondatavalue are passed through unchanged, and the data layer
                // decides which default combo values to return.
                return db.FillDefaultCombo (Type, Commondatavalue).ToList<FieldForDefaultCombo>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        FieldForFrequency [] IUCP_BasketEntrySetup.GetFrequencyData(string EntityID)
        {
            DB_BasketArrayEntry db = new DB_BasketArrayEntry();
            try
            {
                // The frequency rows for the entity are mapped to FieldForFrequency.
                return db.GetFrequencyData(EntityID).ToList<FieldForFrequency>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        FieldForRMdata[] IUCP_BasketEntrySetup.GetRMData(string EnityID)
        {
            DB_BasketArrayEntry db = new DB_BasketArrayEntry();
            try
            {
                // The data layer receives EnityID as given, and its rows are mapped to
                // FieldForRMdata.
                return db.GetRMData(EnityID).ToList<FieldForRMdata>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        FieldForLogin[] IUCP_BasketEntrySetup.GetLoginData(string EnityID)
        {
            DB_BasketArrayEntry db = new DB_BasketArrayEntry();
            try
            {
                // The login rows for the entity are mapped to FieldForLogin.
                return db.GetLoginData(EnityID).ToList<FieldForLogin>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        FieldForAccountData[] IUCP_BasketEntrySetup.GetAccountData(string CustType)
        {
            DB_BasketArrayEntry db = new DB_BasketArrayEntry();
            try
            {
                // The account rows are selected by customer type and mapped to
                // FieldForAccountData.
                return db.GetAccountData(CustType).ToList<FieldForAccountData>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        FieldforProduct[] IUCP_BasketEntrySetup.GetProductClass()
        {
            DB_BasketArrayEntry db = new DB_BasketArrayEntry();
            try
            {
                // This lookup takes no parameters, and the product class rows are mapped to
                // FieldforProduct.
                return db.GetProductClass ().ToList<FieldforProduct>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Get the values
        /// </summary>
        /// <param data-type="string" name="templateID"></param>
        /// <param data-type="bool" name="sActiveYN"></param>
        public DC_BasketArrayFuncDefEntry[] Get_BA_Function_Definition(string templateID, bool sActiveYN)
        {
            // This local variable hides the ODB field, so this method always works on its own
            // instance.
            DB_BasketArrayEntry ODB = new DB_BasketArrayEntry();
            try
            {
                DataTable dt = ODB.Get_BA_Function_Definition(templateID, sActiveYN);
                // A table with zero rows returns null instead of an empty array, so callers must
                // check for null before iterating.
                if (dt.Rows.Count > 0)
                    return dt.ToList<DC_BasketArrayFuncDefEntry>().ToArray();
                else
                    return null;
            }
            catch (Exception ex)
            {
                // The caught exception is rethrown as its own type rather than wrapped in
                // PelroRioServiceException, so callers of this group see the data layer's
                // exception types.
                throw ex;
            }
            finally
            {
                // Only the local reference is cleared here, and the shared ODB field is left
                // untouched.
                ODB = null;
            }
        }

        public ucp_Function_Definition_data[] Get_BA_Function_Definition_Funcdef(string templateID, bool sActiveYN)
        {
            DB_BasketArrayEntry ODB;

            ODB = new DB_BasketArrayEntry();
            try
            {
                // The result is handled the same way as Get_BA_Function_Definition, but the rows
                // are mapped to ucp_Function_Definition_data.
                DataTable dt = ODB.Get_BA_Function_Definition_Funcdef(templateID, sActiveYN);
                if (dt.Rows.Count > 0)
                    return dt.ToList<ucp_Function_Definition_data>().ToArray();
                else
                    return null; 
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ODB = null;
            }
        }

        public DC_BasketArrayFuncDefEntryActive[] Get_BA_Function_Definition_Active(string templateID, bool sActiveYN)
        {
            DB_BasketArrayEntry ODB = new DB_BasketArrayEntry();
            try
            {
                // There is no row-count check here, so an empty table is not replaced by null; the
                // result is whatever the ToList/ToArray mapping produces.
                return ODB.Get_BA_Function_Definition_Active(templateID, sActiveYN) .ToList<DC_BasketArrayFuncDefEntryActive>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ODB = null;
            }
        }

        public ucp_IntersectionFields_data[] DB_Get_IntersectionFields(string strTemplateId)
        {
            DB_BasketArrayEntry ODB = new DB_BasketArrayEntry();
            DataTable dtData = new DataTable();
            try
            {
                // A zero-row result gives null, following the same rule as the other lookups in
                // this group.
                dtData=ODB.DB_Get_IntersectionFields(strTemplateId);
                if (dtData.Rows.Count>0)
                    return dtData.ToList<ucp_IntersectionFields_data>().ToArray();
                
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ODB = null;
            }
        }

        /// <summary>
        /// Insert the values
        /// </summary>
        /// <param data-type="DC_FunctionDefinition" name="struct_detail"></param>
        public bool Functions_Insert_Detail(DC_FunctionDefinition[] struct_detail)
        {
            try
            {
                // Unlike the neighbouring lookups, this method uses the shared ODB field and wraps
                // failures in PelroRioServiceException.
                return ODB.Functions_Insert_Detail(struct_detail);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public metadatafields[] DB_Get_UDFDATA(string strtemplateid)
        {
            DataTable dtMetadata = new DataTable();
            try
            {
                DB_BasketArrayEntry dbCharacteristics = new DB_BasketArrayEntry();
                // The metadata rows for the template are mapped to metadatafields, and an empty
                // table returns null.
                dtMetadata = dbCharacteristics.DB_Get_UDFDATA(strtemplateid);
                if (dtMetadata.Rows.Count > 0)
                    return dtMetadata.ToList<metadatafields>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public Function_Name[] Get_Function_Name(string Function_Type, string DB_name)
        {
            DataTable Function_Name = new DataTable();
            try
            {
                DB_BasketArrayEntry dbfunctionname = new DB_BasketArrayEntry();
                Function_Name = dbfunctionname.Get_Function_Name(Function_Type, DB_name);
                // The local DataTable is named Function_Name, which hides the contract type of the
                // same name, so the type must be fully qualified on the next line.
                if (Function_Name.Rows.Count > 0)
                    return Function_Name.ToList<PelroRio.DataContract.BasketEntry.Function_Name>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get the values
        /// </summary>
        /// <param data-type="string" name="strTemplateId"></param>
        public DC_ModeRow[] GetRowTargetField(string strTemplateId)
        {
            try
            {
                // Target field rows for the template are mapped to DC_ModeRow using the shared ODB
                // field.
                return ODB.GetRowTargetField(strTemplateId).ToList<DC_ModeRow>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Get the values
        /// </summary>
        /// <param data-type="string" name="strTemplateId"></param>
        public DC_ModeRuleEngine[] GetRuleEngineTargetField(string strTemplateId)
        {
            try
            {
                // The same pattern as GetRowTargetField is used, with the rows mapped to
                // DC_ModeRuleEngine.
                return ODB.GetRuleEngineTargetField(strTemplateId).ToList<DC_ModeRuleEngine>().ToArray() ;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public FunctionName_ProtoType[] Get_FunctionName_ProtoType(string Fnc_Name, string DBname)
        {
            DB_BasketArrayEntry ODB = new DB_BasketArrayEntry();
            DataTable Function_Name = new DataTable();
            try
            {
                // The prototype rows for the named function in database DBname are mapped to
                // FunctionName_ProtoType, and an empty table returns null.
                Function_Name = ODB.Get_FunctionName_ProtoType(Fnc_Name, DBname);
                if (Function_Name.Rows.Count > 0)
                    return Function_Name.ToList<FunctionName_ProtoType>().ToArray();
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ODB = null;
            }
        }

        public string test_Execute_SP(string SpName, string strDBName, ucp_layoudesign_testDTO[] param, string SQLmode, string retRes, bool istablevalue)
        {
            DB_BasketArrayEntry ODB = new DB_BasketArrayEntry();
            try
            {
               // All six arguments go to the data layer unchanged, including the parameter array,
               // SQL mode, return setting and table-value flag, and that layer decides what string
               // comes back.
               return ODB.DB_test_Execute_SP(SpName, strDBName, param, SQLmode, retRes,istablevalue);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ODB= null ;

            }
        }
    }
}
