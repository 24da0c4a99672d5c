/*
 * Exposes the function-definition lookups and the save as service operations. Each operation
 * passes the call to one DB_UCP_FunctionDefination instance and turns the returned DataTable into
 * a contract array through ToList. An empty result gives null rather than an empty array, except
 * in GetFillWFLButton, which converts whatever comes back. Every method clears the data-access
 * reference in its finally block, so an instance serves one call, and a second call on the same
 * instance finds it null and throws NullReferenceException.
 */
using System;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Linq;
using Pelrorio.DB_Provider.UCP_FunctionDefination;

using System.Data;

namespace Pelrorio.Services.UCP_FunctionDefination
{
    public class UCP_FunctionDefination : IUCP_FunctionDefination
    {
        /// <summary>
        /// Set once by the constructor and cleared by the finally block of the first call; nothing
        /// recreates it.
        /// </summary>
        private DB_UCP_FunctionDefination oDB;

        public UCP_FunctionDefination()
        {
            // The data-access object starts with a null accessor, so constructing the service
            // opens no connection.
            this.oDB = new DB_UCP_FunctionDefination();
        }

        #region Get
        /// <summary>
        /// This method is used to get Record details of the given Template Id
        /// </summary>
        public DataContract.UCP_FunctionDefination.ucp_Function_Definition_data[] Function_Definition_details(string strTemplateId, bool verifyFlag)
        {
            DataTable data = new DataTable();
            try
            {
                // verifyFlag is passed straight through: false limits the result to active rows,
                // and true includes inactive ones.
                data = oDB.Get_UCP_Function_Definition(strTemplateId, verifyFlag);
                // A table with no rows returns null to the caller.
                if (data.Rows.Count > 0)
                    return data.ToList<DataContract.UCP_FunctionDefination.ucp_Function_Definition_data>().ToArray();
                else
                    return null;
            }
            catch (Exception ex)
            {
                // Rethrows the same exception object, so its stack trace restarts at this method.
                throw ex;               
            }
            finally
            {
                // Runs after the return value is computed, so this call still succeeds, but the
                // instance cannot serve another.
                oDB = null;
            }
        }

      

