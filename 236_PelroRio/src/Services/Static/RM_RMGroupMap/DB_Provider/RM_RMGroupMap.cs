/*
 * Builds and runs the SQL behind relationship-manager group setup: reading active dealers and RM
 * groups, replacing group-to-RM rows in RM_Group_Details, and working out the next numeric key for
 * that table. Every method asks PELRORIO_DB_FACTORY for a fresh accessor bound to a named database
 * and assembles its statement in a StringBuilder. Where the entity id filters, it is passed as a
 * string-typed @I_EntityId parameter. Reads return the raw DataTable, while the two mapping writes
 * delete the existing rows and insert the new ones inside one transaction. Failures are rethrown
 * wrapped in a new Exception whose message names the operation.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.Static.RM_RMGroupMap.DB_Provider
{
    internal class RM_RMGroupMap
    {
        /// <summary>
        /// When I_EntityId is 0 the query has no entity filter and returns active dealers of every
        /// entity; the one-slot parameter array then keeps its unset null element and is passed to
        /// GetDataTable as it is.
        /// </summary>
        internal DataTable DB_GetAllActiveDealers(int I_EntityId)
        {
            IFINIQDBAccess ODB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            StringBuilder StrSQl = new StringBuilder();
            IDbDataParameter[] objDbpara = new IDbDataParameter[1];

            try
            {
                if (I_EntityId != 0)
                {
                    StrSQl.AppendLine("Select DealerId, DealerName From " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails " + DB_Com_Methods.WNLC());
                    // This query treats a DealerActivationFlag of '0' as active.
                    StrSQl.AppendLine(" Where DealerActivationFlag = '0' AND Dealer_Entity_Id = @I_EntityId");
                    StrSQl.AppendLine(" Order By DealerName");

                    objDbpara[0] = ODB.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);
                }
                else
                {
                    StrSQl.AppendLine("Select DealerId, DealerName From " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails " + DB_Com_Methods.WNLC() + " Where DealerActivationFlag = '0' Order By DealerName");
                }
                return ODB.GetDataTable(StrSQl.ToString(), objDbpara);
            }
            catch (Exception objErr)
            {
                throw new Exception("Error occurred while getting all active dealers : " + objErr.Message, objErr);
            }
            finally
            {
                ODB = null;
                StrSQl = null;
            }
        }

        /// <summary>
        /// Returns only top-level groups of one entity, meaning those whose parent key is NULL or
        /// blank after trimming. The key, name and parent key columns are always present, and two
        /// target-profit columns are added when the check below succeeds.
        /// </summary>
        internal DataTable DB_Get_All_RMGroups(long I_EntityId, string I_sRMName, string RMGroupSetupDisplayOrderKey)
        {
            bool blnTargetPfDealDLvlFlds = false;
            StringBuilder StrSQl = new StringBuilder();
            IDbDataParameter[] objDbpara = new IDbDataParameter[1];
            IFINIQDBAccess ODBMisc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            IFINIQDBAccess ODB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

            try
            {
                // The two target-profit columns are selected only when both DealerMisc columns
                // exist, so the shape of the result follows the database schema at run time.
                if (ODBMisc.ColumnExists("DealerMisc", "DD_Target_Profit_Frequency") && ODBMisc.ColumnExists("DealerMisc", "DD_Target_Profit_Value"))
                {
                    blnTargetPfDealDLvlFlds = true;
                }
                else
                {
                    blnTargetPfDealDLvlFlds = false;
                }

                StrSQl.AppendLine("SELECT RMM.RM_Group_Key, RMM.RM_Group_Name, RMM.RM_Parent_Group_key");
                if (blnTargetPfDealDLvlFlds)
                {
                    // ISNULL gives '' for a missing frequency and 0 for a missing value, so
                    // readers of these columns never get DBNull.
                    StrSQl.AppendLine(",ISNULL(RMM.RGM_Target_Profit_Frequency,'') RGM_Target_Profit_Frequency, ISNULL(RMM.RGM_Target_Profit_Value,0) RGM_Target_Profit_Value");
                }
                StrSQl.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RMM " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
                StrSQl.AppendLine(" WHERE(RM_Entity_Id = @I_EntityId) AND ((RM_Parent_Group_Key IS NULL) OR (RTRIM(LTRIM(RM_Parent_Group_Key)) = ''))");
                // Only the exact text "RM GROUP" sorts by group name; any other value, null
                // included, sorts by parent key first.
                if (RMGroupSetupDisplayOrderKey == "RM GROUP")
                {
                    StrSQl.AppendLine(" ORDER BY RMM.RM_Group_Name, RMM.RM_Group_Key, RMM.RM_Parent_Group_Key");
                }
                else
                {
                    StrSQl.AppendLine(" ORDER BY RMM.RM_Parent_Group_Key, RMM.RM_Group_Key, RMM.RM_Group_Name");
                }
                objDbpara[0] = ODB.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);
                return ODB.GetDataTable(StrSQl.ToString(), objDbpara);
            }
            catch (Exception objErr)
            {
                throw new Exception("Error occurred at DB_Get_All_RMGroups() : " + objErr.Message, objErr);
            }
            finally
            {
                ODB = null;
                ODBMisc = null;
                StrSQl = null;
            }
        }

        /// <summary>
        /// Lists every group together with its relationship managers. The LEFT OUTER JOIN keeps a
        /// group that has no managers as one row with RM_Key and Rel_Manager_Name set to ''.
        /// Example: a group with two managers gives two rows, and a group with none gives one.
        /// </summary>
        internal DataTable DB_GetRMGrps(int I_EntityId, string StoreIDFieldsInLRCMappingTables, string ShowDeactivatedRMsInMappingList, string RMGroupSetupDisplayOrderKey)
        {
            StringBuilder StrSQl = new StringBuilder();
            IFINIQDBAccess ODB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            IDbDataParameter[] objDbpara = new IDbDataParameter[1];

            try
            {
                StrSQl.AppendLine("Select RMM.RM_Group_Key, RMM.RM_Group_Name, RMM.RM_Parent_Group_key, ISNULL(RMD.RM_Key, '') AS RM_Key, ");
                StrSQl.AppendLine("ISNULL(RMD.Rel_Manager_Name,'') AS Rel_Manager_Name ");
                // For any value other than "Y", a constant 0 fills RM_ID, so callers get the same
                // column set either way.
                if (StoreIDFieldsInLRCMappingTables == "Y")
                {
                    StrSQl.AppendLine(",RM_ID");
                }
                else
                {
                    StrSQl.AppendLine(", 0 AS RM_ID");
                }

                StrSQl.AppendLine(" From " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RMM " + DB_Com_Methods.WNLC());
                StrSQl.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details RMD " + DB_Com_Methods.WNLC());
                StrSQl.AppendLine(" ON RMM.RM_Group_Key = RMD.RM_Group_Key");
                // The active-dealer test sits in the ON clause, not in a WHERE, so groups whose
                // managers are all deactivated still appear, only with empty manager columns.
                // Managers are matched to dealers by name.
                if (ShowDeactivatedRMsInMappingList == "N")
                {
                    StrSQl.AppendLine(" AND Rel_Manager_Name IN");
                    StrSQl.AppendLine(" (");
                    StrSQl.AppendLine(" SELECT DealerName");
                    StrSQl.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails " + DB_Com_Methods.WNLC());
                    StrSQl.AppendLine("   Where DealerActivationFlag = 0");
                    if (I_EntityId != 0 && I_EntityId.ToString().Trim().Length > 0)
                    {
                        // The subquery and the outer WHERE share the single @I_EntityId parameter,
                        // and both assignments to objDbpara[0] carry the same value.
                        StrSQl.AppendLine(" AND Dealer_Entity_Id =@I_EntityId");
                        objDbpara[0] = ODB.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);
                    }
                    StrSQl.AppendLine(" )");
                }
                // With I_EntityId 0 no WHERE clause is added, and groups of all entities are
                // returned.
                if (I_EntityId != 0 && I_EntityId.ToString().Trim().Length > 0)
                {
                    StrSQl.AppendLine(" WHERE RM_Entity_Id=@I_EntityId");
                    objDbpara[0] = ODB.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);
                }
                if (RMGroupSetupDisplayOrderKey == "RM GROUP")
                {
                    StrSQl.AppendLine(" Order By RMM.RM_Group_Name,RMD.Rel_Manager_Name,");
                    StrSQl.AppendLine("RMM.RM_Group_Key,RMM.RM_Parent_Group_Key");
                }
                else
                {
                    StrSQl.AppendLine(" Order By RMM.RM_Parent_Group_key, RMM.RM_Group_Key , RMM.RM_Group_Name, RMD.Rel_Manager_Name");
                }
                return ODB.GetDataTable(StrSQl.ToString(), objDbpara);
            }
            catch (Exception objErr)
            {
                throw new Exception("Error occurred at DB_GetRMGrps()  : " + objErr.Message, objErr);
            }
            finally
            {
                ODB = null;
                StrSQl = null;
            }

        }

        /// <summary>
        /// Replaces all group rows for one RM. The delete and the insert run in one transaction, so
        /// either both take effect or the earlier rows stay. Returns false after rolling back when
        /// either statement reports failure.
        /// </summary>
        internal bool DB_InsertRM_RMGroupMapping(int iDealerID, string sMappingSQL)
        {
            StringBuilder StrSQl = new StringBuilder();
            IFINIQDBAccess ODB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] objDbpara = new IDbDataParameter[1];

            try
            {
                // Rows are chosen by RM_ID, which is compared with the dealer id passed in.
                StrSQl.AppendLine("DELETE FROM RM_Group_Details WHERE RM_ID = @iDealerID");
                objDbpara[0] = ODB.GetINParameter("@iDealerID", iDealerID.ToString(), DbType.String);

                // The transaction begins before the delete, so a failed insert also undoes the
                // delete.
                ODB.BeginTransaction(OnErrorAction.RollBack);

                if (ODB.ExecuteSQL(StrSQl.ToString(), objDbpara))
                {
                    // An empty mapping string commits the delete alone, which leaves the RM with
                    // no group rows.
                    if (sMappingSQL.ToString() != "")
                    {
                        StrSQl = new StringBuilder();
                        StrSQl.AppendLine("INSERT INTO RM_Group_Details (RM_Key,RM_Group_Key, Rel_Manager_Name,RMMainGroup_YN,AutoMap_YN,RM_ID,Primary_Group_YN) ");
                        // sMappingSQL is appended word for word after the column list and has to
                        // supply the seven columns in that order, for example as a SELECT or
                        // VALUES clause. It runs without parameters.
                        StrSQl.AppendLine(sMappingSQL);
                        if (ODB.ExecuteSQL(StrSQl.ToString()))
                        {
                            ODB.CommitTransaction(OnErrorAction.RollBack, true);
                            return true;
                        }
                        else
                        {
                            ODB.RollBackTransaction(true);
                            return false;
                        }
                    }
                    else
                    {
                        ODB.CommitTransaction(OnErrorAction.RollBack, true);
                        return true;
                    }
                }
                else
                {
                    ODB.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception objErr)
            {
                // Any exception rolls the transaction back before rethrowing, and the new message
                // uses the text of the innermost exception.
                ODB.RollBackTransaction(true);
                throw new Exception("Exception while DB_InsertRM_RMGroupMapping : " + objErr.GetBaseException().Message, objErr);
            }
            finally
            {
                ODB = null;
                StrSQl = null;
            }
        }

        /// <summary>
        /// Uses the same delete-then-insert sequence as DB_InsertRM_RMGroupMapping but keys it on
        /// the group: every details row of group GrpID is replaced by the rows built from
        /// sMappingSQL.
        /// </summary>
        internal bool DB_InsertRMGrp_RMMapping(string GrpID, string sMappingSQL)
        {
            StringBuilder StrSQl = new StringBuilder();
            IFINIQDBAccess ODB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] objDbpara = new IDbDataParameter[1];

            try
            {
                StrSQl.AppendLine("DELETE FROM RM_Group_Details WHERE RM_Group_Key = @GrpID");
                objDbpara[0] = ODB.GetINParameter("@GrpID", GrpID, DbType.String);

                ODB.BeginTransaction(OnErrorAction.RollBack);

                if (ODB.ExecuteSQL(StrSQl.ToString(), objDbpara))
                {
                    if (sMappingSQL != "")
                    {
                        StrSQl = new StringBuilder();
                        StrSQl.AppendLine("INSERT INTO RM_Group_Details (RM_Key,RM_Group_Key, Rel_Manager_Name,RMMainGroup_YN,AutoMap_YN,RM_ID,Primary_Group_YN) ");
                        StrSQl.AppendLine(sMappingSQL);
                        if (ODB.ExecuteSQL(StrSQl.ToString()))
                        {
                            ODB.CommitTransaction(OnErrorAction.RollBack, true);
                            return true;
                        }
                        else
                        {
                            ODB.RollBackTransaction(true);
                            return false;
                        }
                    }
                    else
                    {
                        ODB.CommitTransaction(OnErrorAction.RollBack, true);
                        return true;
                    }
                }
                else
                {
                    ODB.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception objErr)
            {
                ODB.RollBackTransaction(true);
                throw new Exception("Exception while DB_InsertRMGrp_RMMapping : " + objErr.GetBaseException().Message, objErr);
            }
            finally
            {
                ODB = null;
                StrSQl = null;
            }
        }

        /// <summary>
        /// Computes the next key by dropping the first character of each I_strFieldName value in
        /// RM_Group_Details, converting the rest to int and adding 1 to the maximum. Example: a
        /// highest value of "G0041" gives 41, so 42 is returned. An empty table or an all-NULL
        /// column gives 1.
        /// </summary>
        internal long DB_Get_Next_Key(string I_strFieldName, bool I_blnWithTabLock)
        {
            DataTable objDt = new DataTable("dtTemp");
            long lNextVal;
            StringBuilder StrSQl = new StringBuilder();
            IFINIQDBAccess ODB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

            try
            {
                lNextVal = 0;
                if (I_blnWithTabLock)
                {
                    // I_strFieldName is placed into the SQL text as a column name, so it must name
                    // a column of RM_Group_Details. WITH (TABLOCKX) asks for an exclusive table
                    // lock during this read.
                    StrSQl.AppendLine("SELECT MAX(convert(int,SUBSTRING(" + I_strFieldName + ",2,len(RTRIM(" + I_strFieldName + "))))) AS nextVal FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details WITH (TABLOCKX)");
                }
                else
                {
                    StrSQl.AppendLine("SELECT MAX(convert(int,SUBSTRING(" + I_strFieldName + ",2,len(RTRIM(" + I_strFieldName + "))))) AS nextVal FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details");
                }

                // This read takes no parameters. A suffix that is not a valid int makes the
                // conversion fail, and that error is rethrown wrapped by the catch below.
                objDt = ODB.GetDataTable(StrSQl.ToString());
                if (objDt != null && objDt.Rows.Count > 0)
                {
                    // MAX over no rows returns a single NULL row, and this branch maps that case
                    // to 1.
                    if (objDt.Rows[0]["nextVal"] != null && objDt.Rows[0]["nextVal"] != DBNull.Value)
                    {
                        lNextVal = Convert.ToInt64(objDt.Rows[0]["nextVal"]) + 1;
                    }
                    else
                    {
                        lNextVal = 1;
                    }
                }
                else
                {
                    lNextVal = 1;
                }
                objDt = null;
                return lNextVal;
            }
            catch (Exception objErr)
            {
                throw new Exception("Exception while DB_Get_Next_Key : " + objErr.GetBaseException().Message, objErr);
            }
            finally
            {
                ODB = null;
            }
        }
    }
}
