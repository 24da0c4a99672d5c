/*
 * Serves template-driven report metadata by asking DB_DSN_Report for a DataTable and turning its
 * rows into arrays of data-contract objects through the ToList extension. Every method follows the
 * same path: make a data-layer object, run one query keyed mostly by a template ID, map the rows
 * and return the array. Most methods store that object in the shared oDB field and clear it in a
 * finally block, so the field points at a live instance only during a call. Failures leave in four
 * ways: rethrown as is, wrapped in PelroRioServiceException with or without
 * LogDestination.DISKFILE, or, in GetProductRecipeData, turned into a null result.
 */
using System.Data;
using System;
using DocumentFormat.OpenXml.Spreadsheet;
using System.Linq;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.DB_Provider.DSN_Report;
using PelroRio.DataContracts.DSN_Report;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.DSN_Report
{
    public class UCP_DSN_Report : IUCP_DSN_Report
    {
        /// <summary>
        /// Used by every method except GetTemplateData. Each call overwrites it with a new instance
        /// and sets it back to null when done, so no data-layer object carries over from one call
        /// to the next through this field.
        /// </summary>
        DB_DSN_Report oDB;

        /// <summary>
        /// The instance made here is replaced before it is ever queried, because every method that
        /// uses the field assigns a new one first.
        /// </summary>
        public UCP_DSN_Report()
        {
            oDB = new DB_DSN_Report();
        }
        /// <summary>
        /// All four filters go to the function-definition query unchanged. verifyFlag and sMode are
        /// not interpreted here.
        /// </summary>
        public ucp_Function_Definition_data[] Function_Definition_details(string strTemplateId, bool verifyFlag, string sMode, string sTargetField)
        {

            // The empty table is only a placeholder and is replaced by the query result before it
            // is used.
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_DSN_Report();
                dt = oDB.Get_UCP_Function_Definition(strTemplateId, verifyFlag, sMode, sTargetField);
                return dt.ToList<ucp_Function_Definition_data>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// This is the only method in the class that checks the row count. An empty result gives
        /// null, not an array, so callers must test for null before indexing.
        /// </summary>
        public FunctionName_ProtoType[] Get_FunctionName_ProtoType(string Fnc_Name, string DBname)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_DSN_Report();
                dt = oDB.Get_FunctionName_ProtoType(Fnc_Name, DBname);
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<FunctionName_ProtoType>().ToArray();
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// The result is keyed by template ID alone, like most readers here, and is returned
        /// without a row-count check. The caller gets whatever ToList yields for an empty table.
        /// </summary>
        public ucp_IntersectionFields_data[] IntersectionFields_details(string strTemplateId)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_DSN_Report();
                dt = oDB.DB_Get_IntersectionFields(strTemplateId);
                return dt.ToList<ucp_IntersectionFields_data>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
            }
        }

        public UCP_TabControl[] Get_Tab_Fields(string ID)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_DSN_Report();
                dt = oDB.Get_Tab_Fields(ID);
                return dt.ToList<UCP_TabControl>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
            }
        }

        public CustomerGridMappingDTO[] GetcustomerGridMapping(string strTemplateId)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_DSN_Report();
                dt = oDB.DB_GetcustomerGridMapping(strTemplateId);
                return dt.ToList<CustomerGridMappingDTO>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
            }
        }

        public ucp_LayoutOverrideMapping_GetDefaultLogins[] LayoutOverrideMapping(string strTemplateId)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_DSN_Report();
                dt = oDB.Get_LayoutOverrideMapping(strTemplateId);
                return dt.ToList<ucp_LayoutOverrideMapping_GetDefaultLogins>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// The query result is mapped inline without being kept in dt, so the local table created
        /// above is never used.
        /// </summary>
        public CustomTabFieldResponse[] GetCustomTabFields(string strtemplateid)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_DSN_Report();
                return oDB.DB_Get_CustomTabFields(strtemplateid).ToList<CustomTabFieldResponse>().ToArray();
            }
            catch (Exception ex)
            {
                // Wrapped with LogDestination.DISKFILE, so this failure is logged to a table, unlike
                // the plain rethrows above.
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// dt starts as null instead of an empty table. Nothing reads it before the query assigns
        /// it, so this reader behaves like the others.
        /// </summary>
        public UCP_Dynamic_Customer_Grid_Mapping[] Get_Dynamic_customerGridMapping(string TemplateID)
        {
            DataTable dt = null;
            try
            {
                oDB = new DB_DSN_Report();
                dt = oDB.Dynamic_Customer_Grid_Mapping(TemplateID);
                return dt.ToList<UCP_Dynamic_Customer_Grid_Mapping>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Failures are wrapped with LogDestination.DISKFILE, the same way as GetCustomTabFields,
        /// GetUDFMetaData and the three rule and workflow readers at the end.
        /// </summary>
        public FieldTabMapping[] GetfieldVsTabFields(string strTemplateID)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_DSN_Report();

                dt = oDB.DB_Get_fieldVsTab_Fields(strTemplateID);
                return dt.ToList<FieldTabMapping>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
                oDB = null;
            }
        }

        public UDFMetaData[] GetUDFMetaData(string strtemplateid)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_DSN_Report();
                return oDB.DB_Get_UCP_MetaData(strtemplateid).ToList<UDFMetaData>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
                oDB = null;
            }
        }

        public ucp_Get_CustomArray_Fields[] Get_CustomArray_Fields(string strTemplateId)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_DSN_Report();
                dt = oDB.DB_Get_CustomArray_Fields(strTemplateId);
                return dt.ToList<ucp_Get_CustomArray_Fields>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
            }
        }

        public Edit_Rights[] Get_Edit_Rights_Details(string iTemplateID)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_DSN_Report();
                dt = oDB.DB_Edit_Rights(iTemplateID);
                return dt.ToList<Edit_Rights>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Any exception from the query or the mapping is swallowed and null is returned. A null
        /// result is therefore the only sign of a failure, and callers must check for it.
        /// </summary>
        public Product_Recepie[] GetProductRecipeData(string templateid)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_DSN_Report();
                dt = oDB.DB_GetProductRecipeData(templateid);
                return dt.ToList<Product_Recepie>().ToArray();
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// A local DB_DSN_Report hides the field, so the shared oDB is left alone and no finally
        /// block is needed to clear it. Failures are wrapped without a LogDestination, unlike the
        /// other wrapping methods in this class.
        /// </summary>
        public FieldForTemplateData[] GetTemplateData(string TemplateName, string Code,string Name)
        {
            DB_DSN_Report oDB = new DB_DSN_Report();
            try
            {
                return oDB.GetTemplateData(TemplateName,Code,Name).ToList<FieldForTemplateData>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// This method and the next two share one shape: no local table, the query result mapped
        /// directly and failures wrapped with LogDestination.DISKFILE.
        /// </summary>
        public Rule_Master_Source[] GetRule_Master_Source(string TemplateID)
        {
            try
            {
                oDB = new DB_DSN_Report();
                return oDB.DB_GetRule_Master_Source(TemplateID).ToList<Rule_Master_Source>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
                oDB = null;
            }
        }

        public Rule_Details_Source[] GetRule_Details_Source(string TemplateID)
        {
            try
            {
                oDB = new DB_DSN_Report();
                return oDB.DB_GetRule_Details_Source(TemplateID).ToList<Rule_Details_Source>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
                oDB = null;
            }
        }

        public Template_Workflow_Map[] GetTemplate_Workflow_Map(string TemplateID)
        {
            try
            {
                oDB = new DB_DSN_Report();
                return oDB.DB_GetTemplate_Workflow_Map(TemplateID).ToList<Template_Workflow_Map>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
                oDB = null;
            }
        }
    }
}
