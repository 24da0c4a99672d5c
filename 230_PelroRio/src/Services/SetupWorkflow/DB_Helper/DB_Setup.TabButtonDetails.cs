/*
 * Reads and updates one workflow button's settings in the common database. The read method sends a
 * single SQL batch: it loads the button's comma-separated secondary subtype into a variable, then
 * lists the tab's button fields and flags those named in that list as selected. The update method
 * writes an audit entry through a stored procedure, then runs the UPDATE. Both methods share the
 * class's SQL builder and connection fields, create the connection when it is null, and set both
 * to null in finally, so each call builds them again.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;

namespace PelroRio.Services.SetupWorkflow.DB_Helper
{
	internal partial class DB_Setup
	{

        /// <summary>
        /// To get the selected Tab Button name from the Workflow_Buttons table based on tab id and Id.
        /// </summary>
        internal DataTable GetTabButtonDetails(long BtnId, string TabId)
		{
			DataTable dt = null;

			try
			{
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    // Because finally clears oConn, this branch runs on every call and a new
                    // accessor is created each time.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }


                #region Geting Button Name
                // @RowData receives the button's secondary subtype, which the second query splits
                // on commas; if no row has this BtnId it stays NULL and no field is marked
                // selected.
                SQL.Append(" DECLARE @RowData NVARCHAR(max) ");

                SQL.AppendLine(" SELECT @rowdata = WB_execution_object_subtype_Sec ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Buttons WB").Append(DB_Com_Methods.WNLC());

                SQL.AppendLine(" WHERE WB_id = ").Append(BtnId);

                #endregion

                #region Getting Button Details
                // Selected is 1 only where the outer join found the button. For example, with
                // @RowData "A,C" and tab fields A, B and C, A and C get 1 and B gets 0.
                SQL.AppendLine("	SELECT (CASE WHEN WB_Id IS NOT NULL THEN CAST(1 AS BIT) ELSE CAST(0 AS BIT) END ) as Selected");
                SQL.AppendLine("		,UCIF_Field_Name as ID, UCIF_Display_Name as Name ");
                SQL.AppendLine("	FROM  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Intersection_Field_Master ").Append(DB_Com_Methods.WNLC()).Append("LEFT OUTER JOIN  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Buttons ").Append(DB_Com_Methods.WNLC());

                SQL.AppendLine("			ON UCIF_Field_Name IN ( SELECT data FROM dbo.Split(@RowData, ',')) ");
                // Limiting the join to this WB_id keeps other buttons' rows from marking a field
                // as selected.
                SQL.AppendLine("	AND WB_id = ").Append(BtnId);

                SQL.AppendLine("	WHERE UCIF_Misc1 = 'Button' ");

                // The subquery returns TabId only when a field with that exact name exists;
                // otherwise it yields NULL and the query returns no rows.
                SQL.AppendLine(" AND UCIF_Misc2 = (SELECT TOP 1 UCIF_Field_Name FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".. UCP_Intersection_Field_Master ").Append(DB_Com_Methods.WNLC()).Append(" WHERE UCIF_Field_Name = '").Append(Core_String.gFixSQLString(TabId)).Append("')");

                // Ordering by Selected ascending puts unselected fields before selected ones.
                SQL.AppendLine(" ORDER BY 1 ASC");

                #endregion

                dt = oConn.GetDataTable(SQL.ToString());

                // An empty result comes back as null rather than as an empty table, so callers
                // must check for null.
                if (dt.Rows.Count > 0)
                {
                    return dt;
                }
                return null;
            }
            catch (Exception)
			{
				throw;
			}
			finally
			{
                oConn = null;
                SQL = null;
            }
		}

        /// <summary>
        /// To update the Tab Button details in the Workflow_Buttons table.
        /// </summary>
        internal bool UpdateTabButtonDetails(long BtnID, string ObjectType, string ObjectSubType, string ObjectSubTypeSec, string Login)
		{
            IDbDataParameter[] objParam;
            RemoteEndpointMessageProperty clientEndpoint = null;
            try
			{
                SQL = new StringBuilder();
                objParam = new IDbDataParameter[8];
                // OperationContext.Current is set only inside a WCF operation; outside one this
                // line throws.
                clientEndpoint = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // Only the three execution-object columns of the matching button row are changed.
                SQL.Append("	UPDATE  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Buttons ").Append(DB_Com_Methods.WRLC());

                SQL.Append(" SET WB_execution_object_type = '").Append(Core_String.gFixSQLString(ObjectType)).Append("'");
                SQL.Append("		,WB_execution_object_subtype = '").Append(Core_String.gFixSQLString(ObjectSubType)).Append("'");
                SQL.Append(" 	,WB_execution_object_subtype_Sec = '").Append(Core_String.gFixSQLString(ObjectSubTypeSec)).Append("'");

                SQL.AppendLine("	WHERE WB_id = ").Append(BtnID);

                #region Audit Log SP
                // These values identify the row that is about to change and record who made the
                // change and the caller's IP address.
                objParam[0] = new System.Data.SqlClient.SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                objParam[1] = new System.Data.SqlClient.SqlParameter("@tableName", "Workflow_Buttons");
                objParam[2] = new System.Data.SqlClient.SqlParameter("@tableUniColumnName", "WB_id");
                objParam[3] = new System.Data.SqlClient.SqlParameter("@tableUniColumnValueChanged", BtnID.ToString());
                objParam[4] = new System.Data.SqlClient.SqlParameter("@IUD_Type", "U");
                objParam[5] = new System.Data.SqlClient.SqlParameter("@old_new_flag", "O");
                objParam[6] = new System.Data.SqlClient.SqlParameter("@actionby", Core_String.gFixSQLString(Login));
                objParam[7] = new System.Data.SqlClient.SqlParameter("@audit_ip", clientEndpoint.Address);

                // The audit procedure runs before the UPDATE, with the O flag, so it records the
                // row as it stands before the change.
                oConn.ExecuteStoredProc("USP_AuditWorkflowTables", objParam);
                #endregion

                // The accessor's success flag is returned unchanged.
                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
			{
				throw;
			}
			finally
			{
                oConn = null;
                SQL = null;
            }
        }
    }
}
