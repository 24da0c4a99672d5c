/*
 * Builds and runs SQL queries that read RM group rows from RM_Group_Master, one method per level:
 * root groups whose parent key is NULL or blank, groups whose parent key is set, and groups
 * left-joined to their RM_Group_Details rows. Three search methods repeat these levels but keep
 * only groups tied to a Rel_Manager_Name that contains a given text. Each method puts a new
 * accessor in the shared field oConn and a new StringBuilder in strSQl_Level0, 1 or 2. It then
 * appends the SELECT, FROM, WHERE and ORDER BY pieces in that order and returns the DataTable from
 * GetDataTable. Any exception comes back to the caller as a FaultException that carries only the
 * innermost message.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;


namespace PelroRio.Services.DB_Provider.DB_PelroRio_Mapping
{
    public partial class DB_PelroRio_Mapping
    {

        #region "-=  D B _ G E T _ R M G R O U P S _ 0  =-"

        /// <summary>
        /// Returns the root RM groups of one entity, meaning rows whose RM_Parent_Group_Key is NULL
        /// or only spaces. Entity 0 gets no special handling here and matches only rows stored with
        /// RM_Entity_Id = 0. When I_blnGetTargetDetails is true, two target columns are added, with
        /// NULL mapped to '' and to 0.
        /// </summary>
        public DataTable DB_Get_RMGroups_0(long I_EntityId = 0, bool I_blnGetTargetDetails = false, string I_sRMName = "", string RMGroupSetupDisplayOrderKey = "")

        {

            try
            {

                // A new builder goes into the instance field on every call, so no text carries
                // over from an earlier call. Concurrent calls on the same instance write to this
                // same field.
                strSQl_Level0 = new StringBuilder();

                // The accessor is also kept in the shared field oConn, and the method uses it both
                // to create parameters and to run the query.
                oConn = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.DefinitionDBName);

                strSQl_Level0.Append("SELECT RMM.RM_Group_Key, RMM.RM_Group_Name, RMM.RM_Parent_Group_key");

                if (I_blnGetTargetDetails)
                {
                    // The leading comma extends the SELECT list begun above, so this piece must be
                    // appended before the FROM clause.
                    strSQl_Level0.Append(
                        ",ISNULL(RMM.RGM_Target_Profit_Frequency,'') RGM_Target_Profit_Frequency, ISNULL(RMM.RGM_Target_Profit_Value,0) RGM_Target_Profit_Value");
                }

                // RTRIM(LTRIM(...)) = '' treats a parent key of '   ' the same as NULL, so such a
                // group counts as a root.
                strSQl_Level0.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Master RMM ").Append(DB_Com_Methods.WNLC()).Append(" WHERE(RM_Entity_Id = ").Append(I_EntityId).Append(") AND ((RM_Parent_Group_Key IS NULL) OR (RTRIM(LTRIM(RM_Parent_Group_Key)) = ''))");

                // The comparison is exact and case-sensitive. Only "RM GROUP" sorts by group name
                // first; "rm group", "" or any other value sorts by parent key.
                if (RMGroupSetupDisplayOrderKey == "RM GROUP")
                {
                    strSQl_Level0.Append(" ORDER BY RMM.RM_Group_Name, RMM.RM_Group_Key, RMM.RM_Parent_Group_Key");
                }
                else
                {
                    strSQl_Level0.Append(" ORDER BY RMM.RM_Parent_Group_Key, RMM.RM_Group_Key, RMM.RM_Group_Name");
                }

                // The entity id is also bound as the string parameter @I_EntityId, while the SQL
                // text built above holds the number directly.
                IDbDataParameter[] Parms = new IDbDataParameter[1];
                Parms[0] = oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);

                return oConn.GetDataTable(strSQl_Level0.ToString(), Parms);

            }

            catch (Exception strExep)
            {
                // GetBaseException walks down to the innermost exception, so the caller gets only
                // that message, such as a database error text, and not the messages of any
                // wrapping exceptions.
                throw new System.ServiceModel.FaultException(strExep.GetBaseException().Message);
            }
        }

        #endregion

        #region "-=  D B _ G E T _ R M G R O U P S _ 1  =-"

        /// <summary>
        /// Same query shape as DB_Get_RMGroups_0 but for the opposite set: groups whose parent key
        /// is neither NULL nor blank. For one entity, the two methods split RM_Group_Master rows
        /// with no overlap.
        /// </summary>
        public DataTable DB_Get_RMGroups_1(long I_EntityId = 0, bool I_blnGetTargetDetails = false, string I_sRMName = "", string RMGroupSetupDisplayOrderKey = "")

        {

            try
            {

                strSQl_Level1 = new StringBuilder();

                oConn = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.DefinitionDBName);

                strSQl_Level1.Append("SELECT RMM.RM_Group_Key, RMM.RM_Group_Name, RMM.RM_Parent_Group_key");

                if (I_blnGetTargetDetails)
                {
                    strSQl_Level1.Append(
                        ",ISNULL(RMM.RGM_Target_Profit_Frequency,'') RGM_Target_Profit_Frequency, ISNULL(RMM.RGM_Target_Profit_Value,0) RGM_Target_Profit_Value");
                }

                // Both tests are joined with AND, so a parent key of '  ' is left out here and
                // returned by the level 0 method instead.
                strSQl_Level1.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Master RMM ").Append(DB_Com_Methods.WNLC()).Append(" WHERE (RM_Entity_Id = ").Append(I_EntityId).Append(") AND ((RM_Parent_Group_Key IS NOT NULL) AND (RTRIM(LTRIM(RM_Parent_Group_Key)) <> ''))");

                // With the default ordering, rows are sorted by parent key first, so all children
                // of one parent come out next to each other.
                if (RMGroupSetupDisplayOrderKey == "RM GROUP")
                {
                    strSQl_Level1.Append(" ORDER BY RMM.RM_Group_Name, RMM.RM_Group_Key, RMM.RM_Parent_Group_Key");
                }
                else
                {
                    strSQl_Level1.Append(" ORDER BY RMM.RM_Parent_Group_Key, RMM.RM_Group_Key, RMM.RM_Group_Name");
                }

                IDbDataParameter[] Parms = new IDbDataParameter[1];
                Parms[0] = oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);

                return oConn.GetDataTable(strSQl_Level1.ToString(), Parms);

            }


            catch (Exception strExep)
            {
                throw new System.ServiceModel.FaultException(strExep.GetBaseException().Message);
            }
        }

        #endregion

        #region "-=  D B _ G E T _ R M G R O U P S _ 2  =-"

        /// <summary>
        /// Returns groups together with their RMs. Each RM_Group_Master row is paired with each
        /// matching RM_Group_Details row, or appears once with RM_Key and Rel_Manager_Name set to
        /// '' when it has none. Unlike levels 0 and 1, an entity id of 0 adds no entity filter, so
        /// groups of all entities come back.
        /// </summary>
        public DataTable DB_Get_RMGroups_2(long I_EntityId = 0, bool I_blnGetTargetDetails = false, string I_sRMName = "", string StoreIDFieldsInLRCMappingTables = "", string ShowDeactivatedRMsInMappingList = "", string RMGroupSetupDisplayOrderKey = "")

        {

            try
            {
                strSQl_Level2 = new StringBuilder();
                oConn = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.DefinitionDBName);

                strSQl_Level2.Append(
                    "Select RMM.RM_Group_Key, RMM.RM_Group_Name, RMM.RM_Parent_Group_key, ISNULL(RMD.RM_Key, '') AS RM_Key, ISNULL(RMD.Rel_Manager_Name,'') AS Rel_Manager_Name ");
                // Only the exact strings "Y" or "YES" read the RM_ID column. Any other value, such
                // as "y" or "", gives a constant 0 under the same name, so callers see the same
                // column set either way.
                if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                {
                    strSQl_Level2.Append(",RM_ID");
                }
                else
                {
                    strSQl_Level2.Append(", 0 AS RM_ID");
                }

                // The FROM, join and ON pieces must stay in this order, because the optional
                // dealer test below extends the ON clause rather than adding a WHERE.
                strSQl_Level2.Append(" From ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Master RMM ").Append(DB_Com_Methods.WNLC());
                strSQl_Level2.Append(" LEFT OUTER JOIN ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Details RMD ").Append(DB_Com_Methods.WNLC());
                strSQl_Level2.Append(" ON RMM.RM_Group_Key = RMD.RM_Group_Key");

                // This condition becomes part of the LEFT OUTER JOIN's ON clause, so a group whose
                // RMs are all filtered out is still returned once, with empty RM_Key and
                // Rel_Manager_Name. Only the exact value "N" turns it on.
                if (ShowDeactivatedRMsInMappingList == "N")
                {
                    strSQl_Level2.Append(" AND Rel_Manager_Name IN");
                    strSQl_Level2.Append(" (");
                    // RMs are matched to dealers by name. An RM row stays joined only when its
                    // Rel_Manager_Name equals a DealerName with DealerActivationFlag = 0 in the
                    // DCD database.
                    strSQl_Level2.Append(" SELECT DealerName");
                    strSQl_Level2.Append(" FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealerDetails ").Append(DB_Com_Methods.WNLC());
                    strSQl_Level2.Append("   Where DealerActivationFlag = 0");

                    // With a non-zero entity, the dealer list is narrowed to that entity; with 0,
                    // dealers of every entity are considered.
                    if (I_EntityId != 0 && I_EntityId.ToString().Trim().Length > 0)
                    {
                        // Added for Entity based deactivation if required
                        strSQl_Level2.Append(" AND Dealer_Entity_Id =").Append(I_EntityId);
                    }

                    // Closes the IN subquery. It sits inside this branch so the parentheses
                    // balance only when the subquery was opened.
                    strSQl_Level2.Append(" )");
                }

                // This WHERE follows the whole join, so it filters on the master row's entity;
                // with I_EntityId = 0 it is left out.
                if (I_EntityId != 0 && I_EntityId.ToString().Trim().Length > 0)
                {
                    strSQl_Level2.Append(" WHERE RM_Entity_Id=").Append(I_EntityId);
                }

                if (RMGroupSetupDisplayOrderKey == "RM GROUP")
                {
                    // In this ordering the RM name is the second key, so the RMs of each group
                    // name come out in alphabetical order.
                    strSQl_Level2.Append(" Order By RMM.RM_Group_Name,RMD.Rel_Manager_Name,").Append("RMM.RM_Group_Key,RMM.RM_Parent_Group_Key");
                }
                else
                {
                    strSQl_Level2.Append(" Order By RMM.RM_Parent_Group_key, RMM.RM_Group_Key , RMM.RM_Group_Name, RMD.Rel_Manager_Name");
                }

                IDbDataParameter[] Parms = new IDbDataParameter[1];
                Parms[0] = oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);

                return oConn.GetDataTable(strSQl_Level2.ToString(), Parms);
            }
            catch (Exception strExep)
            {
                throw new System.ServiceModel.FaultException(strExep.GetBaseException().Message);
            }

        }
        #endregion


        #region "-=  D B _ G E T _ 0 _ R M G R O U P S _ O F _ S E L E C T E D _ R M =-"
        /// <summary>
        /// Search version of level 0. It returns root groups whose own details hold an RM name
        /// containing I_SRMName, combined with groups that are the parent of at least one group
        /// holding such an RM. A null or empty name drops both name tests. When
        /// I_blnGetTargetDetails is true, both halves add the same two columns, which keeps the
        /// UNION's column counts equal.
        /// </summary>
        public DataTable DB_Get_0_RMGroups_Of_Selected_RM(string I_SRMName, long I_EntityId = 0, bool I_blnGetTargetDetails = false, string RMGroupSetupDisplayOrderKey = "")
        {
            try
            {
                strSQl_Level0 = new StringBuilder();
                oConn = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.DefinitionDBName);

                strSQl_Level0.Append("SELECT RMM.RM_Group_Key, RMM.RM_Group_Name, RMM.RM_Parent_Group_key");

                if (I_blnGetTargetDetails)
                {
                    strSQl_Level0.Append(
                        ",ISNULL(RMM.RGM_Target_Profit_Frequency,'') RGM_Target_Profit_Frequency, ISNULL(RMM.RGM_Target_Profit_Value,0) RGM_Target_Profit_Value");
                }

                // The id is turned into text and concatenated with the closing parenthesis. For
                // example, 5 gives "(RM_Entity_Id = 5) ", the same text the Append(long) calls
                // produce elsewhere.
                strSQl_Level0.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Master RMM ").Append(DB_Com_Methods.WNLC()).Append(" WHERE (RM_Entity_Id = ").Append(I_EntityId.ToString() + ") ");

                strSQl_Level0.Append(" AND ((RM_Parent_Group_Key IS NULL) OR (RTRIM(LTRIM(RM_Parent_Group_Key)) = ''))");

                // Matches by substring, because the parameter value is wrapped in % signs below; a
                // search for "abc" finds "xabcx". The IN subquery means a group with several
                // matching RMs still appears only once.
                if (!string.IsNullOrEmpty(I_SRMName))
                {
                    strSQl_Level0.Append(" AND RMM.RM_Group_Key IN (SELECT RM_Group_Key FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Details ").Append(DB_Com_Methods.WNLC());
                    strSQl_Level0.Append(" WHERE Rel_Manager_Name LIKE @I_SRMName )");
                }

                // UNION, not UNION ALL, so a group found by both halves, or through several
                // children, is returned only once.
                strSQl_Level0.Append(" UNION SELECT RMMP.RM_Group_Key, RMMP.RM_Group_Name, RMMP.RM_Parent_Group_key ");

                if (I_blnGetTargetDetails)
                {
                    strSQl_Level0.Append(
                        ",ISNULL(RMMP.RGM_Target_Profit_Frequency,'') RGM_Target_Profit_Frequency, ISNULL(RMMP.RGM_Target_Profit_Value,0) RGM_Target_Profit_Value");
                }

                // RMMP and RMMC are two aliases of the same table, listed in FROM with a comma;
                // the condition below pairs each RMMP row with its children in RMMC.
                strSQl_Level0.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Master RMMP ").Append(DB_Com_Methods.WNLC());
                strSQl_Level0.Append(",").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Master RMMC ").Append(DB_Com_Methods.WNLC());
                strSQl_Level0.Append(" WHERE (RMMP.RM_Entity_Id = ").Append(I_EntityId).Append(")");

                // This is the parent-child link: an RMMP row is kept when some RMMC row names it
                // as its parent.
                strSQl_Level0.Append(" AND RMMP.RM_Group_Key = RMMC.RM_Parent_Group_Key ");
                strSQl_Level0.Append(" AND ((RMMC.RM_Parent_Group_Key IS NOT NULL) OR (RTRIM(LTRIM(RMMC.RM_Parent_Group_Key)) <> ''))");

                // The name test applies to the child, so a parent row comes back because of an RM
                // held in its child, not in itself.
                if (!string.IsNullOrEmpty(I_SRMName))
                {
                    strSQl_Level0.Append(" AND RMMC.RM_Group_Key IN (SELECT RM_Group_Key FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Details ").Append(DB_Com_Methods.WNLC());
                    strSQl_Level0.Append(" WHERE Rel_Manager_Name LIKE @I_SRMName )");
                }

                // Because it follows the UNION, this ORDER BY applies to the combined result of
                // both halves.
                if (RMGroupSetupDisplayOrderKey == "RM GROUP")
                {
                    strSQl_Level0.Append(" ORDER BY RMM.RM_Group_Name, RMM.RM_Group_Key, RMM.RM_Parent_Group_Key");
                }
                else
                {
                    strSQl_Level0.Append(" ORDER BY RMM.RM_Parent_Group_Key, RMM.RM_Group_Key, RMM.RM_Group_Name");
                }

                // Both parameters are created even when the name is empty. In that case @I_SRMName
                // is "%%" and no SQL text refers to it.
                IDbDataParameter[] Parms = new IDbDataParameter[2];
                // The search text goes through Core_String.gFixSQLString before the % wildcards
                // are added. It reaches the LIKE tests only as the bound parameter @I_SRMName.
                Parms[0] = oConn.GetINParameter("@I_SRMName", "%" + Core_String.gFixSQLString(I_SRMName) + "%", DbType.String);
                Parms[1] = oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);
                return oConn.GetDataTable(strSQl_Level0.ToString(), Parms);
            }
            catch (Exception strExep)
            {
                throw new System.ServiceModel.FaultException(strExep.GetBaseException().Message);
            }
        }
        #endregion

        #region "-=  D B _ G E T _ 1 _ R M G R O U P S _ O F _ S E L E C T E D _ R M   =-"
        /// <summary>
        /// Search version of level 1: non-root groups of the entity whose own RM_Group_Details rows
        /// hold an RM name containing I_SRMName. With a null or empty name, it returns the same
        /// rows as DB_Get_RMGroups_1.
        /// </summary>
        public DataTable DB_Get_1_RMGroups_Of_Selected_RM(string I_SRMName, long I_EntityId = 0, bool I_blnGetTargetDetails = false, string RMGroupSetupDisplayOrderKey = "")

        {

            try
            {
                strSQl_Level1 = new StringBuilder();
                oConn = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.DefinitionDBName);

                strSQl_Level1.Append("SELECT RMM.RM_Group_Key, RMM.RM_Group_Name, RMM.RM_Parent_Group_key");

                if (I_blnGetTargetDetails)
                {
                    strSQl_Level1.Append(
                        ",ISNULL(RMM.RGM_Target_Profit_Frequency,'') RGM_Target_Profit_Frequency, ISNULL(RMM.RGM_Target_Profit_Value,0) RGM_Target_Profit_Value");
                }

                strSQl_Level1.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Master RMM ").Append(DB_Com_Methods.WNLC()).Append(" WHERE (RM_Entity_Id = ").Append(I_EntityId).Append(") AND ((RM_Parent_Group_Key IS NOT NULL) AND (RTRIM(LTRIM(RM_Parent_Group_Key)) <> ''))");

                if (!string.IsNullOrEmpty(I_SRMName))
                {
                    strSQl_Level1.Append(" AND RMM.RM_Group_Key IN (SELECT RM_Group_Key FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Details ").Append(DB_Com_Methods.WNLC()).Append(" WHERE Rel_Manager_Name LIKE @I_SRMName )");
                }

                if (RMGroupSetupDisplayOrderKey == "RM GROUP")
                {
                    strSQl_Level1.Append(" ORDER BY RMM.RM_Group_Name, RMM.RM_Group_Key, RMM.RM_Parent_Group_Key");
                }
                else
                {
                    strSQl_Level1.Append(" ORDER BY RMM.RM_Parent_Group_Key, RMM.RM_Group_Key, RMM.RM_Group_Name");
                }

                IDbDataParameter[] Parms = new IDbDataParameter[2];
                Parms[0] = oConn.GetINParameter("@I_SRMName",
                    "%" + Core_String.gFixSQLString(I_SRMName) + "%", DbType.String);
                Parms[1] = oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);
                return oConn.GetDataTable(strSQl_Level1.ToString(), Parms);
            }
            catch (Exception strExep)
            {
                throw new System.ServiceModel.FaultException(strExep.GetBaseException().Message);
            }
        }
        #endregion

        #region "-=   D B _ G E T _ 2 _ R M G R O U P S _ O F _ S E L E C T E D _ R M  =-"

        /// <summary>
        /// Search version of level 2. The name test sits inside the dealer subquery of the ON
        /// clause, so it narrows the joined RMs only when ShowDeactivatedRMsInMappingList is "N"
        /// and has no effect otherwise. In either case, a group without a matching RM is still
        /// returned once with empty RM columns.
        /// </summary>
        public DataTable DB_Get_2_RMGroups_Of_Selected_RM(string I_SRMName, long I_EntityId = 0, bool I_blnGetTargetDetails = false, string StoreIDFieldsInLRCMappingTables = "", string RMGroupSetupDisplayOrderKey = "",
            string ShowDeactivatedRMsInMappingList = "")
        {

            try
            {
                strSQl_Level2 = new StringBuilder();

                oConn = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.DefinitionDBName);

                strSQl_Level2.Append(
                    "Select RMM.RM_Group_Key, RMM.RM_Group_Name, RMM.RM_Parent_Group_key, ISNULL(RMD.RM_Key, '') AS RM_Key, ").Append(
                    "ISNULL(RMD.Rel_Manager_Name,'') AS Rel_Manager_Name ");
                if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                {
                    strSQl_Level2.Append(",RM_ID");
                }
                else
                {
                    strSQl_Level2.Append(", 0 AS RM_ID");
                }

                strSQl_Level2.Append(" From ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Master RMM ").Append(DB_Com_Methods.WNLC());
                strSQl_Level2.Append(" LEFT OUTER JOIN ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Details RMD ").Append(DB_Com_Methods.WNLC());
                strSQl_Level2.Append(" ON RMM.RM_Group_Key = RMD.RM_Group_Key");

                // Not show RMs that are deactivated in Dealer Activation/Deactivation Screen
                if (ShowDeactivatedRMsInMappingList == "N")
                {
                    strSQl_Level2.Append(" AND Rel_Manager_Name IN");
                    strSQl_Level2.Append(" (");
                    strSQl_Level2.Append(" SELECT DealerName");
                    strSQl_Level2.Append(" FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealerDetails ").Append(DB_Com_Methods.WNLC());
                    strSQl_Level2.Append("   Where DealerActivationFlag = 0");

                    // Narrows the dealer list by name, so an RM stays joined only if it matches
                    // the text and is listed as a dealer with flag 0.
                    if (!string.IsNullOrEmpty(I_SRMName))
                    {
                        strSQl_Level2.Append("  AND DealerName LIKE @I_SRMName ");
                    }

                    if (I_EntityId != 0 && I_EntityId.ToString().Trim().Length > 0)
                    {
                        // Added for Entity based deactivation if required
                        strSQl_Level2.Append(" AND Dealer_Entity_Id =").Append(I_EntityId);
                    }
                    strSQl_Level2.Append(" )");
                }

                // Unlike DB_Get_RMGroups_2, the entity test here uses the bound @I_EntityId
                // parameter, which is passed as a string, instead of writing the number into the
                // SQL.
                if (I_EntityId != 0 && I_EntityId.ToString().Trim().Length > 0)
                {
                    strSQl_Level2.Append(" WHERE RM_Entity_Id= @I_EntityId ");
                }

                if (RMGroupSetupDisplayOrderKey == "RM GROUP")
                {
                    strSQl_Level2.Append(" Order By RMM.RM_Group_Name,RMD.Rel_Manager_Name,").Append("RMM.RM_Group_Key,RMM.RM_Parent_Group_Key");
                }
                else
                {
                    strSQl_Level2.Append(" Order By RMM.RM_Parent_Group_key, RMM.RM_Group_Key , RMM.RM_Group_Name, RMD.Rel_Manager_Name");
                }

                IDbDataParameter[] Parms = new IDbDataParameter[2];
                // A null name gives "%%", because string concatenation treats null as an empty
                // string.
                Parms[0] = oConn.GetINParameter("@I_SRMName", "%" + I_SRMName + "%", DbType.String);
                Parms[1] = oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);

                return oConn.GetDataTable(strSQl_Level2.ToString(), Parms);

            }
            catch (Exception strExep)
            {
                throw new System.ServiceModel.FaultException(strExep.GetBaseException().Message);
            }
        }
       #endregion
    }
}
