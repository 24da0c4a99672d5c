/*
 * Runs the export service by forwarding each call to the single DB_UCPExport created in the
 * constructor and converting returned DataTables into data-contract arrays through the ToList
 * extension. Lookup operations convert whatever table comes back. The index, table-name,
 * create-table, stored-procedure and UDT operations first check the table and return null when it
 * is null or has no rows. The data-layer methods keep working state in members of that one
 * instance, such as strSQL and oConn, so all calls on the same service object share it.
 */
using PelroRio.DataClass.UCPExport;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using System;
using System.Collections.Generic;

namespace PelroRio.Services.UCPExport
{
    /// <summary>
    /// Implements the WCF service contract by delegating to DB_UCPExport and wrapping any failure
    /// in PelroRioServiceException, so callers receive that type of fault.
    /// </summary>
    class UCPExport : IUCPExport
    {

        /// <summary>
        /// Every operation goes through this one instance; DB_IntersectionFieldMaster, for example,
        /// reassigns its oConn and strSQL members on each call.
        /// </summary>
        DB_UCPExport oDB;
        public UCPExport()
        {
            oDB = new DB_UCPExport();
        }

        #region "UCP-SQL Script Generation"

        public Dictionary<int, Dictionary<string, string>> GetSchemeTemplateDetails(
		string _mode
		, string UserID
		, long EntityID
		, string _strSchemeAlias
		, string _strSchemeName
		, string _sstrTemplateCode
		, string _strTemplateName
        , string _strNewTempCode
        , string _strNewTempName
        , string _strNewProductClass
        , string _strNewSchemeName
        , string _strNewSchemeAlias
        , bool _AllFunScripts
        , bool _IncludeDocgen
        , bool _InsertScript
        , bool _IncludeSubTemplate
        , string _Script_OTP
        , bool _IncludeTemplateDocMap
        , bool _IncludeEmail
        , bool _IncludeINTMAP
        ,bool _IncludeCFIX
        )
        {
            try
            {
                // All twenty-one arguments pass through by position. Neighbouring parameters often
                // share a type, runs of strings and then bools, so a swapped pair would still
                // compile. Keep this order matched to the data layer's signature.
                return oDB.DB_GetSchemeTemplateDetails(_mode
		, UserID
		, EntityID
		, _strSchemeAlias
		, _strSchemeName
		, _sstrTemplateCode
		, _strTemplateName
        , _strNewTempCode
        , _strNewTempName
        , _strNewProductClass
        , _strNewSchemeName
        , _strNewSchemeAlias
        , _AllFunScripts
        , _IncludeDocgen
        , _InsertScript
        , _IncludeSubTemplate
        , _Script_OTP
        , _IncludeTemplateDocMap
        , _IncludeEmail
        , _IncludeINTMAP
        , _IncludeCFIX);
            }
            catch (Exception e)
            {
                // The original exception travels inside PelroRioServiceException, so its details
                // stay with the fault the client receives.
                throw new PelroRioServiceException(e);
            }
        }

        public DataContracts.UCPExport.SchemeTemplateMapping[] GetSchemeTemplateMapping()
        {
            var dt = new System.Data.DataTable();
            try
            {
                // Unlike the script operations below, there is no null or row-count check here, so
                // an empty table is converted as is instead of being turned into null.
                return oDB.DB_GetSchemeTemplateMapping().ToList<DataContracts.UCPExport.SchemeTemplateMapping>().ToArray();

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        public DataContracts.UCPExport.TemplateData[] GetTemplate()
        {
            var dt = new System.Data.DataTable();
            try
            {
                // Same direct conversion, into TemplateData.
                return oDB.DB_GetTemplate().ToList<DataContracts.UCPExport.TemplateData>().ToArray();

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        public string GetIntersectionFieldMaster()
        {
            var dt = new System.Data.DataTable();
            try
            {
                // DB_IntersectionFieldMaster logs any failure before rethrowing it, so a fault
                // from this operation has a matching entry in the service log.
                return oDB.DB_IntersectionFieldMaster();

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        public string GetStaticAccessMatrix()
        {
            var dt = new System.Data.DataTable();
            try
            {
                // Returns the string from DB_Insert_StaticAccessMatrix unchanged.
                return oDB.DB_Insert_StaticAccessMatrix();

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        public DataContracts.UCPExport.ModuleData[] GetModule()
        {
            var dt = new System.Data.DataTable();
            try
            {
                // ModuleData is converted directly, with no check for an empty result.
                return oDB.DB_GetModule().ToList<DataContracts.UCPExport.ModuleData>().ToArray();

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        public DataContracts.UCPExport.SchemeData[] GetSchemeCodes(string ModuleID)
        {
            var dt = new System.Data.DataTable();
            try
            {
                // ModuleID reaches the data layer unchanged, and the result is converted the same
                // way as the other lookups.
                return oDB.DB_GetSchemeCodes(ModuleID).ToList<DataContracts.UCPExport.SchemeData>().ToArray();

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        public bool CheckTemplateExists(string TemplateCode)
        {
            try
            {
                // Returns the data layer's answer for the given template code as is.
                return oDB.DB_CheckTemplateExists(TemplateCode);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        public DataContracts.UCPExport.ScriptData[] GetIndexScript()
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                // dt starts as an empty table but is replaced here, so the checks below test what
                // DB_Insert_Index returned, not that initial table.
                dt = oDB.DB_Insert_Index();
                // A null table and a table with zero rows both produce null, so clients must check
                // for null instead of expecting an empty array.
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<DataContracts.UCPExport.ScriptData>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        public DataContracts.UCPExport.TransactionData[] GetUCPTableNames()
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                // The names come from UCP_TransactionDataList rows of type 'Table'. As with the
                // index scripts, an empty result comes back as null.
                dt = oDB.DB_GetTransactionData();
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<DataContracts.UCPExport.TransactionData>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        public DataContracts.UCPExport.ScriptData[] GetCreateTableScript()
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                // Table scripts come from UCP_GenerateTableScripts, and the same null-for-empty
                // rule applies.
                dt = oDB.DB_GetTableScript();

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<DataContracts.UCPExport.ScriptData>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        public DataContracts.UCPExport.ScriptData[] GetStoredProcedureScripts()
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                // Same handling, for the stored procedure scripts.
                dt = oDB.DB_GetStoredProcedureScripts();

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<DataContracts.UCPExport.ScriptData>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        public DataContracts.UCPExport.ScriptData[] GetUDTScripts()
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                // Same handling, for the UDT scripts; this is the last of the five operations that
                // map an empty result to null.
                dt = oDB.DB_GetUDTScripts();

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<DataContracts.UCPExport.ScriptData>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        #endregion

    }
}
