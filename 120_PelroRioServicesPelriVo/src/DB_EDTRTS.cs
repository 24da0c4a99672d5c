/*
 * Reads and maintains rows of the UCP_Edit_Rights table, where ER_GroupUDF separates group rows
 * ('Group') from per-template field rows ('UDF'). Reads return DataTables. Add_Group writes a
 * whole array as one batched statement inside a transaction, choosing UPDATE or INSERT per element
 * through Check_EditRights, and DB_Delete_UDFER removes rows by ER_ID. Exceptions caught in these
 * methods are rethrown as FaultException with the innermost exception's message. The shared SQL
 * and oConn fields are set at the start of each method and cleared in its finally block, so calls
 * on one instance must not overlap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using System.ServiceModel;

namespace PelroRio.Services.PelriVo
{
    class DB_EDTRTS
    {
        #region Private Member

        /// <summary>
        /// SQL text under construction. Add_Group appends one statement per array element here
        /// before a single execution.
        /// </summary>
        StringBuilder SQL;
        /// <summary>
        /// Accessor for the current call. Check_EditRights uses a local accessor instead, so
        /// calling it from inside Add_Group leaves this transaction-holding field untouched.
        /// </summary>
        IFINIQDBAccess oConn;

        #endregion
        #region Public Method

        /// <summary>
        /// Returns the group rows (ER_GroupUDF = 'Group') of every template, with no parameters.
        /// </summary>
        public DataTable DB_Get_Group()
        {
            try
            {
                SQL = new StringBuilder();
                // An accessor is created only when the field is null. Each method that sets oConn
                // clears it in finally, so a new one is made between calls.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.AppendLine("select ER_ID,ER_Group_Name,ER_UDF_Field ,ER_Template_Id ,ER_Active_YN ,ER_GroupUDF ,ER_Queue ,ER_Group_ID ,ER_Group_Type ,ER_Visible_YN ,ER_Created_By ,ER_Created_At  from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights WITH (NOLOCK)");
                SQL.AppendLine("where  ER_GroupUDF='Group'");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception e)
            {
                // GetBaseException follows InnerException to the innermost exception, so the
                // message sent back is that of the root cause rather than of a wrapper.
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the field rows ('UDF') of one template, narrowed to one ER_Group_Name when
        /// strGroup is non-empty.
        /// </summary>
        public DataTable DB_Get_Edit_Rights_Data(string strtemplateId, string strGroup)
        {

            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] oParams = new IDbDataParameter[2];


                SQL.AppendLine("SELECT ER_ID,ER_Group_Name,ER_UDF_Field,ER_Template_Id,ER_Active_YN,ER_Created_By,ER_Created_At,ER_Misc1,ER_Misc2,ER_Misc3,ER_Misc4,ER_GroupUDF,ER_Group_ID,ER_Group_Type,ER_Visible_YN,ER_Queue FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights  WITH (NOLOCK) ");
                SQL.AppendLine(" WHERE ER_GroupUDF = 'UDF'");
                SQL.AppendLine(" AND ER_Template_Id =@strtemplateId");

                if (!string.IsNullOrEmpty(strGroup))
                {
                    SQL.AppendLine("AND ER_Group_Name =@strGroup");
                }

                // strtemplateId is passed as given, without ToParamValue, so a null id is not
                // turned into "" here.
                oParams[0] = oConn.GetINParameter("@strtemplateId", strtemplateId, DbType.String);

                // The filter text and its parameter are added under the same test. When strGroup
                // is empty, the second slot of oParams stays null.
                if (!string.IsNullOrEmpty(strGroup))
                {
                    oParams[1] = oConn.GetINParameter("@strGroup", strGroup, DbType.String);
                }

                return oConn.GetDataTable(SQL.ToString(), oParams);
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Saves every element of objUCP_AddGroup in one transaction. Elements with ER_ID -1, or
        /// whose ER_ID is not found, are inserted. The rest update the row with that ER_ID.
        /// </summary>
        public bool Add_Group(ucp_get_group_data[] objUCP_AddGroup)
        {
            IDbDataParameter[] oParams = new IDbDataParameter[1];
            try
            {
                int i;
                bool chk_groupadd = false;
                List<IDbDataParameter> lstParams = new List<IDbDataParameter>();
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oConn.BeginTransaction(OnErrorAction.RollBack);

                // Each parameter name ends with the element index so that statements in the batch
                // don't clash. Element 0 uses @ER_Group_Name0, element 1 uses @ER_Group_Name1, and
                // so on.
                for (i = 0; i < objUCP_AddGroup.Length; i++)
                {
                    chk_groupadd = false;
                    // -1 marks an element as new without a query. Any other ID is looked up
                    // through Check_EditRights.
                    if (objUCP_AddGroup[i].ER_ID == -1)
                    {
                        chk_groupadd = false;
                    }
                    else
                    {
                        if (Check_EditRights(objUCP_AddGroup[i].ER_ID.ToString()))
                        {
                            chk_groupadd = true;
                        }
                        else
                        {
                            chk_groupadd = false;
                        }
                    }
                    if (chk_groupadd)
                    {
                        SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights WITH (ROWLOCK)  ");
                        SQL.AppendLine("SET ER_Group_Name =@ER_Group_Name" + i);
                        SQL.AppendLine(",ER_UDF_Field=@ER_UDF_Field" + i);
                        SQL.AppendLine(",ER_Template_Id=@ER_Template_Id" + i);
                        SQL.AppendLine(",ER_Active_YN=@ER_Active_YN" + i);
                        SQL.AppendLine(",ER_GroupUDF=@ER_GroupUDF" + i);
                        SQL.AppendLine(",ER_Queue=@ER_Queue" + i);
                        SQL.AppendLine(",ER_Group_ID=@ER_Group_ID" + i);
                        SQL.AppendLine(",ER_Group_Type=@ER_Group_Type" + i);
                        SQL.AppendLine(",ER_Visible_YN=@ER_Visible_YN" + i);
                        SQL.AppendLine(" WHERE ER_ID =@ER_ID" + i);
                        // @ER_ID is needed only by the UPDATE and @ER_Created_By only by the
                        // INSERT. Both statements share the nine parameters added after the
                        // branch.
                        lstParams.Add(oConn.GetINParameter("@ER_ID" + i, ToParamValue(objUCP_AddGroup[i].ER_ID), DbType.String));
                    }
                    else
                    {
                        SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights WITH (ROWLOCK)  ");
                        SQL.AppendLine("(ER_Group_Name,ER_UDF_Field,ER_Template_Id,ER_Active_YN,ER_Created_By,ER_GroupUDF,ER_Group_ID,ER_Group_Type,ER_Visible_YN,ER_Queue,ER_Created_At) VALUES (");
                        SQL.AppendLine("@ER_Group_Name" + i + ",");
                        SQL.AppendLine("@ER_UDF_Field" + i + ",");
                        SQL.AppendLine("@ER_Template_Id" + i + ",");
                        SQL.AppendLine("@ER_Active_YN" + i + ",");
                        SQL.AppendLine("@ER_Created_By" + i + ",");
                        SQL.AppendLine("@ER_GroupUDF" + i + ",");
                        SQL.AppendLine("@ER_Group_ID" + i + ",");
                        SQL.AppendLine("@ER_Group_Type" + i + ",");
                        SQL.AppendLine("@ER_Visible_YN" + i + ",");
                        SQL.AppendLine("@ER_Queue" + i + ",");
                        // ER_Created_At comes from the server clock. The UPDATE branch never
                        // changes ER_Created_By or ER_Created_At.
                        SQL.AppendLine("getdate()");
                        SQL.AppendLine(")");
                        lstParams.Add(oConn.GetINParameter("@ER_Created_By" + i, ToParamValue(objUCP_AddGroup[i].ER_Created_By), DbType.String));
                    }
                    lstParams.Add(oConn.GetINParameter("@ER_Group_Name" + i, ToParamValue(objUCP_AddGroup[i].ER_Group_Name), DbType.String));
                    lstParams.Add(oConn.GetINParameter("@ER_UDF_Field" + i, ToParamValue(objUCP_AddGroup[i].ER_UDF_Field), DbType.String));
                    lstParams.Add(oConn.GetINParameter("@ER_Template_Id" + i, ToParamValue(objUCP_AddGroup[i].ER_Template_Id), DbType.String));
                    lstParams.Add(oConn.GetINParameter("@ER_Active_YN" + i, ToParamValue(objUCP_AddGroup[i].ER_Active_YN), DbType.String));
                    lstParams.Add(oConn.GetINParameter("@ER_GroupUDF" + i, ToParamValue(objUCP_AddGroup[i].ER_GroupUDF), DbType.String));
                    lstParams.Add(oConn.GetINParameter("@ER_Queue" + i, ToParamValue(objUCP_AddGroup[i].ER_Queue), DbType.String));
                    lstParams.Add(oConn.GetINParameter("@ER_Group_ID" + i, ToParamValue(objUCP_AddGroup[i].ER_Group_ID), DbType.String));
                    lstParams.Add(oConn.GetINParameter("@ER_Group_Type" + i, ToParamValue(objUCP_AddGroup[i].ER_Group_Type), DbType.String));
                    lstParams.Add(oConn.GetINParameter("@ER_Visible_YN" + i, ToParamValue(objUCP_AddGroup[i].ER_Visible_YN), DbType.String));
                }
                // With an empty array no parameters are collected, so oParams keeps its initial
                // one-slot array and SQL stays empty.
                if (lstParams.Count > 0)
                {
                    oParams = lstParams.ToArray();
                }
                // All statements reach the database in one ExecuteSQL call, so a false result
                // rolls back the whole batch.
                if (oConn.ExecuteSQL(SQL.ToString(), oParams))
                {
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception e)
            {
                oConn.RollBackTransaction(true);
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                // The commit runs on every exit, including after a rollback.
                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns true when some UCP_Edit_Rights row has ER_ID equal to id. The read uses NOLOCK
        /// on a fresh local accessor rather than the shared field.
        /// </summary>
        public bool Check_EditRights(string id)
        {
            DataTable dt = new DataTable();
            try
            {
                StringBuilder strCheckSQL = new StringBuilder();
                IFINIQDBAccess oConnCheck = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oParams = new IDbDataParameter[1];
                strCheckSQL.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights WITH (NOLOCK)");
                strCheckSQL.AppendLine("WHERE ER_ID = @ER_ID");
                oParams[0] = oConnCheck.GetINParameter("@ER_ID", ToParamValue(id), DbType.String);
                dt = oConnCheck.GetDataTable(strCheckSQL.ToString(), oParams);
                if (dt != null && dt.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Deletes by ER_ID inside its own transaction. Returns ExecuteSQL's result, rolling back
        /// when that result is false.
        /// </summary>
        public bool DB_Delete_UDFER(string ER_ID)
        {
            try
            {
                DataTable dtList = new DataTable();
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oConn.BeginTransaction(OnErrorAction.RollBack);

                IDbDataParameter[] oParams = new IDbDataParameter[2];


                SQL.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights ");
                SQL.AppendLine("WHERE ER_ID=@ID");
                oParams = new IDbDataParameter[1];
                // ER_ID is passed without ToParamValue, so a null id reaches the accessor as null.
                oParams[0] = oConn.GetINParameter("@ID", ER_ID, DbType.String);
                if (oConn.ExecuteSQL(SQL.ToString(), oParams))
                {
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }

            }
            catch (Exception e)
            {
                oConn.RollBackTransaction(true);
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                oConn = null;
                SQL = null;
            }

        }
        #endregion

        /// <summary>
        /// Converts values for the string parameters. Add_Group passes its numeric ER_ID here, so
        /// -5 becomes "-5", and null becomes "".
        /// </summary>
        private static string ToParamValue(object value)
        {
            return value == null ? "" : value.ToString();
        }
    }
}
