/*
 * Reads and writes rows of the UCP_DealMapping table in the common database, and lists the active
 * field names from UCP_Intersection_Field_Master for one mode. Mapping rows are split by UDM_Type
 * into 'Header' rows and all other rows. Each method gets a fresh accessor from the factory and
 * builds its SQL in the shared strSQL field, with @-parameters whose values pass through
 * ToParamValue, then clears the fields in its finally block. DB_UpdateInsert calls
 * Check_CustGridField first to choose between UPDATE and INSERT, and runs on its own oConnUpdate
 * accessor because the check assigns and then nulls oConn. Because every method writes the same
 * fields, calls on one instance must not overlap.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core.DB;


namespace PelroRio.Services.PelriVo
{
    class DB_Customer_Grid_Mapping
    {
        #region Private Member

        /// <summary>
        /// Holds the SQL text for the call in progress. Each method replaces it with a new builder
        /// and sets it to null in finally.
        /// </summary>
        StringBuilder strSQL;
        /// <summary>
        /// oConn serves the read methods and Check_CustGridField. oConnUpdate holds the transaction
        /// in DB_UpdateInsert, and it stays usable while the nested check replaces and clears
        /// oConn.
        /// </summary>
        IFINIQDBAccess oConn, oConnUpdate;

        #endregion

        #region Public Method
        /// <summary>
        /// Returns one row per distinct UDM_Type used by the template, leaving out the 'Header'
        /// type. A template with no rows gives an empty table.
        /// </summary>
        public DataTable DB_Get_UDMType(string Template_ID)
        {
            DataTable dt_UDMType = new DataTable();
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                IDbDataParameter[] oParams = new IDbDataParameter[1];
                // The database name is spliced in from PELRORIO_DBN, while the template id stays a
                // parameter. NOLOCK reads without waiting on row locks, so uncommitted changes can
                // appear in the result.
                strSQL.Append("Select distinct UDM_Type from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_DealMapping  WITH (NOLOCK)");
                strSQL.AppendLine("WHERE UDM_Template_ID = @Template_ID and UDM_Type <> 'Header'");
                // ToParamValue turns a null Template_ID into "", so the query runs with that value
                // instead of receiving null.
                oParams[0] = oConn.GetINParameter("@Template_ID", ToParamValue(Template_ID), DbType.String);

                return oConn.GetDataTable(strSQL.ToString(), oParams);
            }

            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null; oConn = null;
            }

        }
        /// <summary>
        /// Returns the non-header mapping rows of a template with full columns, sorted by UDM_ID.
        /// Header rows come from DB_GetHeaderRows instead.
        /// </summary>
        public DataTable DB_Get_CustomerGridMapping_Data(string Template_ID)
        {
            DataTable dtCustomerGridMapping = new DataTable();
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                IDbDataParameter[] oParams = new IDbDataParameter[1];
                strSQL.Append("Select UDM_Mode,UDM_Type,UDM_UCPMode,UDM_FieldName,UDM_DisplayName,UDM_Active_YN,UDM_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_DealMapping  WITH (NOLOCK)");
                strSQL.AppendLine("WHERE UDM_Template_ID = @Template_ID and UDM_Type <> 'Header' order by UDM_ID ");
                oParams[0] = oConn.GetINParameter("@Template_ID", ToParamValue(Template_ID), DbType.String);

                return oConn.GetDataTable(strSQL.ToString(), oParams);
            }

            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null; oConn = null;
            }

        }
        /// <summary>
        /// Lists active field names whose UCIF_Misc1 equals UDM_Mode, with one extra empty-string
        /// row merged in.
        /// </summary>
        public DataTable DB_GetAllFieldDBNameData(string UDM_Mode)
        {
            DataTable dt_GetAllDBNameData = new DataTable();

            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                IDbDataParameter[] oParams = new IDbDataParameter[1];
                // UNION drops duplicates, and the ORDER BY on Field_Name sorts the combined
                // result, so the '' row comes first. For example, a mode with names B and A gives
                // '', A, B.
                strSQL.Append(" select '' as Field_Name union select UCIF_Field_Name as Field_Name from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_Intersection_Field_Master WITH (NOLOCK)");
                strSQL.AppendLine("WHERE  UCIF_Active_YN='Y' AND UCIF_Misc1=@UDM_Mode Order by Field_Name");
                oParams[0] = oConn.GetINParameter("@UDM_Mode", ToParamValue(UDM_Mode), DbType.String);

                return oConn.GetDataTable(strSQL.ToString(), oParams);
            }

            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null; oConn = null;
            }
        }

        /// <summary>
        /// Returns only the rows typed 'Header' for a template, with the same columns as
        /// DB_Get_CustomerGridMapping_Data. No ORDER BY is given, so row order is left to the
        /// database.
        /// </summary>
        public DataTable DB_GetHeaderRows(string Template_ID)
        {
            DataTable dt_GetAllDBNameData = new DataTable();

            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                IDbDataParameter[] oParams = new IDbDataParameter[1];
                strSQL.Append(" Select UDM_Mode,UDM_Type,UDM_UCPMode,UDM_FieldName,UDM_DisplayName,UDM_Active_YN,UDM_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_DealMapping WITH (NOLOCK)");
                strSQL.AppendLine(" where UDM_Template_ID=@Template_ID and UDM_Type = 'Header'");
                oParams[0] = oConn.GetINParameter("@Template_ID", ToParamValue(Template_ID), DbType.String);


                return oConn.GetDataTable(strSQL.ToString(), oParams);
            }

            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null; oConn = null;
            }
        }

        /// <summary>
        /// Writes one mapping row inside a transaction. The row is skipped when UDM_Active_YN is
        /// "", updated when UDM_ID already exists, and otherwise inserted under template_id with
        /// SessionUserID as creator. Returns true for a skip or a successful statement, and false
        /// when ExecuteSQL reports failure.
        /// </summary>
        public bool DB_UpdateInsert(Customer_Grid_Mapping_Details arr_Customer_Grid_Mapping_Details, string template_id, string SessionUserID)
        {
            try
            {
                IDbDataParameter[] oParams = null;
                oConnUpdate = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The transaction opens before the existence check. The finally block commits on
                // every exit, including the early skip.
                oConnUpdate.BeginTransaction(OnErrorAction.RollBack);

                // Only the exact empty string skips. A null UDM_Active_YN is not equal to "", so
                // it goes on and is written as "" through ToParamValue.
                if (arr_Customer_Grid_Mapping_Details.UDM_Active_YN != "")
                {
                    // An empty UDM_ID makes the check return false without a query, so such a row
                    // is always inserted.
                    if (Check_CustGridField(arr_Customer_Grid_Mapping_Details.UDM_ID))
                    {
                        strSQL = new StringBuilder();
                        // The update rewrites six columns by UDM_ID and leaves the template id and
                        // creation columns unchanged.
                        strSQL.Append(" UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_DealMapping WITH (ROWLOCK)  ");
                        strSQL.AppendLine("SET UDM_FieldName =@UDM_FieldName");
                        strSQL.AppendLine(",UDM_DisplayName=@UDM_DisplayName");
                        strSQL.AppendLine(",UDM_Active_YN=@UDM_Active_YN");
                        strSQL.AppendLine(",UDM_Type=@UDM_Type");
                        strSQL.AppendLine(",UDM_Mode=@UDM_Mode");
                        strSQL.AppendLine(",UDM_UCPMode=@UDM_UCPMode");
                        strSQL.AppendLine(" WHERE UDM_ID = @UDM_ID");
                        oParams = new IDbDataParameter[7];
                        oParams[0] = oConnUpdate.GetINParameter("@UDM_FieldName", ToParamValue(arr_Customer_Grid_Mapping_Details.UDM_FieldName), DbType.String);
                        oParams[1] = oConnUpdate.GetINParameter("@UDM_DisplayName", ToParamValue(arr_Customer_Grid_Mapping_Details.UDM_DisplayName), DbType.String);
                        oParams[2] = oConnUpdate.GetINParameter("@UDM_Active_YN", ToParamValue(arr_Customer_Grid_Mapping_Details.UDM_Active_YN), DbType.String);
                        oParams[3] = oConnUpdate.GetINParameter("@UDM_Type", ToParamValue(arr_Customer_Grid_Mapping_Details.UDM_Type), DbType.String);
                        oParams[4] = oConnUpdate.GetINParameter("@UDM_Mode", ToParamValue(arr_Customer_Grid_Mapping_Details.UDM_Mode), DbType.String);
                        oParams[5] = oConnUpdate.GetINParameter("@UDM_UCPMode", ToParamValue(arr_Customer_Grid_Mapping_Details.UDM_UCPMode), DbType.String);
                        oParams[6] = oConnUpdate.GetINParameter("@UDM_ID", ToParamValue(arr_Customer_Grid_Mapping_Details.UDM_ID), DbType.String);
                    }
                    else
                    {
                        strSQL = new StringBuilder();
                        strSQL.Append(" INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_DealMapping WITH (ROWLOCK)  ");
                        // UDM_ID gets no value from this statement. UDM_Created_At comes from the
                        // server clock through getdate().
                        strSQL.AppendLine("(UDM_Type,UDM_FieldName,UDM_DisplayName,UDM_Active_YN,UDM_Template_ID,UDM_UCPMode,UDM_Created_By,UDM_Created_At,UDM_Mode) VALUES (");
                        strSQL.AppendLine("@UDM_Type,@UDM_FieldName,@UDM_DisplayName");
                        strSQL.AppendLine(",@UDM_Active_YN,@Template_ID,@UDM_UCPMode,@Created_By,getdate(),@UDM_Mode)");
                        oParams = new IDbDataParameter[8];
                        oParams[0] = oConnUpdate.GetINParameter("@UDM_Type", ToParamValue(arr_Customer_Grid_Mapping_Details.UDM_Type), DbType.String);
                        oParams[1] = oConnUpdate.GetINParameter("@UDM_FieldName", ToParamValue(arr_Customer_Grid_Mapping_Details.UDM_FieldName), DbType.String);
                        oParams[2] = oConnUpdate.GetINParameter("@UDM_DisplayName", ToParamValue(arr_Customer_Grid_Mapping_Details.UDM_DisplayName), DbType.String);
                        oParams[3] = oConnUpdate.GetINParameter("@UDM_Active_YN", ToParamValue(arr_Customer_Grid_Mapping_Details.UDM_Active_YN), DbType.String);
                        oParams[4] = oConnUpdate.GetINParameter("@Template_ID", ToParamValue(template_id), DbType.String);
                        oParams[5] = oConnUpdate.GetINParameter("@UDM_UCPMode", ToParamValue(arr_Customer_Grid_Mapping_Details.UDM_UCPMode), DbType.String);
                        oParams[6] = oConnUpdate.GetINParameter("@Created_By", ToParamValue(SessionUserID), DbType.String);
                        oParams[7] = oConnUpdate.GetINParameter("@UDM_Mode", ToParamValue(arr_Customer_Grid_Mapping_Details.UDM_Mode), DbType.String);
                    }
                }
                else
                {
                    return true;
                }
                // Whichever branch ran left its statement in strSQL and its array in oParams, and
                // this single call executes them.
                if (oConnUpdate.ExecuteSQL(strSQL.ToString(), oParams))
                {
                    return true;
                }
                else
                {
                    // On a false result the transaction is rolled back, and then the commit in
                    // finally still runs on the same accessor.
                    oConnUpdate.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception e)
            {
                oConnUpdate.RollBackTransaction(true);
                throw e;
            }
            finally
            {
                oConnUpdate.CommitTransaction(OnErrorAction.RollBack, true);
                // This clears oConn, not oConnUpdate, so the update accessor stays referenced
                // until the next call replaces it.
                strSQL = null; oConn = null;
            }
        }

        /// <summary>
        /// Returns true when at least one UCP_DealMapping row has this UDM_ID. An empty string
        /// returns false before any database access. Null is not caught by that test and is queried
        /// as "".
        /// </summary>
        public bool Check_CustGridField(string UDM_ID)
        {
            DataTable dt = new DataTable();
            try
            {
                if (UDM_ID == "")
                {
                    return false;
                }
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                IDbDataParameter[] oParams = new IDbDataParameter[1];
                strSQL.Append(" SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_DealMapping  WITH (NOLOCK) ");
                strSQL.AppendLine(" WHERE UDM_ID = @UDM_ID");
                oParams[0] = oConn.GetINParameter("@UDM_ID", ToParamValue(UDM_ID), DbType.String);
                dt = oConn.GetDataTable(strSQL.ToString(), oParams);
                if (dt != null && dt.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null; oConn = null;
            }
        }
        #endregion

        /// <summary>
        /// Gives every parameter a non-null string: null becomes "", and any other value uses
        /// ToString. For example, "A1" is passed through unchanged.
        /// </summary>
        private static string ToParamValue(object value)
        {
            return value == null ? "" : value.ToString();
        }
    }
}
