/*
 * Reads and writes the relationship-manager group tables in the definition database. It checks
 * whether an RM belongs to a group, writes audit rows into RM_Group_Details_Log, copies
 * login-to-RM mappings into Login_RM_Map, builds the SELECT INTO text for customer-to-RM mapping,
 * and runs name searches over groups and dealers. Every method works through the shared oConn
 * field, which holds either an accessor the caller passed in or a new one from
 * PELRORIO_DB_FACTORY. The two write methods begin, commit and roll back a transaction only when
 * they created that accessor, so a caller that passes I_dbConn keeps control of its own
 * transaction. isRMExist, GetRM_Key and CheckRMMappingExists create an accessor only when oConn is
 * null, so they run on whatever accessor an earlier call left in the field. Most SQL is built by
 * joining strings, with values passed through SqlText; the two search methods bind parameters
 * instead.
 */
using System;
using System.Data;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using System.Text;
using System.ServiceModel;

namespace PelroRio.Services.DB_Provider.DB_PelroRio_Mapping
{
    public partial class DB_PelroRio_Mapping
    {
        /// <summary>
        /// Doubles every single quote so the value can sit between quotes in a SQL literal; for
        /// example it's becomes it''s. A null argument returns null, which string concatenation
        /// turns into an empty literal ''. A DBNull read from a DataRow is not null, and its
        /// ToString gives an empty string, so it also ends up as ''.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// RM Group Exist
        /// </summary>
        internal bool isRMExist(string I_strGroupKey, string I_strRMName)
        {
            DataTable dtTemp = new DataTable("DataTable1");
            try
            {

                // Creates an accessor only when the shared oConn is null. Otherwise the check runs
                // on the accessor a previous method stored, which may be a caller's connection
                // that is inside a transaction.
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                StringBuilder dbSQLQuery = new StringBuilder();
                // The table holds one row per RM in a group. The stored name is trimmed before
                // comparison but the argument is not, so an argument with leading or trailing
                // spaces will not match a trimmed name.
                dbSQLQuery.AppendLine(" SELECT RM_Key from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Details WITH(NOLOCK) ");
                dbSQLQuery.AppendLine(" WHERE RM_Group_Key='" + SqlText(I_strGroupKey) + "'");
                dbSQLQuery.AppendLine(" AND LTRIM(RTRIM(Rel_Manager_Name))='" + SqlText(I_strRMName) + "'");

                // Returns true when at least one row matches the group key and RM name. Query
                // failures are rethrown as a FaultException with the innermost exception's
                // message.
                if (oConn.GetDataTable(dbSQLQuery.ToString()).Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Exp)
            {
                throw new FaultException(Exp.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Writes audit rows for one RM group membership change into RM_Group_Details_Log.
        /// strIUDType selects the action: "I" writes one new ('N') row and "D" writes one old ('O')
        /// row. "U" writes two rows, an 'O' row taken from RM_Group_Master and then an 'N' row with
        /// the new values. Returns the result of the final insert. A null strIUDType throws inside
        /// the try and surfaces as a FaultException.
        /// </summary>
        internal bool DB_RMGroup_AuditTrail(PelroRio.DataContracts.Static.RM_Group I_RMGroup_Log, string strIUDType, long intEntityId, string strAPUser, string strIPAddress, IFINIQDBAccess I_dbConn)
        {
            bool blnNewConn = false;
            long lngSeqNo = 0;
            string strSQLQuery;
            DataTable tblSeq = new DataTable("DataTable1");
            string strInsert = string.Empty;
            string strSQLInsert = string.Empty;
            // This flag starts false and is not reassigned in the method, so the Audit_Id column
            // and its value are added in every branch below.
            bool blnLRMEnableAuditTrail = false;
            try
            {
                // A supplied accessor is used as is and the caller owns its transaction. A null
                // one means this method creates the accessor and must commit or roll back itself,
                // which blnNewConn tracks.
                if (I_dbConn != null)
                {
                    blnNewConn = false;
                    oConn = I_dbConn;
                }
                else
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                    blnNewConn = true;
                }
                if (blnNewConn)
                {
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                }

                //Audit Trail for Add and Delete
                if (strIUDType.Trim() == "I")
                    lngSeqNo = 1;
                else if (strIUDType.Trim() == "U" || strIUDType.Trim() == "D")
                {
                    strSQLQuery = "";
                    // For updates and deletes, the next Sequence_Id continues the existing log for
                    // this group key and RM name. Inserts always start at 1.
                    strSQLQuery = "SELECT coalesce(MAX(Sequence_Id),0) AS 'Cnt' FROM "
                              + PELRORIO_DBN.Instance().DefinitionDBName
                              + "..RM_Group_Details_Log WITH(NOLOCK)";
                    strSQLQuery = strSQLQuery + " WHERE RM_Group_Key='"
                               + SqlText(I_RMGroup_Log.RM_Group_Key)
                               + "'";
                    strSQLQuery = strSQLQuery + " AND LTRIM(RTRIM(Rel_Manager_Name)) ='"
                              + SqlText(I_RMGroup_Log.Rel_Manager_Name)
                              + "'";

                    tblSeq = oConn.GetDataTable(strSQLQuery);
                    if (tblSeq.Rows.Count > 0)
                    {
                        // coalesce makes MAX return 0 when no log rows exist, so that case and a
                        // NULL both give 1. For example, a stored maximum of 3 gives lngSeqNo = 4.
                        // Any other type code leaves lngSeqNo at 0.
                        if ((tblSeq.Rows[0]["Cnt"] == null) || tblSeq.Rows[0]["Cnt"] == DBNull.Value || Convert.ToInt32(tblSeq.Rows[0]["Cnt"]) == 0)
                        {
                            lngSeqNo = 1;
                        }
                        else
                        {
                            lngSeqNo = Convert.ToInt64(tblSeq.Rows[0]["Cnt"].ToString()) + 1;
                        }
                    }
                }
                // Shared column list used by every branch. Each optional column appended here must
                // get its value appended at the same position in each branch's value list, or the
                // column count and order will not match.
                strInsert = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details_Log WITH(ROWLOCK) (RM_Group_Key,RM_Group_Name,RM_Key,Rel_Manager_Name";

                // RM_Entity_Id is written only for a positive entity id. For 0 or a negative id,
                // both the column and its value are left out.
                if (intEntityId > 0)
                {
                    strInsert += " ,RM_Entity_Id";
                }
                // These per-entity config flags are read again when each value list is built. The
                // column list and the value list therefore both depend on the config giving the
                // same answer both times.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableMainRMGroupHistory", intEntityId, ""))
                {
                    strInsert += " ,RMMainGroup_YN";
                }
                strInsert += " ,AutoMap_YN";
                if (!blnLRMEnableAuditTrail)
                {
                    strInsert += ",Audit_Id";
                }
                // Fixed audit columns. The five Audit_Misc columns are always written as empty
                // strings.
                strInsert += " ,IUDType,Old_New_Flag,Audit_Action_By,Audit_Action_At,Sequence_Id,Audit_Ip,Audit_Misc1,Audit_Misc2,Audit_Misc3,Audit_Misc4,Audit_Misc5";
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", intEntityId, ""))
                {
                    strInsert += ",RM_Id";
                }
                strInsert += ")";
                if (strIUDType.Trim() == "I")
                {
                    // Insert branch: writes the RM group values from I_RMGroup_Log as a single new
                    // row.
                    strSQLInsert = strInsert + " VALUES ( '" + SqlText(I_RMGroup_Log.RM_Group_Key) +
                                               "','" + SqlText(I_RMGroup_Log.RM_Group_Name) +
                                               "','" + SqlText(I_RMGroup_Log.RM_Key) +
                                               "','" + SqlText(I_RMGroup_Log.Rel_Manager_Name) + "'";
                    if (intEntityId > 0)
                    {
                        strSQLInsert = strSQLInsert + " ,'" + intEntityId.ToString() + "' ";
                    }
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableMainRMGroupHistory", intEntityId, ""))
                    {
                        strSQLInsert = strSQLInsert + " ,'" + SqlText(I_RMGroup_Log.strMainRMGroup_YN) + "'";
                    }
                    strSQLInsert = strSQLInsert + " ,'" + SqlText(I_RMGroup_Log.AutoMap_YN) + "'";
                    if (!blnLRMEnableAuditTrail)
                    {
                        // Audit_Id comes from DB_Com_Methods.GetNextValue for the log table, read
                        // through the same accessor and so inside the same transaction.
                        strSQLInsert = strSQLInsert + " ," + DB_Com_Methods.GetNextValue(oConn, "RM_Group_Details_Log", "Audit_Id").ToString();
                    }
                    // 'I' is the action and 'N' marks the row as the new image. The timestamp is a
                    // server date expression from DB_Com_Methods, not a client time, and the
                    // sequence number is written as a quoted literal.
                    strSQLInsert = strSQLInsert + ", 'I','N','" + SqlText(strAPUser) +
                        "'," + DB_Com_Methods.DBServerDateFunction() + " , '" + lngSeqNo + "','" + SqlText(strIPAddress) + "','','','','',''";
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", intEntityId, ""))
                    {
                        strSQLInsert = strSQLInsert + ",'" + SqlText(I_RMGroup_Log.RM_ID) + "'";
                    }
                    strSQLInsert += ")";
                }
                else if (strIUDType.Trim() == "U")
                {
                    strSQLInsert = "";
                    strSQLInsert += strInsert;
                    // Update branch, first statement: an INSERT ... SELECT that copies the group
                    // key and name from RM_Group_Master as the old image. RM_Key,
                    // Rel_Manager_Name, AutoMap_YN and the optional RMMainGroup_YN and RM_Id are
                    // written blank. The aliases only label the SELECT output; columns are matched
                    // by position.
                    strSQLInsert += "SELECT RM_Group_Key,RM_Group_Name,'' as RM_Key,'' as Rel_Manager_Name"; ;
                    if (intEntityId > 0)
                    {
                        // For the old row, RM_Entity_Id is read from RM_Group_Master rather than
                        // taken from intEntityId. The column is still included only when
                        // intEntityId is positive.
                        strSQLInsert += " ,RM_Entity_Id";
                    }
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableMainRMGroupHistory", intEntityId, ""))
                    {
                        strSQLInsert += " ,'' as RMMainGroup_YN";
                    }
                    strSQLInsert += " ,'' as AutoMap_YN";
                    if (!blnLRMEnableAuditTrail)
                    {
                        // The old row gets its own Audit_Id from a separate GetNextValue call,
                        // made before the one for the new row.
                        strSQLInsert = strSQLInsert + "," + DB_Com_Methods.GetNextValue(oConn, "RM_Group_Details_Log", "Audit_ID").ToString() + " As Audit_ID";
                    }
                    strSQLInsert = strSQLInsert + ", 'U' As IUDType,'O' As Old_New_Flag, '"
                                + SqlText(strAPUser.Trim()) + "' As AuditActionBy, "
                                + DB_Com_Methods.DBServerDateFunction() + " As AuditActionAt, '"
                                + lngSeqNo + "' As SequenceId, '"
                                + SqlText(strIPAddress) + " '  As AuditIp, '' As AuditMisc1, '' As AuditMisc2, '' As AuditMisc3, '' As AuditMisc4, '' As AuditMisc5";
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", intEntityId, ""))
                    {
                        strSQLInsert += ",'' as RM_Id";
                    }
                    // DB_Com_Methods.WNLC supplies the table hint text. The SELECT produces one
                    // old row per RM_Group_Master row with this key, and none if the key is
                    // missing.
                    strSQLInsert = strSQLInsert + " FROM "
                                                + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master "
                                                + DB_Com_Methods.WNLC() + " WHERE RM_Group_Key= '"
                                                + SqlText(I_RMGroup_Log.RM_Group_Key) + "' ";

                    // The old row is written before the new one. This statement's result is not
                    // checked; only the new-row insert below decides the return value.
                    oConn.ExecuteSQL(strSQLInsert);

                    // Update branch, second statement: the new image, built like the insert branch
                    // but flagged 'U','N'. It uses the same lngSeqNo as the old row, so both rows
                    // share a Sequence_Id.
                    strSQLInsert = strInsert + " VALUES ( '" + SqlText(I_RMGroup_Log.RM_Group_Key) +
                                                 "','" + SqlText(I_RMGroup_Log.RM_Group_Name) +
                                                 "','" + SqlText(I_RMGroup_Log.RM_Key) +
                                                 "','" + SqlText(I_RMGroup_Log.Rel_Manager_Name) + "'";
                    if (intEntityId > 0)
                    {
                        strSQLInsert = strSQLInsert + " ,'" + intEntityId.ToString() + "' ";
                    }
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableMainRMGroupHistory", intEntityId, ""))
                    {
                        strSQLInsert = strSQLInsert + " ,'" + SqlText(I_RMGroup_Log.strMainRMGroup_YN) + "'";
                    }
                    strSQLInsert = strSQLInsert + " ,'" + SqlText(I_RMGroup_Log.AutoMap_YN) + "'";
                    if (!blnLRMEnableAuditTrail)
                    {
                        strSQLInsert = strSQLInsert + " ," + DB_Com_Methods.GetNextValue(oConn, "RM_Group_Details_Log", "Audit_Id").ToString();
                    }
                    strSQLInsert = strSQLInsert + ", 'U','N','" + SqlText(strAPUser) +
                                              "', " + DB_Com_Methods.DBServerDateFunction() + " , '" + lngSeqNo + "','" + SqlText(strIPAddress) + "','','','','',''";
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", intEntityId, ""))
                    {
                        strSQLInsert = strSQLInsert + ",'" + SqlText(I_RMGroup_Log.RM_ID) + "'";
                    }
                    strSQLInsert += ")";

                }
                else if (strIUDType.Trim() == "D")
                {
                    // Delete branch: one row with the supplied values, flagged 'D','O', meaning
                    // the row as it was before removal.
                    strSQLInsert = strInsert + " VALUES ( '" + SqlText(I_RMGroup_Log.RM_Group_Key) +
                                                 "','" + SqlText(I_RMGroup_Log.RM_Group_Name) +
                                                 "','" + SqlText(I_RMGroup_Log.RM_Key) +
                                                 "','" + SqlText(I_RMGroup_Log.Rel_Manager_Name) + "'";
                    if (intEntityId > 0)
                    {
                        strSQLInsert = strSQLInsert + " ,'" + intEntityId.ToString() + "' ";
                    }
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableMainRMGroupHistory", intEntityId, ""))
                    {
                        strSQLInsert = strSQLInsert + " ,'" + SqlText(I_RMGroup_Log.strMainRMGroup_YN) + "'";
                    }
                    strSQLInsert = strSQLInsert + " ,'" + SqlText(I_RMGroup_Log.AutoMap_YN) + "'";
                    if (!blnLRMEnableAuditTrail)
                    {
                        strSQLInsert = strSQLInsert + " ," + DB_Com_Methods.GetNextValue(oConn, "RM_Group_Details_Log", "Audit_Id").ToString();
                    }
                    strSQLInsert = strSQLInsert + " ,'D','O','"
                                               + SqlText(strAPUser) + "', " + DB_Com_Methods.DBServerDateFunction() + " , '" + lngSeqNo + "','" + SqlText(strIPAddress) + "','','','','',''";
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", intEntityId, ""))
                    {
                        strSQLInsert = strSQLInsert + ",'" + SqlText(I_RMGroup_Log.RM_ID) + "'";
                    }
                    strSQLInsert += ")";
                }

                // Commits only when this method opened the transaction; a caller-supplied accessor
                // is left for the caller to commit. A false result rolls back the method's own
                // transaction and returns false.
                if (oConn.ExecuteSQL(strSQLInsert))
                {
                    if (blnNewConn)
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    }
                    return true;
                }
                else
                {

                    if (blnNewConn)
                    {
                        oConn.RollBackTransaction(true);
                    }
                    return false;
                }
            }
            catch (Exception Exp)
            {
                // Rolls back only its own transaction. The error is rethrown as a FaultException
                // carrying the innermost exception's message.
                if (blnNewConn)
                {
                    oConn.RollBackTransaction(true);
                }
                throw new FaultException(Exp.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Loads the distinct customer mappings of one RM group where Access_Type is 'Y' into
        /// O_dtCustomerMap. Returns true when at least one row comes back. No transaction is
        /// opened, and a supplied accessor replaces oConn for later calls.
        /// </summary>
        public bool DB_Customer_Data_For_RMGroup(string i_strRMGrpName, string StoreIDFieldsInLRCMappingTables, ref DataTable O_dtCustomerMap, IFINIQDBAccess I_dbConn)
        {
            bool blnRecordFound = false;
            string strSQLQuery = null;
            try
            {

                if (I_dbConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                else
                    oConn = I_dbConn;

                strSQLQuery = "SELECT Distinct Customer_Name,RM_GS_Type,Customer_GS_Type,RM_Group_Name,Customer_Group_Name,Access_Type,Valid_From,Valid_To";
                // CustomerId is selected only when the flag is exactly "Y" or "YES". The
                // comparison is case-sensitive, so "y" or "Yes" leave the column out.
                if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                {
                    strSQLQuery += ",CustomerId";
                }
                strSQLQuery += " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map " + DB_Com_Methods.WNLC();
                strSQLQuery += " WHERE RM_Group_Name='" + SqlText(i_strRMGrpName) + "' AND Access_Type='Y'";

                // The out table is replaced by the query result whether or not rows are found.
                O_dtCustomerMap = oConn.GetDataTable(strSQLQuery);
                if (O_dtCustomerMap.Rows.Count > 0)
                {
                    blnRecordFound = true;
                }
                else
                {
                    blnRecordFound = false;
                }
            }
            catch (Exception Exp)
            {
                throw new FaultException(Exp.GetBaseException().Message);
            }
            return blnRecordFound;
        }

        /// <summary>
        /// For each RM_Map entry, it finds the logins mapped to that entry's RM group that have no
        /// mapping to the entry's RM name yet. It then inserts a Login_RM_Map row for each such
        /// login with a new LRM_ID, and also a Login_RM_Map_Log row unless
        /// InsertAuditTrailForAutoLRCMapping is "Y". Returns true when either flag is set at the
        /// end.
        /// </summary>
        public bool DB_Update_Mapping(string I_strRMGrpKey,
                                       PelroRio.DataContracts.Static.RM_Map[] I_udtRMMap,
                                       string strAPUser,
                                       string strHostName, string StoreIDFieldsInLRCMappingTables,
                                       string EnableGroupBasedAutoLRMap,
                                        string InsertAuditTrailForAutoLRCMapping,
                                       IFINIQDBAccess I_dbConn)
        {
            bool blnRetVal = false;
            bool blnNewConn = false;
            DataTable dtRelManagerName = null;
            DataRow drRM_GS2_Name = null;
            long i = 0;
            bool blnLRMDataAdded = false;
            bool blnLRMGroupDataAdded = false;
            long lngLRMId = 0;
            string strSQLQuery = null;
            try
            {

                // Same ownership rule as the audit method: the transaction is begun and ended here
                // only when this method created the accessor.
                if (I_dbConn != null)
                {
                    blnNewConn = false;
                    oConn = I_dbConn;
                }
                else
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                    blnNewConn = true;
                }
                if (blnNewConn)
                {
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                }

                strSQLQuery = "";
                i = 0;
                // An empty array never enters the loop, so both flags stay false; the method's own
                // transaction is rolled back and false is returned. A null array throws and
                // surfaces as a FaultException.
                for (; i <= I_udtRMMap.Length - 1; i++)
                {
                    strSQLQuery = "SELECT DISTINCT (LoginID),RM_Group_Key,RM_Parent_Group_Key";
                    strSQLQuery = strSQLQuery + " From " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map with(NOLOCK)";
                    strSQLQuery = strSQLQuery + " WHERE RM_Group_key = '" + SqlText(I_udtRMMap[i].RM_Group_Key) + "'";
                    // With group-based auto mapping on ("Y" or "YES"), only rows whose RM_GS_Type
                    // is 'G' serve as sources. The inserted rows are then also tagged 'G'.
                    if (EnableGroupBasedAutoLRMap == "Y" || EnableGroupBasedAutoLRMap == "YES")
                    {
                        strSQLQuery += " AND RM_GS_Type = 'G'";
                    }
                    // The NOT IN subquery drops any login that already maps to this RM name under
                    // any group, so running this again for the same RM adds no duplicate rows.
                    strSQLQuery = strSQLQuery + " AND LoginID NOT IN(SELECT DISTINCT(LoginID) From " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map with(NOLOCK) WHERE LTRIM(RTRIM(Rel_Manager_Name)) = '" + SqlText(I_udtRMMap[i].RM_Manager_Name) + "')";
                    strSQLQuery += " GROUP BY LoginID,Rel_Manager_Name, RM_Group_key , RM_Parent_Group_Key";

                    dtRelManagerName = oConn.GetDataTable(strSQLQuery);

                    // An empty result means there is nothing to add for this entry. The else
                    // branch counts that as success for both flags.
                    if (dtRelManagerName != null && dtRelManagerName.Rows.Count > 0)
                    {
                        foreach (DataRow drRelManagerName in dtRelManagerName.Rows)
                        {
                            //Get the next sequence number
                            drRM_GS2_Name = drRelManagerName;


                            // Each new mapping row gets its own LRM_ID. The same id is written to
                            // the log row so the two rows can be matched.
                            lngLRMId = DB_Com_Methods.GetNextValue(oConn, "Login_RM_Map", "LRM_ID");
                            strSQLQuery = "";
                            strSQLQuery = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map with(ROWLOCK)(LoginID,Rel_Manager_Name,RM_Group_Key,RM_Parent_Group_Key,LRM_ID";
                            if (EnableGroupBasedAutoLRMap == "Y" || EnableGroupBasedAutoLRMap == "YES")
                            {
                                strSQLQuery += ",RM_GS_Type";
                            }
                            if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                            {
                                strSQLQuery += ",RM_Id";
                            }
                            // Each new row copies the login and group keys from the source row and
                            // takes the RM name, and optionally RM_Id, from the current map entry.
                            strSQLQuery = strSQLQuery + ") SELECT '"
                                                + SqlText(drRM_GS2_Name["LoginID"])
                                                + "','" + SqlText(I_udtRMMap[i].RM_Manager_Name) + "','"
                                                + SqlText(drRM_GS2_Name["RM_Group_Key"])
                                                + "','" + SqlText(drRM_GS2_Name["RM_Parent_Group_Key"])
                                                + "'," + lngLRMId.ToString();
                            if (EnableGroupBasedAutoLRMap == "Y" || EnableGroupBasedAutoLRMap == "YES")
                            {
                                strSQLQuery += ",'G'";
                            }
                            if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                            {
                                strSQLQuery = strSQLQuery + ",'" + SqlText(I_udtRMMap[i].RM_ID) + "'";
                            }
                            if (oConn.ExecuteSQL(strSQLQuery))
                            {
                                blnLRMDataAdded = true;
                                // When this setting is exactly "Y", the log insert is skipped and
                                // the next login is processed. Any other value, including null,
                                // writes the log row.
                                if ( InsertAuditTrailForAutoLRCMapping == "Y")
                                {
                                    continue;
                                }
                                //Write the Audit
                                strSQLQuery = "";
                                strSQLQuery = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map_Log with(ROWLOCK) (LoginID,Rel_Manager_Name,RM_Group_Key,RM_Parent_Group_Key,LRM_Id,Audit_Id,IUDType,Old_New_Flag,Audit_Action_By,Audit_Action_At,Sequence_Id,Audit_Ip,Audit_Misc1,Audit_Misc2,Audit_Misc3,Audit_Misc4,Audit_Misc5";
                                if (EnableGroupBasedAutoLRMap == "Y" || EnableGroupBasedAutoLRMap == "YES")
                                {
                                    strSQLQuery += ",RM_GS_Type";
                                }
                                if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                                {
                                    strSQLQuery += ",RM_Id";
                                }
                                // The log row is written as an insert ('I','N') with Sequence_Id
                                // 1. It uses the GETDATE() server time and records strHostName in
                                // Audit_Ip.
                                strSQLQuery = strSQLQuery + ") VALUES ( '"
                                            + SqlText(drRM_GS2_Name["LoginID"])
                                            + "','" + SqlText(I_udtRMMap[i].RM_Manager_Name) + "','"
                                            + SqlText(drRM_GS2_Name["RM_Group_Key"])
                                            + "','" + SqlText(drRM_GS2_Name["RM_Parent_Group_Key"])
                                            + "'," + lngLRMId.ToString()
                                            + "," + DB_Com_Methods.GetNextValue(oConn, "Login_RM_Map_Log", "Audit_Id").ToString()
                                            + ",'I','N','"
                                            + SqlText(strAPUser) + "', GETDATE(),1,'" + SqlText(strHostName) + "','','','','',''";
                                if (EnableGroupBasedAutoLRMap == "Y" || EnableGroupBasedAutoLRMap == "YES")
                                {
                                    strSQLQuery += ",'G'";
                                }
                                if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                                {
                                    strSQLQuery = strSQLQuery + ",'" + SqlText(I_udtRMMap[i].RM_ID) + "'";
                                }
                                strSQLQuery += ")";
                                // A failed log insert clears blnLRMDataAdded and stops this
                                // entry's logins. The check after the inner loop then stops the
                                // outer loop as well.
                                if (oConn.ExecuteSQL(strSQLQuery))
                                {
                                    blnLRMDataAdded = true;
                                    blnLRMGroupDataAdded = true;
                                    continue;
                                }
                                else
                                {
                                    blnLRMDataAdded = false;
                                    break;
                                }
                            }
                            else
                            {
                                // A failed mapping insert also clears the flag and stops
                                // processing.
                                blnLRMDataAdded = false;
                                break;
                            }
                        }
                    }

                    else
                    {
                        blnLRMGroupDataAdded = true;
                        blnLRMDataAdded = true;
                    }
                    if (!blnLRMDataAdded)
                        break;
                }
                // With its own transaction, the method commits when either flag is set and rolls
                // back otherwise. blnNewConn is then cleared so the catch block will not try to
                // roll back a finished transaction.
                if (blnNewConn)
                {
                    if (blnLRMGroupDataAdded)
                    {
                        blnRetVal = true;
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    }
                    else if (blnLRMDataAdded)
                    {
                        blnRetVal = true;
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                    }
                    blnNewConn = false;
                }
                else
                {
                    // With a caller's accessor, only the return value is set; committing or
                    // rolling back is left to the caller.
                    if (blnLRMGroupDataAdded)
                    {
                        blnRetVal = true;
                    }
                    else if (blnLRMDataAdded)
                    {
                        blnRetVal = true;
                    }
                }
            }
            catch (Exception Exp)
            {
                // Rolls back only when the transaction is still open and owned here. The error is
                // rethrown as a FaultException.
                if (blnNewConn)
                {
                    oConn.RollBackTransaction(true);
                }
                throw new FaultException(Exp.GetBaseException().Message);
            }
            return blnRetVal;
        }

        /// <summary>
        /// Builds, but does not run, a SELECT ... INTO #Temp_RCMap. It collects the active
        /// customers of an RM group for one entity that are not yet mapped to the given RM name,
        /// with new validity dates, creator fields and the RM identity for each. The caller must
        /// run the text on a connection that can then read the temp table.
        /// </summary>
        private string Get_SQL_For_Customer_RM_Mapping(string I_strRMGroupName,
                                                        string I_strRelManagerName,
                                                        string I_strRMId,
                                                        long intEntityId,
                                                        string strAPUser, String EnableCustomerRMMapHistory, string StoreIDFieldsInLRCMappingTables)
        {
            try
            {

                string strSQL = null;
                strSQL = "SELECT DISTINCT Customer_Group_Name,Customer_Name,CD.CustomerId,";
                strSQL += "RM_GS_Type,Customer_GS_Type,Access_Type ,";
                // The new mapping is valid from the current server date to ten years later, both
                // converted to NVarchar(11) text.
                strSQL += "Convert(NVarchar(11),GetDate()) as valid_From, Convert(NVarchar(11),Dateadd(yy,10,GetDate()) ) as Valid_To,";
                strSQL = strSQL + "'" + SqlText(strAPUser) + "' AS Created_By,GetDate() as Created_At,";
                if (EnableCustomerRMMapHistory == "Y")
                {
                    strSQL += "'Y' AS MainRM_YN,";
                }
                strSQL = strSQL + "'" + SqlText(I_strRMGroupName) + "' AS RM_Group_Name,'" + SqlText(I_strRelManagerName) + "' as Rel_Manager_Name";
                if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                {
                    strSQL = strSQL + ",'" + SqlText(I_strRMId) + "' AS RM_Id";
                }
                // INTO creates the session temp table from this SELECT. It fails if #Temp_RCMap
                // already exists on that connection.
                strSQL += " INTO #Temp_RCMap";
                strSQL = strSQL + " From " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map RCGM " + DB_Com_Methods.WNLC();
                // Customer_Segment is joined by customer group name. The WHERE clause below also
                // filters on cs.cs_entity_id, so rows without a matching segment are dropped.
                strSQL = strSQL + " LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment cs " + DB_Com_Methods.WNLC();
                strSQL += " ON rcgm.customer_group_name = cs.Group_Name ";
                strSQL = strSQL + " INNER JOIN " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD " + DB_Com_Methods.WNLC();
                strSQL += " ON ";
                // With ID storage on, customers are matched on CustomerId; otherwise they are
                // matched on customer name.
                if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                {
                    strSQL += " RCGM.CustomerId = CD.CustomerId  ";
                }
                else
                {
                    strSQL += " RCGM.Customer_Name = CD.CustomerName ";
                }
                strSQL = strSQL + "Where CD.Customer_Entity_Id = " + intEntityId.ToString();
                strSQL += "AND CD.CustomerActivationFlag=0 AND DisabledFlag=0";
                strSQL += "AND Access_Type='Y'";
                strSQL = strSQL + "AND RM_Group_Name = '" + SqlText(I_strRMGroupName) + "'";
                strSQL = strSQL + "AND cs.cs_entity_id=" + intEntityId.ToString();
                // A customer is kept only when it is in neither exclusion list. The first list
                // holds customers already mapped to this RM in this group through a non-empty
                // customer group. The second holds those mapped directly, with an empty or NULL
                // customer group.
                strSQL += "AND (";
                strSQL += "     CD.CustomerId NOT IN(";
                strSQL += "                 select distinct CD.CustomerID";
                strSQL = strSQL + "                 from " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map rcg " + DB_Com_Methods.WNLC() + ", " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment cs " + DB_Com_Methods.WNLC();
                strSQL = strSQL + "                       ," + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD " + DB_Com_Methods.WNLC();
                strSQL += "                 Where rcg.Customer_Group_Name = cs.Group_Name";
                strSQL = strSQL + "                 and cs_entity_id=" + intEntityId.ToString();
                strSQL = strSQL + "                 and LTRIM(RTRIM(Rel_Manager_Name)) = '" + SqlText(I_strRelManagerName) + "'";
                strSQL = strSQL + "                 AND RM_Group_Name ='" + SqlText(I_strRMGroupName) + "'";
                strSQL += "                 And Not Customer_Group_Name Is Null And Len(Customer_Group_Name) > 0";
                strSQL += "                 AND rcg.Customer_Name=cd.CustomerName";
                strSQL = strSQL + "                 AND cd.customer_entity_id=" + intEntityId.ToString();
                strSQL += "                 AND CD.CustomerActivationFlag=0 AND DisabledFlag=0";
                strSQL += "                 )";
                strSQL += "     AND";
                strSQL += "         CD.CustomerId NOT IN (";
                strSQL = strSQL + "                 SELECT DISTINCT cd.customerid FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map rcg " + DB_Com_Methods.WNLC() + ", " + PELRORIO_DBN.Instance().CustomerDbName + "..customerdetails cd " + DB_Com_Methods.WNLC();
                strSQL = strSQL + "                 WHERE LTRIM(RTRIM(rcg.Rel_Manager_Name)) = '" + SqlText(I_strRelManagerName) + "'";
                strSQL = strSQL + "                 AND rcg.RM_Group_Name = '" + SqlText(I_strRMGroupName) + "'";
                strSQL += "                 AND (rcg.Customer_Group_Name IS NULL OR Len(rcg.Customer_Group_Name) < 1)";
                strSQL += "                 AND rcg.Customer_Name=cd.CustomerName";
                strSQL = strSQL + "                 AND cd.customer_entity_id=" + intEntityId.ToString();
                strSQL += "                 AND CD.CustomerActivationFlag=0 AND DisabledFlag=0";
                strSQL += "                  )";
                strSQL += "      )";
                // The GROUP BY columns must cover the non-aggregated columns in the select list.
                // The optional MainRM_YN and RM_Id group columns follow the same flags as the
                // select list.
                strSQL += "GROUP BY rcgm.Customer_Group_Name,rcgm.Customer_Name,rcgm.RM_Group_Name,rcgm.Rel_Manager_Name,rcgm.RM_GS_Type ,";
                strSQL += "rcgm.Customer_GS_Type , rcgm.Access_Type, rcgm.Valid_From, rcgm.Valid_To, rcgm.Valid_From, rcgm.Valid_To, rcgm.Created_By, rcgm.Created_At";
                if (EnableCustomerRMMapHistory == "Y")
                {
                    strSQL += ", rcgm.MainRM_YN";
                }
                strSQL += ", CD.CustomerId";
                if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                {
                    strSQL += ",RM_Id";
                }
                // Errors while building the text are rethrown as a FaultException. Errors from
                // running the SQL come later, at the caller's execution.
                return strSQL;
            }
            catch (Exception Exp)
            {
                throw new FaultException(Exp.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Searches RM_Group_Master for groups of one entity whose name contains str, ordered by
        /// name. Both values are bound as parameters.
        /// </summary>
        internal DataTable Get_FindRMGroup(string strEntityID, string str)
        {
            try
            {
                // Always creates a new accessor and stores it in oConn, replacing whatever a
                // previous call left there.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] PartnerArr = new IDbDataParameter[2];
                // strSQL here is a shared StringBuilder field, replaced with a new builder on each
                // call.
                strSQL = new StringBuilder();

                strSQL.AppendLine("SELECT RM_Group_Key,RM_Group_Name FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master WITH(NOLOCK) WHERE RM_Entity_Id=@strEntityID and RM_Group_Name LIKE @str" +
                    "  ORDER BY RM_Group_Name");


                PartnerArr[0] = oConn.GetINParameter("@strEntityID", strEntityID, System.Data.DbType.String);
                // The search text goes through Core_String.gFixSQLString and is then wrapped in %
                // wildcards, so "ab" matches any name containing ab.
                PartnerArr[1] = oConn.GetINParameter("@str", "%" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(str) + "%", System.Data.DbType.String);

                return oConn.GetDataTable(strSQL.ToString(), PartnerArr);
            }
            catch (Exception ex)
            {
                // Unlike most methods here, failures are rethrown as a plain Exception with only
                // the top-level message.
                throw new Exception(ex.Message.ToString());
            }

        }
        /// <summary>
        /// Searches active dealers (DealerActivationFlag = 0) of one entity by name in the DCD
        /// database. It uses the same wildcard and parameter pattern as Get_FindRMGroup.
        /// </summary>
        internal DataTable DB_Find_RM_List(string strEntityID, string str)
        {
            try
            {
                // The accessor comes from the DCD database, not the definition database. Methods
                // that reuse oConn afterwards will run against this connection.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                IDbDataParameter[] PartnerArr = new IDbDataParameter[2];
                strSQL = new StringBuilder();

                strSQL.AppendLine("SELECT DealerId,DealerName FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails" +
                    " WITH(NOLOCK) WHERE Dealer_Entity_Id =@strEntityID AND DealerName LIKE @str" +
                    " AND DealerActivationFlag = 0 ORDER BY DealerName");

                PartnerArr[0] = oConn.GetINParameter("@strEntityID", strEntityID, System.Data.DbType.String);
                PartnerArr[1] = oConn.GetINParameter("@str", "%" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(str) + "%", System.Data.DbType.String);

                return oConn.GetDataTable(strSQL.ToString(), PartnerArr);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message.ToString());
            }
        }

        /// <summary>
        /// Get RM Key
        /// </summary>
        internal DataTable GetRM_Key(string I_strGroupKey, string I_strRMName)
        {
            DataTable dtTemp = new DataTable("DataTable1");
            try
            {
                // The same query as isRMExist, but it returns the rows, so the caller gets the
                // RM_Key values rather than a yes or no. The trimmed-name comparison applies here
                // too.
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                StringBuilder dbSQLQuery = new StringBuilder();
                dbSQLQuery.AppendLine(" SELECT RM_Key from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Details WITH(NOLOCK) ");
                dbSQLQuery.AppendLine(" WHERE RM_Group_Key='" + SqlText(I_strGroupKey) + "'");
                dbSQLQuery.AppendLine(" AND LTRIM(RTRIM(Rel_Manager_Name))='" + SqlText(I_strRMName) + "'");

                return oConn.GetDataTable(dbSQLQuery.ToString());
            }
            catch (Exception Exp)
            {
                throw new FaultException(Exp.GetBaseException().Message);
            }
        }

        /// <summary>
        /// RM Mapping Exist
        /// </summary>
        internal DataTable CheckRMMappingExists(string I_strGroupKey)
        {
            DataTable dtTemp = new DataTable("DataTable1");
            try
            {
                // Reuses the shared oConn when one is set, as in isRMExist.
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                StringBuilder dbSQLQuery = new StringBuilder();
                dbSQLQuery.AppendLine(" SELECT RM_Key from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Details WITH(NOLOCK) ");
                dbSQLQuery.AppendLine(" WHERE RM_Group_Key='" + SqlText(I_strGroupKey) + "'");

                // Returns the RM_Key of every RM in the group; an empty table means the group has
                // no RMs.
                return oConn.GetDataTable(dbSQLQuery.ToString());
            }
            catch (Exception Exp)
            {
                throw new FaultException(Exp.GetBaseException().Message);
            }
        }

    }
}