        /// <summary>
        /// This method is used to get Record details of the given Template Id
        /// </summary>
        public DataContract.UCP_FunctionDefination.ucp_IntersectionFields_data[] IntersectionFields_details(string strTemplateId)
        {
            DataTable data = new DataTable();
            try
            {
                data = oDB.DB_Get_IntersectionFields(strTemplateId);
                // The query always adds a blank row, so a successful read returns at least one
                // element and never null.
                if (data.Rows.Count > 0)
                    return data.ToList<DataContract.UCP_FunctionDefination.ucp_IntersectionFields_data>().ToArray();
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

        public DataContract.UCP_FunctionDefination.ucp_Edit_Rights[] Get_ButtonTargetField(string strTabName)
        {
            DataTable data = new DataTable();
            try
            {
                // The rows come from the 'button' intersection fields of this tab, led by the
                // blank row.
                data = oDB.Get_ButtonTargetField(strTabName);
                data.Columns["Field_Name"].ColumnName = "UCIF_Field_Name"; // the query names the columns so, the contract UCIF_Field_Name and UCIF_Display_Name
                data.Columns["Display_Name"].ColumnName = "UCIF_Display_Name";
                // The renaming above runs before this check, and the blank row keeps the count
                // above zero on success.
                if (data.Rows.Count > 0)
                    return data.ToList<DataContract.UCP_FunctionDefination.ucp_Edit_Rights>().ToArray();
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
        /// This method is used to get the UDF fields for the function
        /// parameters..
        /// </summary>
        /// <param name="templateID"></param>
        public DataContract.UCP_FunctionDefination.ucp_meta_data1[] Get_UDFFields(int templateID)
        {
            DataTable data = new DataTable();
            try
            {
                data = oDB.DB_Get_UDFFields(templateID);

                // Because of the blank row in the query, a successful read yields at least one
                // element.
                if (data.Rows.Count > 0)
                    return data.ToList<DataContract.UCP_FunctionDefination.ucp_meta_data1>().ToArray();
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
        /// This method is used to get the function names of the selected database
        /// </summary>
        public DataContract.UCP_FunctionDefination.Function_Name[] Get_Function_Name(string Function_Type,string DB_name)
        {
            DataTable data = new DataTable();
            try
            {
                // DB_name must match the data layer's upper-case names exactly, because that
                // switch does not upper-case it.
                data = oDB.Get_Function_Name(Function_Type, DB_name);
                if (data.Rows.Count > 0)
                    return data.ToList<DataContract.UCP_FunctionDefination.Function_Name>().ToArray();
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
        /// This method is used to get CustomTab Names.
        /// </summary>
        public DataContract.UCP_FunctionDefination.CustomField[] CustomTab_Fields(string sTemplateID,string sTabType)
        {
            DataTable data = new DataTable();
            try
            {
                data = oDB.Get_CustomTab_Fields(sTemplateID, sTabType);
                // Without a blank row in that query, a template with no custom tabs, or none of
                // the given type, gives null here.
                if (data.Rows.Count > 0)
                    return data.ToList<DataContract.UCP_FunctionDefination.CustomField>().ToArray();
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
        /// This method is used to get Function Name ProtoType Name.
        /// </summary>
        public DataContract.UCP_FunctionDefination.FunctionName_ProtoType[] Get_FunctionName_ProtoType(string Fnc_Name, string DBname)
        {
            DataTable data = new DataTable();
            try
            {
                data = oDB.Get_FunctionName_ProtoType(Fnc_Name, DBname);
                // An unknown function name, or a function with no parameters, gives an empty table
                // and so null.
                if (data.Rows.Count > 0)
                    return data.ToList<DataContract.UCP_FunctionDefination.FunctionName_ProtoType>().ToArray();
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
        #endregion

        #region Insert/Update/Delete UCPFunction Details
        /// <summary>
        /// This method is used to insert or update records for selected Template Id
        /// </summary>
        public bool Insert_Update_UCP_Function_Definition(DataContract.UCP_FunctionDefination.ucp_FunctionDetails_data[] objFunctionDetails, string sUserID)
        {
            try
            {
                // The data layer wraps database errors in FaultException, and this handler passes
                // them on.
                bool bInsert = oDB.Insert_Update_UCP_Function_Definition(objFunctionDetails, sUserID);
          
                // Returns the flag unchanged.
                if (bInsert)
                    return true;
                else
                    return false;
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
        #endregion Insert/Update/Delete UCPFunction Details
        #region ColumnNamesForClass
        /// <summary>
        /// This method is used to get column names of the selected table..
        /// </summary>
        public DataContract.UCP_FunctionDefination.ucp_information_schema[] Get_ColumnNameFields(string sTableName)
        {
            DataTable data = new DataTable();
            try
            {
                data = oDB.Get_ColumnNameFields(sTableName);

                // The blank row from the query keeps a successful result non-empty, even for an
                // unknown table name.
                if (data.Rows.Count > 0)
                    return data.ToList<DataContract.UCP_FunctionDefination.ucp_information_schema>().ToArray();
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
        #endregion

        #region FillWorkflowButton
        /// <summary>
        /// FIll the Workflow Button
        /// </summary>
        public DataContract.UCP_FunctionDefination.FieldForWFL[] GetFillWFLButton(string TemplateID)
        {
            try
            {
                // There is no count check here, so an empty table becomes an empty array rather
                // than null.
                return oDB.GetFillWFLButton(TemplateID).ToList<DataContract.UCP_FunctionDefination.FieldForWFL>().ToArray();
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
        #endregion FillWorkflowButton
    }
}
