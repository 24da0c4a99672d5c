/*
 * Reads, validates, saves, deletes and clones dealer/RM records kept in the DealerDetails and
 * DealerMisc tables, and writes their audit rows to DealerDetails_Log. Most methods get an
 * accessor from PELRORIO_DB_FACTORY, build SQL text whose optional columns depend on per-entity
 * config values or a licensee string, and rethrow any failure as a FaultException carrying the
 * base exception message. The instance fields oConn and strSQl are shared scratch state: most
 * methods assign them on entry and null them in finally, so a helper called partway through a
 * method clears the caller's copies too. Saving a dealer runs in one transaction that writes an
 * old-value audit row, the two table changes, optional RM group and login mappings, and a
 * new-value audit row, and it commits only when every step reports success.
 * Is_Dealer_Reference_Exist turns references held in deal, mapping and order tables into a
 * blocking user message, while DB_Delete_Dealer removes both rows of a dealer in one transaction.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ServiceModel;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.Static;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.NDLib.Core.Com;
using PelroRio.DataContracts.PelroRio_Dealer_DataContract;
using System.Data.SqlClient;
using PelroRio.Services.Static.LoginRMMap.DB_Provider;


namespace PelroRio.Services.DB_Provider.PelroRio_Dealer
{
    /// <summary>
    /// Each instance carries the shared oConn and strSQl fields, which its methods overwrite on
    /// every call, so one instance must not serve several calls at the same time.
    /// </summary>
    internal class DB_PelroRio_Dealer
    {
        /// <summary>
        /// Accessor shared by most methods. Each method replaces it with a fresh accessor from
        /// PELRORIO_DB_FACTORY, and most set it back to null in finally, so no code should rely on
        /// it holding a value between calls.
        /// </summary>
        IFINIQDBAccess oConn;
        /// <summary>
        /// SQL text buffer shared by most methods. Methods that call helpers in this class must
        /// finish using it before the call, because each helper creates a new builder and nulls the
        /// field in finally.
        /// </summary>
        StringBuilder strSQl;


        /// <summary>
        /// Returns RCM_ID and RCM_Name for every active RM class ordered by name, limited to one
        /// entity when I_EntityId is non-zero. The default of 0 means all entities.
        /// </summary>
        internal DataTable DB_Read_RM_Class_Master_Data(long I_EntityId = 0)
        {
            strSQl = new StringBuilder();
            try
            {
                // The one-slot parameter array is filled, but the query below carries the entity
                // id as inline text and is run without this array.
                IDbDataParameter[] param = new IDbDataParameter[1];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                param[0] = oConn.GetINParameter("I_EntityId", I_EntityId.ToString(), DbType.String);

                // RCM_Active_YN = 'Y' keeps only active classes. The table name is prefixed with
                // the database name that PELRORIO_DBN reports for the common database.
                strSQl.AppendLine("SELECT RCM_ID, RCM_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RM_Class_Master " + DB_Com_Methods.WNLC() + " WHERE RCM_Active_YN = 'Y'");
                // The entity filter is written inline, which needs no quoting because I_EntityId
                // is a long. For example, entity 7 adds " AND RCM_Entity_ID = 7".
                if (I_EntityId != 0)
                {
                    strSQl.AppendLine(" AND RCM_Entity_ID = " + I_EntityId.ToString());
                }
                strSQl.AppendLine(" ORDER BY RCM_Name");
                // Runs the text as built, so the order of the appended clauses (WHERE, optional
                // AND, ORDER BY) is what makes the statement valid.
                return oConn.GetDataTable(strSQl.ToString());
            }
            catch (Exception Ex)
            {
                // GetBaseException walks the InnerException chain to the innermost error, so the
                // fault message shows the root cause instead of a wrapper's text.
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                // Clears the shared fields whether the query succeeded or threw, so the next
                // method starts with none of this call's state.
                oConn = null;
                strSQl = null;
            }
        }

        /// <summary>
        /// Returns one row per dealer from DealerDetails joined to DealerMisc, ordered by
        /// DealerName. The set of columns depends on entity config and on I_strLicensee, and the
        /// rows are filtered by entity and by eDealerSetUpMode. Callers that read columns by name
        /// have to check for the optional ones (Sales_Id, RM_Class_ID, the target fields, Misc9,
        /// Treasury_Dashborad_YN, DealerSegment), because these exist only when their condition
        /// holds.
        /// </summary>
        internal DataTable DB_Read_Dealers_Data(PelroRio_DealerDetail.DealerSetUpMode eDealerSetUpMode, string sRMGroup = "", string sRMGroupKey = "", long I_EntityId = 0, string I_strLicensee = "")
        {

            strSQl = new StringBuilder();
            // Both flags are normalised to a single uppercase letter below. They stay null if the
            // config lookup returns null, and a null flag turns off the matching optional column.
            string sCapturePCCCCodeOnDealerDetails = string.Empty;
            string sCaptureTargetFrequencyFieldsInRMSetup = string.Empty;

            try
            {

                IDbDataParameter[] parameters = new IDbDataParameter[4];

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                #region " Get Global Config "
                // An empty config value counts as enabled, and any other value is reduced to its
                // first letter in uppercase. For example, "" gives "Y", "yes" gives "Y", "no"
                // gives "N" and "false" gives "F", so only values that start with y or Y enable
                // the feature.
                sCapturePCCCCodeOnDealerDetails = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CapturePCCCCodeOnDealerDetails", I_EntityId, "");
                if (sCapturePCCCCodeOnDealerDetails != null)
                {
                    if (sCapturePCCCCodeOnDealerDetails == "")
                    { sCapturePCCCCodeOnDealerDetails = "Y"; }
                    else
                    { sCapturePCCCCodeOnDealerDetails = sCapturePCCCCodeOnDealerDetails.Substring(0, 1).ToUpper(); }
                }


                // Same normalisation as above. An empty value turns the target-profit columns on.
                sCaptureTargetFrequencyFieldsInRMSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureTargetFrequencyFieldsInRMSetup", I_EntityId, "");
                if (sCaptureTargetFrequencyFieldsInRMSetup != null)
                {
                    if (sCaptureTargetFrequencyFieldsInRMSetup == "")
                    { sCaptureTargetFrequencyFieldsInRMSetup = "Y"; }
                    else
                    { sCaptureTargetFrequencyFieldsInRMSetup = sCaptureTargetFrequencyFieldsInRMSetup.Substring(0, 1).ToUpper(); }
                }
                #endregion

                // The group text is wrapped in % wildcards for the LIKE in selDealer mode, so "AB"
                // becomes "%AB%" and matches any dealer name containing AB. An empty sRMGroup
                // becomes "%%", which matches every name that is not null.
                parameters[0] = oConn.GetINParameter("@sRMGroup", "%" + sRMGroup + "%", DbType.String);
                parameters[1] = oConn.GetINParameter("@sRMGroupKey", sRMGroupKey, DbType.String);
                // The entity id is passed as a string parameter. The query only uses it when
                // I_EntityId is non-zero, which is when the WHERE clause below is written.
                parameters[2] = oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);
                parameters[3] = oConn.GetINParameter("@I_strLicensee", I_strLicensee, DbType.String);

                // DealerActivationFlag 0 means active, so 0 is shown as 'Y' and any other value as
                // 'N'. The aliases in brackets are the column names callers see.
                strSQl.AppendLine("SELECT DD.DealerId as [Id],DD.DealerName ,DD.PhoneNumber as [Phone_No],CASE WHEN (DD.DealerActivationFlag = 0) THEN 'Y' ELSE 'N' END as [Active],");
                // The generic DealerMisc columns carry fixed meanings through their aliases: Misc1
                // is LongName, Misc2 Address_Branch, Misc3 Fax_No, Misc4 Email, Misc5 Staff_Id and
                // Misc8 Mobile_No.
                strSQl.AppendLine("DM.DealerType as [Dealer_Type],DD.BookName as [Book_Name],DM.Misc1 as LongName,DM.Misc2 as [Address_Branch],DM.Misc3 as [Fax_No],");
                strSQl.AppendLine("DM.Misc4 as [Email],DM.Misc5 as [Staff_Id], DM.Misc8 [Mobile_No]");
                // Each optional column is appended with a leading comma after the fixed list, so
                // any order among them produces valid SQL, as long as all of them come before the
                // FROM clause.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableSalesAndSharedDistribution", I_EntityId, ""))
                {
                    strSQl.AppendLine(",DM.Misc6 as [Sales_Id]");
                }
                // Misc7 is returned as RM_Class_ID only for this exact licensee string. The
                // comparison is case-sensitive.
                if (I_strLicensee == "CALDANO")
                {
                    strSQl.AppendLine(",DM.Misc7 AS [RM_Class_ID]");
                }

                if (sCaptureTargetFrequencyFieldsInRMSetup == "Y")
                {
                    strSQl.AppendLine(",DM.DD_Target_Profit_Frequency [Target_Profit_Frequency], DM.DD_Target_Profit_Value [Target_Profit_Value]");
                }

                if (sCapturePCCCCodeOnDealerDetails == "Y")
                {
                    // COALESCE turns a NULL Misc9 into an empty string. The alias keeps the column
                    // name Misc9.
                    strSQl.AppendLine(",COALESCE(Misc9,'')Misc9");
                }
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureTreasuryDashboardOnRMSetup", I_EntityId, ""))
                {
                    strSQl.AppendLine(",DM.Treasury_Dashborad_YN");
                }

                // The segment column reads CD.Misc1, so the config check below must give the same
                // answer to add the matching Common_Data join. Both checks call GetBoolConfigValue
                // with the same arguments.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableDealerSegmentOnRMSetup", I_EntityId, ""))
                {
                    strSQl.AppendLine(", CD.Misc1 AS DealerSegment ");
                }

                strSQl.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD " + DB_Com_Methods.WNLC());
                strSQl.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..DealerMisc DM " + DB_Com_Methods.WNLC());
                strSQl.AppendLine(" ON DD.DealerId = DM.DealerId ");

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableDealerSegmentOnRMSetup", I_EntityId, ""))
                {
                    // The LEFT OUTER JOIN keeps dealers whose DealerSegment has no
                    // Customer_Segment row in Common_Data. For those dealers DealerSegment comes
                    // back NULL.
                    strSQl.AppendLine(" LEFT OUTER JOIN PelroRio_Common..Common_Data CD WITH(NOLOCK) ON DM.DealerSegment = CD.Data_Value AND CD.Data_Type ='Customer_Segment' ");
                }

                // When an entity is given, this clause opens the WHERE, and the mode filters below
                // then join with AND. With entity 0 they open the WHERE themselves.
                if (I_EntityId != 0)
                {
                    strSQl.AppendLine(" WHERE Dealer_Entity_id = @I_EntityId ");
                }

                // selall adds no filter and returns every dealer, or every dealer of the entity.
                // selGroup and selDealer each add one condition and pick AND or WHERE depending on
                // whether the entity clause was written.
                switch (eDealerSetUpMode)
                {
                    case PelroRio_DealerDetail.DealerSetUpMode.selGroup:
                        if (I_EntityId != 0)
                        {
                            strSQl.AppendLine(" AND ");
                        }
                        else
                        {
                            strSQl.AppendLine(" WHERE ");
                        }
                        // Keeps dealers whose name is listed as Rel_Manager_Name under the given
                        // RM_Group_Key. The match is on names, not dealer ids.
                        strSQl.AppendLine("  DD.DealerName IN ( SELECT Rel_Manager_Name FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details " + DB_Com_Methods.WNLC() + " WHERE RM_Group_Key= @sRMGroupKey )");
                        break;
                    case PelroRio_DealerDetail.DealerSetUpMode.selDealer:
                        if (I_EntityId != 0)
                        {
                            strSQl.AppendLine(" AND ");
                        }
                        else
                        {
                            strSQl.AppendLine(" WHERE ");
                        }
                        // Uses the %-wrapped sRMGroup value built above, so this is a
                        // contains-match on the dealer name.
                        strSQl.AppendLine(" DD.DealerName Like @sRMGroup ");

                        break;
                    case PelroRio_DealerDetail.DealerSetUpMode.selall:
                        break;
                }
                strSQl.AppendLine(" ORDER BY DD.DealerName");
                // All four parameters are passed even when the SQL does not use some of them.
                return oConn.GetDataTable(strSQl.ToString(), parameters);

            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }

        }
        /// <summary>
        /// Returns an empty string when the dealer/RM can be deleted or disabled, and otherwise a
        /// user message naming the first blocking reference. The checks run in this order: deals by
        /// dealer id or RM id, login RM mapping, RM group membership, customer mapping, and then,
        /// only when I_strCheckRMDealOrderReference is "Y", note deals with a future maturity and
        /// open orders or accounts.
        /// </summary>
        internal string Is_Dealer_Reference_Exist(string I_strDealerName, string I_strDealerID, string I_strCheckRMDealOrderReference)
        {

            // The builder set here is replaced and then nulled by the helpers called below, so
            // this method never uses strSQl after them.
            strSQl = new StringBuilder();
            string errorMsg = "";

            DataTable dtDeals = new DataTable();
            DataTable dtDealsMisc;
            DataTable dtLRM;
            DataTable dtRMGroup;
            DataTable dtCustomerRM;

            DataTable dtND = new DataTable();
            DataTable dtNOR = new DataTable();
            DataTable dtNOC = new DataTable();
            DataTable dtNOP = new DataTable();
            DataTable dtNA = new DataTable();
            DataTable dtDealerId = new DataTable();
            DataTable dtRMId = new DataTable();


            try
            {
                // Every lookup runs before any check, so one call always costs seven queries even
                // when the first check already blocks. dtDeals and dtDealsMisc are fetched here
                // but none of the conditions below read them.
                dtDeals = IS_dealer_Reference_Exist_WRT_recDeals(I_strDealerName, I_strDealerID);
                dtDealsMisc = IS_dealer_Reference_Exist_WRT_recDealsMisc(I_strDealerName, I_strDealerID);
                dtLRM = IS_dealer_Reference_Exist_WRT_recLRM(I_strDealerName, I_strDealerID);
                dtRMGroup = IS_dealer_Reference_Exist_WRT_recRMGroup(I_strDealerName, I_strDealerID);
                dtCustomerRM = IS_dealer_Reference_Exist_WRT_recCustomerRM(I_strDealerName, I_strDealerID);
                dtDealerId = IS_dealer_Reference_Exist_WRT_recDealerId(I_strDealerName, I_strDealerID);
                dtRMId = IS_dealer_Reference_Exist_WRT_recRMId(I_strDealerName, I_strDealerID);
                // The non-short-circuit | still evaluates both counts. A deal row found by either
                // DEALS.dealerid or DEALS.RM_Id blocks deletion and the message names the dealer.
                if (dtDealerId.Rows.Count > 0 | dtRMId.Rows.Count > 0)
                {
                    errorMsg = "You can't delete the Dealer/RM '" + I_strDealerName + "' who is holding deal(s) in the system.";
                    return errorMsg;
                }

                else if ((dtLRM).Rows.Count != 0)
                {
                    errorMsg = "Login RM Mapping exists, can not delete/disable Dealer/RM";
                    return errorMsg;
                }
                else if ((dtRMGroup).Rows.Count != 0)
                {
                    errorMsg = "RM group exists, can not delete/disable Dealer/RM";
                    return errorMsg;
                }
                else if ((dtCustomerRM).Rows.Count != 0)
                {
                    errorMsg = "Customer(s) are mapped to RM, can not delete/disable Dealer/RM";
                    return errorMsg;
                }
                else
                {
                    // The note deal and order tables are checked only on request. With any other
                    // flag value the method returns "" here.
                    if (I_strCheckRMDealOrderReference == "Y")
                    {

                        // All five note and order tables are read before any is examined. They go
                        // through the common database accessors created inside each helper.
                        dtND = IS_Dealer_Reference_In_Tranche_Tables_recND(I_strDealerName, I_strDealerID);
                        dtNOP = IS_Dealer_Reference_In_Tranche_Tables_recNOP(I_strDealerName, I_strDealerID);
                        dtNOC = IS_Dealer_Reference_In_Tranche_Tables_recNOC(I_strDealerName, I_strDealerID);
                        dtNOR = IS_Dealer_Reference_In_Tranche_Tables_recNOR(I_strDealerName, I_strDealerID);
                        dtNA = IS_Dealer_Reference_In_Tranche_Tables_recNA(I_strDealerName, I_strDealerID);

                        if ((dtND).Rows.Count != 0)
                        {
                            // A new accessor is needed because every helper above set oConn to
                            // null in its finally block. It is used only for the server date in
                            // the loop.
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                            foreach (DataRow dr in dtND.Rows)
                            {
                                // Rows with a NULL Maturity_Date are skipped, so a note deal with
                                // no maturity never blocks deletion.
                                if (!(dr["Maturity_Date"] is DBNull))
                                {
                                    // Both dates go through Core_Date.PelroRioDate before
                                    // Convert.ToDateTime, so the maturity and the database
                                    // server's current time are compared in the same form. For
                                    // example, a maturity one day after the server date returns
                                    // the active-deals message at once. A maturity on or before
                                    // the server date lets the loop go on.
                                    if ((Convert.ToDateTime(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(dr["Maturity_Date"].ToString()))) > (Convert.ToDateTime(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(oConn.GetServerDateTime().ToString()))))
                                    {
                                        errorMsg = "Active deals for Dealer/RM exists, can not delete/disable Dealer/RM";
                                        return errorMsg;
                                    }
                                    else
                                    {
                                        // Reset for matured rows, so a dealer whose note deals
                                        // have all matured falls through to the order check.
                                        errorMsg = "";
                                    }
                                }

                            }
                        }
                        else
                        {
                            errorMsg = "";
                        }

                        // Any open order row (RM, customer or product, each already filtered to a
                        // future maturity) or any note account row for the dealer id sets the
                        // orders message. Otherwise the result is cleared to "".
                        if ((dtNOR).Rows.Count != 0 | (dtNOP).Rows.Count != 0 | (dtNOC).Rows.Count != 0 | (dtNA).Rows.Count != 0)
                        {
                            errorMsg = "Orders exists for Dealer/RM, can not delete/disable Dealer/RM";
                        }
                        else
                        {
                            errorMsg = "";
                        }

                    }
                    // For the order branch this returns whatever the order check set, because that
                    // check overwrites any value left by the note deal loop.
                    return errorMsg;
                }
            }

            catch (Exception Ex)
            {
                // Helper failures arrive here already as FaultException. GetBaseException then
                // gives the message of the innermost error.
                throw new FaultException(Ex.GetBaseException().Message);
            }

            finally
            {
                oConn = null;
                strSQl = null;
            }

        }

        private DataTable IS_dealer_Reference_Exist_WRT_recDeals(string DealerName, string DealerID)
        {
            strSQl = new StringBuilder();
            IDbDataParameter[] param = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                param[0] = oConn.GetINParameter("@DealerName", DealerName, DbType.String);
                param[1] = oConn.GetINParameter("@DealerID", DealerID, DbType.String);
                // A match is by name, so a renamed dealer's earlier deals are found only by the
                // id-based helpers below.
                strSQl.AppendLine("SELECT DISTINCT DealerName as [RM],OptionMaturity FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Deals WHERE DealerName =  @DealerName ");
                return oConn.GetDataTable(strSQl.ToString(), param);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }
        }
        /// <summary>
        /// Returns distinct deal rows whose dealerid column equals DealerID.
        /// Is_Dealer_Reference_Exist treats any row as a deal held by the dealer.
        /// </summary>
        private DataTable IS_dealer_Reference_Exist_WRT_recDealerId(string DealerName, string DealerID)
        {
            strSQl = new StringBuilder();
            IDbDataParameter[] param = new IDbDataParameter[2];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                param[0] = oConn.GetINParameter("@DealerName", DealerName, DbType.String);
                param[1] = oConn.GetINParameter("@DealerID", DealerID, DbType.String);
                strSQl.AppendLine(" SELECT DISTINCT DealerName as [RM],OptionMaturity");
                strSQl.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DEALS");
                // Compares against the dealer id passed as a string parameter.
                strSQl.AppendLine(" WHERE dealerid = @DealerID");
                return oConn.GetDataTable(strSQl.ToString(), param);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }
        }

        /// <summary>
        /// Same result shape as the dealer id lookup, but matches DEALS.RM_Id, so a dealer who is
        /// the RM on a deal is found even when the deal belongs to another dealer id.
        /// </summary>
        private DataTable IS_dealer_Reference_Exist_WRT_recRMId(string DealerName, string DealerID)
        {
            strSQl = new StringBuilder();
            IDbDataParameter[] param = new IDbDataParameter[2];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                param[0] = oConn.GetINParameter("@DealerName", DealerName, DbType.String);
                param[1] = oConn.GetINParameter("@DealerID", DealerID, DbType.String);
                strSQl.AppendLine(" SELECT DISTINCT DealerName as [RM],OptionMaturity");
                strSQl.AppendLine("FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DEALS");
                strSQl.AppendLine(" WHERE RM_Id = @DealerID");
                return oConn.GetDataTable(strSQl.ToString(), param);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }
        }

        /// <summary>
        /// Returns distinct DealsMisc Business_Unit values equal to the dealer name.
        /// </summary>
        private DataTable IS_dealer_Reference_Exist_WRT_recDealsMisc(string DealerName, string DealerID)
        {
            strSQl = new StringBuilder();
            IDbDataParameter[] param = new IDbDataParameter[2];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                param[0] = oConn.GetINParameter("@DealerName", DealerName, DbType.String);
                param[1] = oConn.GetINParameter("@DealerID", DealerID, DbType.String);
                // The table reference includes a space between the database name and
                // "..DealsMisc".
                strSQl.AppendLine(" select DISTINCT Business_Unit as [RM] FROM " + PELRORIO_DBN.Instance().DCDDBName + " ..DealsMisc   where Business_Unit = @DealerName");
                return oConn.GetDataTable(strSQl.ToString(), param);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }
        }

        /// <summary>
        /// Returns distinct RM_Group_Details names equal to the dealer name. Any row means the
        /// dealer belongs to an RM group and blocks deletion.
        /// </summary>
        private DataTable IS_dealer_Reference_Exist_WRT_recRMGroup(string DealerName, string DealerID)
        {
            strSQl = new StringBuilder();
            IDbDataParameter[] param = new IDbDataParameter[2];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                param[0] = oConn.GetINParameter("@DealerName", DealerName, DbType.String);
                param[1] = oConn.GetINParameter("@DealerID", DealerID, DbType.String);
                strSQl.AppendLine(" Select DISTINCT RGD.Rel_Manager_Name as [RM] FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details RGD WHERE RGD.Rel_Manager_Name =@DealerName");
                return oConn.GetDataTable(strSQl.ToString(), param);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }
        }

        /// <summary>
        /// Returns distinct RM_Customer_Group_Map names equal to the dealer name. Any row means
        /// customers are mapped to this RM.
        /// </summary>
        private DataTable IS_dealer_Reference_Exist_WRT_recCustomerRM(string DealerName, string DealerID)
        {
            strSQl = new StringBuilder();
            IDbDataParameter[] param = new IDbDataParameter[2];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                param[0] = oConn.GetINParameter("@DealerName", DealerName, DbType.String);
                param[1] = oConn.GetINParameter("@DealerID", DealerID, DbType.String);
                strSQl.AppendLine(" Select DISTINCT CGM.Rel_Manager_Name as [RM] from " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map CGM WHERE CGM.Rel_Manager_Name =@DealerName");
                return oConn.GetDataTable(strSQl.ToString(), param);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }
        }

        /// <summary>
        /// Returns distinct Login_RM_Map names equal to the dealer name. Any row means a login is
        /// mapped to this RM.
        /// </summary>
        private DataTable IS_dealer_Reference_Exist_WRT_recLRM(string DealerName, string DealerID)
        {
            strSQl = new StringBuilder();
            IDbDataParameter[] param = new IDbDataParameter[2];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                param[0] = oConn.GetINParameter("@DealerName", DealerName, DbType.String);
                param[1] = oConn.GetINParameter("@DealerID", DealerID, DbType.String);
                strSQl.AppendLine(" Select DISTINCT LRM.Rel_Manager_Name as [RM] from " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map LRM WHERE LRM.Rel_Manager_Name =@DealerName");
                return oConn.GetDataTable(strSQl.ToString(), param);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }
        }
        /// <summary>
        /// Returns every Note_Deals row for the RM name with its Maturity_Date and applies no date
        /// filter. The caller compares each maturity against the server date itself.
        /// </summary>
        private DataTable IS_Dealer_Reference_In_Tranche_Tables_recND(string DealerName, string DealerID)
        {
            strSQl = new StringBuilder();
            IDbDataParameter[] param = new IDbDataParameter[2];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                param[0] = oConn.GetINParameter("@DealerName", DealerName, DbType.String);
                param[1] = oConn.GetINParameter("@DealerID", DealerID, DbType.String);
                strSQl.AppendLine("SELECT RM_Name as [RM] ,Maturity_Date");
                strSQl.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND");
                strSQl.AppendLine(" WHERE ND.RM_Name =@DealerName");
                return oConn.GetDataTable(strSQl.ToString(), param);
            }

            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }
        }

        /// <summary>
        /// Returns Note_Order_RM rows for the RM name whose maturity is after today. Any row blocks
        /// deletion as an open order.
        /// </summary>
        private DataTable IS_Dealer_Reference_In_Tranche_Tables_recNOR(string DealerName, string DealerID)
        {
            strSQl = new StringBuilder();
            IDbDataParameter[] param = new IDbDataParameter[2];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                param[0] = oConn.GetINParameter("@DealerName", DealerName, DbType.String);
                param[1] = oConn.GetINParameter("@DealerID", DealerID, DbType.String);
                strSQl.AppendLine("SELECT RM_Name as [RM] ");
                strSQl.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Order_RM NOR ");
                strSQl.AppendLine(" WHERE NOR.RM_Name =@DealerName");
                // Style 106 formats GETDATE() as "dd mon yyyy" text, which drops the time.
                // Converting it back yields today at midnight, so a maturity later on today still
                // counts as future. Maturity_Date is converted too, so stored text dates are
                // compared as datetimes.
                strSQl.AppendLine(" AND convert(datetime,Maturity_Date) > convert(datetime,convert(nvarchar,GetDate(),106))");
                return oConn.GetDataTable(strSQl.ToString(), param);
            }

            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }
        }

        /// <summary>
        /// Same as the RM order check, but for Note_Order_Customer rows.
        /// </summary>
        private DataTable IS_Dealer_Reference_In_Tranche_Tables_recNOC(string DealerName, string DealerID)
        {
            strSQl = new StringBuilder();
            IDbDataParameter[] param = new IDbDataParameter[2];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                param[0] = oConn.GetINParameter("@DealerName", DealerName, DbType.String);
                param[1] = oConn.GetINParameter("@DealerID", DealerID, DbType.String);
                strSQl.AppendLine("SELECT RM_Name as [RM] ");
                strSQl.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Order_Customer NOC ");
                strSQl.AppendLine(" WHERE NOC.RM_Name =@DealerName");
                strSQl.AppendLine(" AND convert(datetime,Maturity_Date) > convert(datetime,convert(nvarchar,GetDate(),106))");
                return oConn.GetDataTable(strSQl.ToString(), param);
            }

            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }
        }

        /// <summary>
        /// Same as the RM order check, but for Note_Order_Product rows.
        /// </summary>
        private DataTable IS_Dealer_Reference_In_Tranche_Tables_recNOP(string DealerName, string DealerID)
        {
            strSQl = new StringBuilder();
            IDbDataParameter[] param = new IDbDataParameter[2];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                param[0] = oConn.GetINParameter("@DealerName", DealerName, DbType.String);
                param[1] = oConn.GetINParameter("@DealerID", DealerID, DbType.String);
                strSQl.AppendLine("SELECT RM_Name as [RM] ");
                strSQl.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Order_Product NOP ");
                strSQl.AppendLine(" WHERE NOP.RM_Name =@DealerName");
                strSQl.AppendLine(" AND convert(datetime,Maturity_Date) > convert(datetime,convert(nvarchar,GetDate(),106))");
                return oConn.GetDataTable(strSQl.ToString(), param);
            }

            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }
        }

        /// <summary>
        /// Returns Note_Accounts rows whose NA_RM_ID equals the dealer id, with no maturity filter.
        /// Any account row counts as an order reference.
        /// </summary>
        private DataTable IS_Dealer_Reference_In_Tranche_Tables_recNA(string DealerName, string DealerID)
        {
            strSQl = new StringBuilder();
            IDbDataParameter[] param = new IDbDataParameter[2];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                param[0] = oConn.GetINParameter("@DealerName", DealerName, DbType.String);
                param[1] = oConn.GetINParameter("@DealerID", DealerID, DbType.String);
                strSQl.AppendLine("SELECT NA_RM_ID as [RM] ");
                strSQl.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Accounts NA ");
                strSQl.AppendLine(" WHERE NA_RM_ID =@DealerID");
                return oConn.GetDataTable(strSQl.ToString(), param);
            }

            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }
        }

        /// <summary>
        /// Deletes the dealer whose id is IA_Array[0] from DealerDetails and then from DealerMisc
        /// in one transaction. It returns true only if both statements succeed. The entity id, ip
        /// address and login id parameters are not used in the SQL.
        /// </summary>
        internal bool DB_Delete_Dealer(object[] IA_Array, long I_EntityId = 0, string ip_address = "", string LoginID = "")
        {
            IDbDataParameter[] param = new IDbDataParameter[1];
            try
            {
                strSQl = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                // Both deletes run under this transaction, so a failure on DealerMisc undoes the
                // DealerDetails delete and leaves no half-deleted dealer.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                // The id is converted with ToString, so IA_Array[0] must be a non-null value.
                param[0] = oConn.GetINParameter("@DealerId", IA_Array[0].ToString(), DbType.String);

                strSQl.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().DCDDBName + " ..DealerDetails WHERE DealerId = @DealerId");

                // DealerDetails is deleted first. The DealerMisc delete runs only if ExecuteSQL
                // reports success.
                if (oConn.ExecuteSQL(strSQl.ToString(), param))
                {
                    // The builder is cleared so the second statement does not include the first.
                    strSQl.Clear();
                    // A new parameter array is built for the second statement, with the same
                    // dealer id value.
                    param = new IDbDataParameter[1];
                    param[0] = oConn.GetINParameter("@DealerId", IA_Array[0].ToString(), DbType.String);

                    strSQl.AppendLine("DELETE FROM  " + PELRORIO_DBN.Instance().DCDDBName + "..DealerMisc WHERE DealerId = @DealerId");

                    if (oConn.ExecuteSQL(strSQl.ToString(), param))
                    {
                        // Commits both deletes together and returns true.
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        return true;
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                        return false;
                    }

                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception Ex)
            {
                // This method has no finally block, so oConn keeps this accessor until another
                // method replaces or clears it. Any exception is rolled back here before the fault
                // is thrown.
                oConn.RollBackTransaction(true);
                throw new FaultException(Ex.GetBaseException().Message);
            }

        }


        /// <summary>
        /// Writes DealerDetails_Log rows for an insert ("I"), update ("U") or delete ("D") and
        /// reports the outcome as a Database_Transaction_Response instead of throwing. When
        /// I_dbConn is supplied, the caller owns the transaction and this method never begins,
        /// commits or rolls back. When it is null, the method opens its own accessor and manages
        /// the transaction itself. IA_Array must use the same index layout as
        /// DB_Insert_Update_Dealer.
        /// </summary>
        internal Database_Transaction_Response DB_Insert_Update_DealerAuditTrail(object[] IA_Array
         , string ip_address = ""
         , string LoginID = ""
         , string I_DealerId = ""
         , string I_IUDType = ""
         , IFINIQDBAccess I_dbConn = null
         , long I_EntityId = 0
         , bool I_blnSaveTargetFV = false
         , string I_CapturePCCCCode = "N"
         )
        {
            DataTable DT_Dealer_Details = new DataTable();
            string lngSequenceId = "";
            bool Auditflag = false;
            string strSQL = null;
            string strSQLForAudit = null;
            string strAuditSQL = "";
            IDbDataParameter[] auditParams = new IDbDataParameter[0];
            IFINIQDBAccess dbInst = null;
            try
            {
                // Ownership is decided once here. Every later commit or rollback is guarded by
                // I_dbConn == null, so a caller-owned transaction is left open for the caller to
                // finish.
                if (I_dbConn == null)
                {
                    dbInst = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                else if (I_dbConn != null)
                {
                    dbInst = I_dbConn;
                }

                DT_Dealer_Details = new DataTable();

                // When the log table does not exist, auditing is skipped and success is returned,
                // so saves work on databases without the log table.
                if (dbInst.IsTableExists("DealerDetails_Log") == false)
                {
                    if (I_dbConn == null)
                    {
                        dbInst.CommitTransaction(OnErrorAction.RollBack, true);
                    }

                    return Database_Transaction_Response.Db_Successful;
                }

                if (I_dbConn == null)
                {
                    dbInst.BeginTransaction(OnErrorAction.RollBack);
                }

                // Sequence ids group the log rows of one change. An insert always starts at "1".
                // An update or delete uses the dealer's highest SequenceId plus one.
                if ((I_IUDType.ToString().ToUpper().Trim() == "I"))
                {
                    lngSequenceId = "1";
                    Auditflag = true;
                }
                else if ((I_IUDType.ToString().ToUpper().Trim() == "U") | (I_IUDType.ToString().ToUpper().Trim() == "D"))
                {
                    Auditflag = true;
                    strSQL = "SELECT MAX(SequenceId) AS 'Cnt' FROM DealerDetails_Log WHERE DealerId=@DealerId";
                    DT_Dealer_Details = dbInst.GetDataTable(strSQL, new IDbDataParameter[] { dbInst.GetINParameter("@DealerId", I_DealerId.ToString().ToUpper().Trim(), DbType.String) });
                    if (DT_Dealer_Details.Rows.Count != 0)
                    {
                        // A NULL or zero maximum restarts at "1". For example, a dealer whose log
                        // holds sequences 1 to 4 gets "5". If the query returns no rows,
                        // lngSequenceId stays "".
                        if ((DT_Dealer_Details.Rows[0]["Cnt"] is DBNull) || (Convert.ToInt64(DT_Dealer_Details.Rows[0]["Cnt"]) == 0))
                            lngSequenceId = "1";
                        else
                            lngSequenceId = Convert.ToString(Convert.ToInt64(DT_Dealer_Details.Rows[0]["Cnt"]) + 1);
                    }
                }


                // Auditflag is set only for I, U or D after ToUpper and Trim. Any other type skips
                // straight to the unsuccessful result below.
                if (Auditflag == true)
                {
                    dbInst.GetServerDateTime();
                    strAuditSQL = "";
                    // The base column list has 24 columns: AuditId, then 23 that
                    // DB_Get_DealerAuditTrail_Values fills in the same order. Optional columns are
                    // appended in a fixed order (entity, target fields, Misc8, Misc9), which the
                    // value lists must follow exactly.
                    strSQLForAudit = "INSERT INTO DealerDetails_Log (AuditId,DealerId,DealerName,PhoneNumber,DealerActivationFlag,DealerType,Misc1,Misc2,Misc3,Misc4,Misc5,BookName,Misc6,iudtype,auditactionby,auditactionat,auditmisc1,auditmisc2,auditmisc3,auditmisc4,auditmisc5,auditIp,old_new_flag,SequenceId";
                    // The entity column is added only for a non-zero entity. The value builders
                    // use the same test, so column and value counts still match.
                    if (I_EntityId != 0 && I_EntityId != 0)
                    {
                        strSQLForAudit = strSQLForAudit + ",Dealer_Entity_Id";
                    }
                    if (I_blnSaveTargetFV)
                    { strSQLForAudit = strSQLForAudit + ",DD_Target_Profit_Frequency,DD_Target_Profit_Value"; }
                    strSQLForAudit = strSQLForAudit + ",Misc8";
                    if (I_CapturePCCCCode == "Y")
                    { strSQLForAudit = strSQLForAudit + ",Misc9"; }
                    strSQLForAudit = strSQLForAudit + ")";


                    // From here the type is compared exactly, so "I", "U" and "D" must already be
                    // uppercase and untrimmed for a branch to run.
                    if (I_IUDType == "I")
                    {
                        strAuditSQL = DB_Get_DealerAuditTrail_Insert(dbInst, strSQLForAudit, "DealerDetails_Log",
                            DB_Get_DealerAuditTrail_Values(IA_Array, I_DealerId, "I", LoginID, Core_Date.PelroRioDateTime(Convert.ToDateTime(dbInst.GetServerDateTime())), ip_address, "N", lngSequenceId, I_EntityId, I_blnSaveTargetFV, I_CapturePCCCCode),
                            out auditParams);
                    }
                    else if (I_IUDType == "U")
                    {
                        // Reads the dealer's current stored values so they can be logged as the
                        // "O" row. The SELECT has to include every optional column that the INSERT
                        // column list has.
                        strSQL = "SELECT DD.DealerId,DD.DealerName,PhoneNumber,DealerActivationFlag,BookName,DealerType,Misc1,Misc2,Misc3,Misc4,Misc5,Misc6";

                        if (I_EntityId != 0 && I_EntityId != 0) { strSQL += ",Dealer_Entity_Id"; }
                        if (I_blnSaveTargetFV) { strSQL += ",DD_Target_Profit_Frequency,DD_Target_Profit_Value"; }

                        strSQL += ",Misc8";
                        if (I_CapturePCCCCode == "Y") { strSQL += ",Misc9"; }

                        strSQL = strSQL + " FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Dealerdetails DD " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().DCDDBName + "..dealermisc DM " + DB_Com_Methods.WNLC() + " WHERE DD.DealerId= @DealerId AND DM.DealerId=DD.DealerId";
                        // Whatever is stored when this runs becomes the old row. The call
                        // therefore has to come before the dealer change is written for the "O"
                        // row to hold the prior values.
                        DT_Dealer_Details = dbInst.GetDataTable(strSQL, new IDbDataParameter[] { dbInst.GetINParameter("@DealerId", I_DealerId, DbType.String) });

                        // strAuditSQL and auditParams are preset to this SELECT and its parameter.
                        // They are replaced by the INSERT built below when a current row exists.
                        strAuditSQL = strSQL;
                        auditParams = new IDbDataParameter[] { dbInst.GetINParameter("@DealerId", I_DealerId, DbType.String) };

                        if (DT_Dealer_Details.Rows.Count != 0)
                        {
                            // The old values are listed in the same order as the INSERT columns
                            // after AuditId: id, the eleven detail fields, type, user, time, five
                            // blanks, ip, flag "O" and sequence. The optional values follow in the
                            // order the columns were appended.
                            DataRow drOld = DT_Dealer_Details.Rows[0];
                            List<string> lstOldValues = new List<string>();
                            lstOldValues.Add(I_DealerId);
                            lstOldValues.Add(Convert.ToString(drOld["DealerName"]));
                            lstOldValues.Add(Convert.ToString(drOld["PhoneNumber"]));
                            lstOldValues.Add(Convert.ToString(drOld["DealerActivationFlag"]));
                            lstOldValues.Add(Convert.ToString(drOld["DealerType"]));
                            lstOldValues.Add(Convert.ToString(drOld["Misc1"]));
                            lstOldValues.Add(Convert.ToString(drOld["Misc2"]));
                            lstOldValues.Add(Convert.ToString(drOld["Misc3"]));
                            lstOldValues.Add(Convert.ToString(drOld["Misc4"]));
                            lstOldValues.Add(Convert.ToString(drOld["Misc5"]));
                            lstOldValues.Add(Convert.ToString(drOld["BookName"]));
                            lstOldValues.Add(Convert.ToString(drOld["Misc6"]));
                            lstOldValues.Add("U");
                            // The login is uppercased and trimmed for the old row. The new row
                            // built by DB_Get_DealerAuditTrail_Values uses LoginID as given.
                            lstOldValues.Add(LoginID.ToString().ToUpper().Trim());
                            lstOldValues.Add(Core_Date.PelroRioDateTime(Convert.ToDateTime(dbInst.GetServerDateTime())));
                            // Five empty strings fill auditmisc1 to auditmisc5.
                            lstOldValues.AddRange(new string[] { "", "", "", "", "" });
                            lstOldValues.Add(ip_address ?? "");
                            lstOldValues.Add("O");
                            lstOldValues.Add(lngSequenceId);

                            if (I_EntityId != 0 && I_EntityId != 0)
                            {
                                lstOldValues.Add(Convert.ToString(drOld["Dealer_Entity_Id"]));
                            }
                            if (I_blnSaveTargetFV)
                            {
                                lstOldValues.Add(Convert.ToString(drOld["DD_Target_Profit_Frequency"]));
                                // A NULL target profit value is logged as "0", while a NULL
                                // frequency becomes "" through Convert.ToString.
                                lstOldValues.Add(drOld["DD_Target_Profit_Value"] is DBNull ? "0" : Convert.ToString(drOld["DD_Target_Profit_Value"]));
                            }

                            lstOldValues.Add(Convert.ToString(drOld["Misc8"]));
                            if (I_CapturePCCCCode == "Y")
                            {
                                lstOldValues.Add(Convert.ToString(drOld["Misc9"]));
                            }

                            // Both audit INSERTs of an update share lngSequenceId, so the "O" and
                            // "N" rows of one change can be paired by DealerId and SequenceId.
                            strAuditSQL = DB_Get_DealerAuditTrail_Insert(dbInst, strSQLForAudit, "Dealerdetails_Log", lstOldValues, out auditParams);
                        }

                        // The "N" row is built only after the "O" statement has run. Each INSERT
                        // embeds its own AuditId at build time, through
                        // DB_Get_DealerAuditTrail_Insert.
                        if (dbInst.ExecuteSQL(strAuditSQL, auditParams))
                        {
                            strAuditSQL = DB_Get_DealerAuditTrail_Insert(dbInst, strSQLForAudit, "Dealerdetails_Log",
                                DB_Get_DealerAuditTrail_Values(IA_Array, I_DealerId, "U", LoginID, Core_Date.PelroRioDateTime(Convert.ToDateTime(dbInst.GetServerDateTime())), ip_address, "N", lngSequenceId, I_EntityId, I_blnSaveTargetFV, I_CapturePCCCCode),
                                out auditParams);
                        }
                    }
                    else if (I_IUDType == "D")
                    {
                        // A delete logs the values passed in IA_Array with flag "O", as the last
                        // state of the dealer.
                        strAuditSQL = "";
                        strAuditSQL = DB_Get_DealerAuditTrail_Insert(dbInst, strSQLForAudit, "Dealerdetails_Log",
                            DB_Get_DealerAuditTrail_Values(IA_Array, I_DealerId, "D", LoginID, Core_Date.PelroRioDateTime(Convert.ToDateTime(dbInst.GetServerDateTime())), ip_address, "O", lngSequenceId, I_EntityId, I_blnSaveTargetFV, I_CapturePCCCCode),
                            out auditParams);
                    }

                    // Runs the last built INSERT: the insert row, the update's "N" row or the
                    // delete row. The result of this call decides the returned response.
                    if (dbInst.ExecuteSQL(strAuditSQL, auditParams))
                    {
                        if (I_dbConn == null)
                        {
                            dbInst.CommitTransaction(OnErrorAction.RollBack, true);
                        }

                        return Database_Transaction_Response.Db_Successful;
                    }
                    else
                    {
                        if (I_dbConn == null)
                        {
                            dbInst.RollBackTransaction(true);
                        }
                        return Database_Transaction_Response.DB_Unsuccessful;
                    }

                }
                else
                {
                    if (I_dbConn == null)
                    {
                        dbInst.RollBackTransaction(true);
                    }
                    return Database_Transaction_Response.DB_Unsuccessful;
                }
            }
            catch (Exception)
            {
                if (I_dbConn == null)
                {
                    dbInst.RollBackTransaction(true);
                }
                return Database_Transaction_Response.DB_Unsuccessful;
            }
            finally
            {
                // Clears the shared fields, although this method works through its local dbInst.
                oConn = null;
                strSQl = null;
            }
        }

        /// <summary>
        /// Builds the value list for one DealerDetails_Log INSERT, in the same order as the column
        /// list. Without options it holds 23 values: the id, IA_Array[1] to [11], the IUD type, the
        /// user, the time, five blanks, the ip, the old/new flag and the sequence. It then appends
        /// the entity id when non-zero, IA_Array[12] and [13] for target fields, IA_Array[15] for
        /// Misc8 and, when I_CapturePCCCCode is "Y", IA_Array[16].
        /// </summary>
        private List<string> DB_Get_DealerAuditTrail_Values(object[] IA_Array, string I_DealerId, string I_IUDType, string LoginID, string strAuditActionAt, string ip_address, string old_new_flag, string strSequenceId, long I_EntityId, bool I_blnSaveTargetFV, string I_CapturePCCCCode)
        {
            List<string> lstValues = new List<string>();
            lstValues.Add(I_DealerId ?? "");
            // Indices 1 to 11 map to DealerName, PhoneNumber, DealerActivationFlag, DealerType,
            // Misc1 to Misc5, BookName and Misc6, which is the order of the log columns after
            // DealerId.
            for (int iIndex = 1; iIndex <= 11; iIndex++)
            {
                // Convert.ToString turns a null element into an empty string, but the array must
                // have at least 12 elements here.
                lstValues.Add(Convert.ToString(IA_Array[iIndex]));
            }
            lstValues.Add(I_IUDType);
            lstValues.Add(LoginID ?? "");
            lstValues.Add(strAuditActionAt);
            lstValues.AddRange(new string[] { "", "", "", "", "" });
            lstValues.Add(ip_address ?? "");
            lstValues.Add(old_new_flag);
            lstValues.Add(strSequenceId);

            // Must use the same test as the column builder so that the Dealer_Entity_Id column and
            // its value appear together.
            if (I_EntityId != 0)
            {
                lstValues.Add(I_EntityId.ToString());
            }
            if (I_blnSaveTargetFV)
            {
                lstValues.Add(Convert.ToString(IA_Array[12]));
                lstValues.Add(Convert.ToString(IA_Array[13]));
            }

            // Misc8 is always included, so IA_Array must have at least 16 elements, and 17 when
            // Misc9 is captured.
            lstValues.Add(Convert.ToString(IA_Array[15]));

            if (I_CapturePCCCCode == "Y")
            {
                lstValues.Add(Convert.ToString(IA_Array[16]));
            }
            return lstValues;
        }

        private string DB_Get_DealerAuditTrail_Insert(IFINIQDBAccess dbInst, string strInsertColumns, string strLogTable, List<string> lstValues, out IDbDataParameter[] auditParams)
        {
            // The AuditId is fixed in the text when the statement is built, so the statement must
            // be executed before the next one is built for both to take ids in order.
            StringBuilder sbAudit = new StringBuilder(strInsertColumns + " VALUES (" + DB_Com_Methods.GetNextValue(dbInst, strLogTable, "AuditId").ToString());
            // The parameter array is sized from the list, so its length always equals the number
            // of placeholders appended below.
            auditParams = new IDbDataParameter[lstValues.Count];
            for (int iIndex = 0; iIndex < lstValues.Count; iIndex++)
            {
                sbAudit.Append(",@AuditValue" + iIndex.ToString());
                auditParams[iIndex] = dbInst.GetINParameter("@AuditValue" + iIndex.ToString(), lstValues[iIndex], DbType.String);
            }
            sbAudit.Append(")");
            return sbAudit.ToString();
        }

        /// <summary>
        /// Inserts a new dealer or updates an existing one in DealerDetails and DealerMisc inside
        /// one transaction. It then optionally maps the dealer into an RM group and a login, and
        /// writes DealerDetails_Log rows before and after the change. IA_Array indices: 0 id, 1
        /// name, 2 phone, 3 activation flag, 4 dealer type, 5 to 9 Misc1 to Misc5, 10 BookName, 11
        /// Misc6, 12 and 13 target frequency and value, 14 Misc7, 15 Misc8, 16 Misc9, 17 treasury
        /// flag, 18 segment, 19 RM group name. It returns true only when the whole transaction
        /// commits.
        /// </summary>
        internal bool DB_Insert_Update_Dealer(PelroRio_Enum.InsertUpdateOption I_Option, object[] IA_Array, long I_EntityId = 0, string IP_Address = "", string LoginID = "", string I_strLicensee = "")
        {
            string strSequenceNo = "";
            // This local builder hides the shared strSQl field, so helpers called below that null
            // the field do not touch the DealerDetails statement kept here.
            StringBuilder strSQl = new StringBuilder();
            StringBuilder strRMSQL = new StringBuilder();
            bool blnReturnFalsedate = false;
            string sCapturePCCCCodeOnDealerDetails = string.Empty;
            string sCaptureTargetFrequencyFieldsInRMSetup = string.Empty;

            string strRMSequence = string.Empty;
            try
            {
                // Fixed-size arrays: 6 slots for DealerDetails and 17 for DealerMisc. Slots for
                // options that are switched off are left unassigned.
                IDbDataParameter[] param = new IDbDataParameter[6];
                IDbDataParameter[] paramRMDEtails = new IDbDataParameter[17];

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                #region " Get Global Config "
                // Same normalisation as in DB_Read_Dealers_Data: an empty value gives "Y",
                // otherwise the first letter in uppercase, and null stays null. The two flags also
                // decide the optional audit columns, because they are passed on to
                // DB_Insert_Update_DealerAuditTrailNew.
                sCapturePCCCCodeOnDealerDetails = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CapturePCCCCodeOnDealerDetails", I_EntityId, "");
                if (sCapturePCCCCodeOnDealerDetails != null)
                {
                    if (sCapturePCCCCodeOnDealerDetails == "")
                    { sCapturePCCCCodeOnDealerDetails = "Y"; }
                    else
                    { sCapturePCCCCodeOnDealerDetails = sCapturePCCCCodeOnDealerDetails.Substring(0, 1).ToUpper(); }
                }


                sCaptureTargetFrequencyFieldsInRMSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureTargetFrequencyFieldsInRMSetup", I_EntityId, "");
                if (sCaptureTargetFrequencyFieldsInRMSetup != null)
                {
                    if (sCaptureTargetFrequencyFieldsInRMSetup == "")
                    { sCaptureTargetFrequencyFieldsInRMSetup = "Y"; }
                    else
                    { sCaptureTargetFrequencyFieldsInRMSetup = sCaptureTargetFrequencyFieldsInRMSetup.Substring(0, 1).ToUpper(); }
                }
                #endregion

                switch (I_Option)
                {
                    case PelroRio_Enum.InsertUpdateOption.optInsert:
                        // A new dealer id comes from DB_Com_Methods.GetNextValueString over
                        // DealerDetails.DealerId. It is read before the transaction begins and is
                        // reused for DealerMisc and the insert audit row.
                        strSequenceNo = DB_Com_Methods.GetNextValueString(oConn, "DealerDetails", "DealerId");
                        strSQl.AppendLine("INSERT INTO DealerDetails (DealerId,DealerName,PhoneNumber,DealerActivationFlag");
                        // Column list and value list use the same entity test, so
                        // @Dealer_Entity_Id appears only together with its column.
                        if (I_EntityId != 0)
                        {
                            strSQl.AppendLine(",Dealer_Entity_Id");
                        }
                        strSQl.AppendLine(",BookName");
                        strSQl.AppendLine(") VALUES ( ");
                        strSQl.AppendLine("@DealerId,@DealerName,@PhoneNumber,@DealerActivationFlag");
                        if (I_EntityId != 0)
                        {
                            strSQl.AppendLine(",@Dealer_Entity_Id ");
                        }
                        strSQl.AppendLine(",@BookName ");
                        strSQl.AppendLine(")");
                        param[0] = oConn.GetINParameter("@DealerId", strSequenceNo, DbType.String);
                        param[1] = oConn.GetINParameter("@DealerName", IA_Array[1].ToString(), DbType.String);
                        param[2] = oConn.GetINParameter("@PhoneNumber", IA_Array[2].ToString(), DbType.String);
                        param[3] = oConn.GetINParameter("@DealerActivationFlag", IA_Array[3].ToString(), DbType.String);
                        if (I_EntityId != 0)
                        {
                            param[4] = oConn.GetINParameter("@Dealer_Entity_Id", I_EntityId.ToString(), DbType.String);
                        }
                        // BookName comes from IA_Array[10], not from the next index in order.
                        param[5] = oConn.GetINParameter("@BookName", IA_Array[10].ToString(), DbType.String);
                        strRMSQL.AppendLine("INSERT INTO DealerMisc (DealerId,DealerName,DealerType,");
                        strRMSQL.AppendLine("Misc1,Misc2,Misc3,Misc4,Misc5,Misc6");

                        // Each optional DealerMisc column is appended to the column list here and
                        // repeated with the same test in the VALUES list below, so the two lists
                        // stay the same length.
                        if (I_strLicensee == "CALDANO")
                        {
                            strRMSQL.AppendLine(",Misc7");
                        }
                        if (sCaptureTargetFrequencyFieldsInRMSetup == "Y")
                        {
                            strRMSQL.AppendLine(",DD_Target_Profit_Frequency, DD_Target_Profit_Value");
                        }

                        strRMSQL.AppendLine(",Misc8");

                        if (sCapturePCCCCodeOnDealerDetails == "Y")
                        {
                            strRMSQL.AppendLine(",Misc9");
                        }
                        // Unlike the normalised flags, the treasury setting is compared exactly
                        // with "Y" or "YES", so "y" or "Yes" leave the column out. The same
                        // comparison is repeated for the values and the parameter so the three
                        // stay in step.
                        if ((PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureTreasuryDashboardOnRMSetup", I_EntityId, "")) == "Y" || (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureTreasuryDashboardOnRMSetup", I_EntityId, "")) == "YES")
                        {
                            strRMSQL.AppendLine(",Treasury_Dashborad_YN");
                        }

                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableDealerSegmentOnRMSetup", I_EntityId, ""))
                        {
                            strRMSQL.AppendLine(",DealerSegment");
                        }

                        strRMSQL.AppendLine(") VALUES ( ");
                        strRMSQL.AppendLine("@DealerId ,@DealerName,@DealerType,");
                        strRMSQL.AppendLine("@Misc1,@Misc2,@Misc3,@Misc4,@Misc5,@Misc6");

                        if (I_strLicensee == "CALDANO")
                        {
                            strRMSQL.AppendLine(",@Misc7");
                        }
                        if (sCaptureTargetFrequencyFieldsInRMSetup == "Y")
                        {
                            strRMSQL.AppendLine(",@DD_Target_Profit_Frequency, @DD_Target_Profit_Value");
                        }

                        strRMSQL.AppendLine(",@Misc8");

                        if (sCapturePCCCCodeOnDealerDetails == "Y")
                        {
                            strRMSQL.AppendLine(",@Misc9");
                        }
                        if ((PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureTreasuryDashboardOnRMSetup", I_EntityId, "")) == "Y" || (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureTreasuryDashboardOnRMSetup", I_EntityId, "")) == "YES")
                        {
                            strRMSQL.AppendLine(",@Treasury_Dashborad_YN");
                        }

                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableDealerSegmentOnRMSetup", I_EntityId, ""))
                        {
                            strRMSQL.AppendLine(",@DealerSegment");
                        }

                        strRMSQL.AppendLine(") ");

                        // DealerMisc gets the same generated id as DealerDetails, which ties the
                        // two rows together for the joins used by the read methods.
                        paramRMDEtails[0] = oConn.GetINParameter("@DealerId", strSequenceNo.ToString(), DbType.String);
                        paramRMDEtails[1] = oConn.GetINParameter("@DealerName", IA_Array[1].ToString(), DbType.String);
                        paramRMDEtails[2] = oConn.GetINParameter("@DealerType", IA_Array[4].ToString(), DbType.String);
                        paramRMDEtails[3] = oConn.GetINParameter("@Misc1", IA_Array[5].ToString(), DbType.String);
                        paramRMDEtails[4] = oConn.GetINParameter("@Misc2", IA_Array[6].ToString(), DbType.String);
                        paramRMDEtails[5] = oConn.GetINParameter("@Misc3", IA_Array[7].ToString(), DbType.String);
                        paramRMDEtails[6] = oConn.GetINParameter("@Misc4", IA_Array[8].ToString(), DbType.String);
                        paramRMDEtails[7] = oConn.GetINParameter("@Misc5", IA_Array[9].ToString(), DbType.String);
                        paramRMDEtails[8] = oConn.GetINParameter("@Misc6", IA_Array[11].ToString(), DbType.String);

                        if (I_strLicensee == "CALDANO")
                        {
                            paramRMDEtails[9] = oConn.GetINParameter("@Misc7", IA_Array[14].ToString(), DbType.String);
                        }

                        if (sCaptureTargetFrequencyFieldsInRMSetup == "Y")
                        {
                            paramRMDEtails[10] = oConn.GetINParameter("@DD_Target_Profit_Frequency", IA_Array[12].ToString(), DbType.String);
                            paramRMDEtails[11] = oConn.GetINParameter("@DD_Target_Profit_Value", IA_Array[13].ToString(), DbType.String);
                        }

                        paramRMDEtails[12] = oConn.GetINParameter("@Misc8", IA_Array[15].ToString(), DbType.String);

                        if (sCapturePCCCCodeOnDealerDetails == "Y")
                        {
                            paramRMDEtails[13] = oConn.GetINParameter("@Misc9", IA_Array[16].ToString(), DbType.String);
                        }
                        if ((PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureTreasuryDashboardOnRMSetup", I_EntityId, "")) == "Y" || (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureTreasuryDashboardOnRMSetup", I_EntityId, "")) == "YES")
                        {
                            paramRMDEtails[14] = oConn.GetINParameter("@Treasury_Dashborad_YN", IA_Array[17].ToString(), DbType.String);
                        }

                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableDealerSegmentOnRMSetup", I_EntityId, ""))
                        {
                            paramRMDEtails[15] = oConn.GetINParameter("@DealerSegment", IA_Array[18].ToString(), DbType.String);
                        }
                        break;
                    case PelroRio_Enum.InsertUpdateOption.optUpdate:
                        // The update finds the DealerDetails row by DealerName and
                        // Dealer_Entity_Id, not by IA_Array[0], so a dealer name cannot be changed
                        // through this path.
                        strSQl.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails " + DB_Com_Methods.WRLC() + " SET PhoneNumber = @PhoneNumber ");
                        strSQl.AppendLine(",DealerActivationFlag = @DealerActivationFlag ");
                        strSQl.AppendLine(",BookName = @BookName ");
                        // DealerName itself is not in the SET list. It is used only to locate the
                        // row.
                        strSQl.AppendLine(" WHERE DealerName = @DealerName AND Dealer_Entity_Id =@I_EntityId ");

                        param[0] = oConn.GetINParameter("@PhoneNumber", IA_Array[2].ToString(), DbType.String);
                        param[1] = oConn.GetINParameter("@DealerActivationFlag", IA_Array[3].ToString(), DbType.String);
                        param[2] = oConn.GetINParameter("@DealerName", IA_Array[1].ToString(), DbType.String);
                        param[3] = oConn.GetINParameter("@BookName", IA_Array[10].ToString(), DbType.String);
                        param[4] = oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);

                        // Updates DealerMisc through a join to DealerDetails, so only the misc row
                        // whose dealer belongs to the given entity changes, even if another entity
                        // has the same dealer name.
                        strRMSQL.AppendLine("UPDATE DM SET DealerType = @DealerType");
                        strRMSQL.AppendLine(",Misc1 = @Misc1 ,Misc2 = @Misc2 ");
                        strRMSQL.AppendLine(",Misc3 = @Misc3 ,Misc4 = @Misc4 ");
                        strRMSQL.AppendLine(",Misc5 = @Misc5 ,Misc6 =@Misc6 ");

                        if (I_strLicensee == "CALDANO")
                        {
                            strRMSQL.AppendLine(",Misc7 = @Misc7 ");
                        }
                        if (sCaptureTargetFrequencyFieldsInRMSetup == "Y")
                        {
                            strRMSQL.AppendLine(",DD_Target_Profit_Frequency = @DD_Target_Profit_Frequency");
                            strRMSQL.AppendLine(",DD_Target_Profit_Value = @DD_Target_Profit_Value");
                        }

                        strRMSQL.AppendLine(",Misc8 = @Misc8 ");
                        if (sCapturePCCCCodeOnDealerDetails == "Y")
                        {
                            strRMSQL.AppendLine(",Misc9 = @Misc9 ");
                        }

                        if ((PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureTreasuryDashboardOnRMSetup", I_EntityId,  "")) =="Y" || (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureTreasuryDashboardOnRMSetup", I_EntityId, "")) =="YES")
                        {
                            strRMSQL.AppendLine(",Treasury_Dashborad_YN = @Treasury_Dashborad_YN ");
                        }

                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableDealerSegmentOnRMSetup", I_EntityId, ""))
                        {
                            strRMSQL.AppendLine(",DealerSegment = @DealerSegment ");
                        }

                        strRMSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerMisc DM," + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD ");
                        // This statement names the entity parameter @EntityId, while the
                        // DealerDetails update uses @I_EntityId. Each parameter array carries the
                        // name its own statement uses.
                        strRMSQL.AppendLine(" WHERE DM.DealerName = @DealerName AND DM.DealerId = DD.DealerId AND DD.Dealer_Entity_Id =@EntityId ");

                        paramRMDEtails[0] = oConn.GetINParameter("@DealerType", IA_Array[4].ToString(), DbType.String);
                        paramRMDEtails[1] = oConn.GetINParameter("@Misc1", IA_Array[5].ToString(), DbType.String);
                        paramRMDEtails[2] = oConn.GetINParameter("@Misc2", IA_Array[6].ToString(), DbType.String);
                        paramRMDEtails[3] = oConn.GetINParameter("@Misc3", IA_Array[7].ToString(), DbType.String);
                        paramRMDEtails[4] = oConn.GetINParameter("@Misc4", IA_Array[8].ToString(), DbType.String);
                        paramRMDEtails[5] = oConn.GetINParameter("@Misc5", IA_Array[9].ToString(), DbType.String);
                        paramRMDEtails[6] = oConn.GetINParameter("@Misc6", IA_Array[11].ToString(), DbType.String);

                        if (I_strLicensee == "CALDANO")
                        {
                            paramRMDEtails[7] = oConn.GetINParameter("@Misc7", IA_Array[14].ToString(), DbType.String);
                        }

                        if (sCaptureTargetFrequencyFieldsInRMSetup == "Y")
                        {
                            paramRMDEtails[8] = oConn.GetINParameter("@DD_Target_Profit_Frequency", IA_Array[12].ToString(), DbType.String);
                            paramRMDEtails[9] = oConn.GetINParameter("@DD_Target_Profit_Value", IA_Array[13].ToString(), DbType.String);
                        }

                        paramRMDEtails[10] = oConn.GetINParameter("@Misc8", IA_Array[15].ToString(), DbType.String);

                        if (sCapturePCCCCodeOnDealerDetails == "Y")
                        {
                            paramRMDEtails[11] = oConn.GetINParameter("@Misc9", IA_Array[16].ToString(), DbType.String);
                        }

                        paramRMDEtails[12] = oConn.GetINParameter("@DealerName", IA_Array[1].ToString(), DbType.String);

                        if ((PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureTreasuryDashboardOnRMSetup", I_EntityId, "")) == "Y" || (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureTreasuryDashboardOnRMSetup", I_EntityId, "")) == "YES")
                        {
                            paramRMDEtails[13] = oConn.GetINParameter("@Treasury_Dashborad_YN", IA_Array[17].ToString(), DbType.String);
                        }

                        paramRMDEtails[14] = oConn.GetINParameter("@EntityId", I_EntityId.ToString(), DbType.String);


                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableDealerSegmentOnRMSetup", I_EntityId, ""))
                        {
                            paramRMDEtails[15] = oConn.GetINParameter("@DealerSegment", IA_Array[18].ToString(), DbType.String);
                        }
                        break;
                }
                // The transaction starts only after both statements are built, so config lookups
                // and id generation above run outside it.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                if (I_Option == PelroRio_Enum.InsertUpdateOption.optInsert)
                {
                    // An insert has no prior state to log, so the flag is simply set to allow the
                    // writes.
                    blnReturnFalsedate = true;
                }
                else
                {
                    // For an update, the "O" audit row is copied from the stored row before any
                    // change, using the next sequence id for IA_Array[0]. The same strRMSequence
                    // is reused for the "N" row after the change.
                    strRMSequence = GetSequenceIdForAuditTrail("U", Convert.ToString(IA_Array[0]), oConn);
                    blnReturnFalsedate = DB_Insert_Update_DealerAuditTrailNew(sCapturePCCCCodeOnDealerDetails, sCaptureTargetFrequencyFieldsInRMSetup, Convert.ToString(IA_Array[0]), "U", IP_Address, LoginID, oConn, I_EntityId, "O", strRMSequence);
                }
                if (blnReturnFalsedate)
                {
                    // DealerDetails is written first and DealerMisc only if that succeeds. A false
                    // result from either leaves blnReturnFalsedate false and leads to the rollback
                    // below.
                    if (oConn.ExecuteSQL(strSQl.ToString(), param))
                    {
                        if (oConn.ExecuteSQL(strRMSQL.ToString(), paramRMDEtails))
                        {
                            // Optional RM group mapping, run only after both tables are written so
                            // that the dealer row can be read back by name.
                            if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AutoRMSegmentMappingOnRMSetup", I_EntityId, ""))
                            {
                                DB_PelroRio_Mapping.DB_PelroRio_Mapping dBMapping = new DB_PelroRio_Mapping.DB_PelroRio_Mapping();

                                string sqlcmd = "SELECT Data_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_data WITH(NOLOCK) Where Data_Type ='RMSegmentMapping' AND Data_Value = @DataValue ";
                                // Mapping happens only when the dealer type in IA_Array[4] is
                                // listed as a Data_Value of type RMSegmentMapping in Common_data
                                // and an RM group name is given in IA_Array[19].
                                DataTable dt = oConn.GetDataTable(sqlcmd, new IDbDataParameter[] { oConn.GetINParameter("@DataValue", IA_Array[4].ToString(), DbType.String) });
                                // IA_Array[19] is read with ToString, so the array must have at
                                // least 20 elements whenever this config is on.
                                if (dt.Rows.Count > 0 && !string.IsNullOrEmpty(IA_Array[19].ToString()))
                                {
                                    string sqlcmd1 = "SELECT RM_Group_Key FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master WITH(NOLOCK) Where RM_Group_Name = @RMGroupName ";
                                    dt = new DataTable();
                                    dt = oConn.GetDataTable(sqlcmd1, new IDbDataParameter[] { oConn.GetINParameter("@RMGroupName", IA_Array[19].ToString(), DbType.String) });
                                    string Groupkey = "", Dealerkey = "";
                                    PelroRio.DataContracts.Static.NextKeys cKey;
                                    if (dt.Rows.Count > 0)
                                    {
                                        // An existing group with that name is reused through its
                                        // key.
                                        Groupkey = dt.Rows[0][0].ToString();
                                    }
                                    else
                                    {
                                        // No group with that name exists, so a new one is created.
                                        // Its key is "G" followed by the Max_Key value, so Max_Key
                                        // 12 gives group key "G12". It is inserted through
                                        // DB_PelroRio_Mapping before the dealer is added to it.
                                        cKey = dBMapping.DB_Get_Next_Key("RM_Group_Key", "RM_Group_Master", true);
                                        PelroRio.DataContracts.Static.RM_Group RMGPropeties = new PelroRio.DataContracts.Static.RM_Group();
                                        RMGPropeties.RM_Group_Key = "G" + cKey.Max_Key.ToString();
                                        Groupkey = "G" + cKey.Max_Key.ToString();
                                        RMGPropeties.RM_Group_Name = IA_Array[19].ToString();
                                        dBMapping.DB_Insert_Update_RM_Group(InsertUpdateOptionsEnum.optInsert, RMGPropeties, RMUpdateOptionEnum.optGroupName, I_EntityId, LoginID, IP_Address, "");
                                    }
                                    // Reads the dealer id back by name and entity, which gives the
                                    // id of the row just inserted or updated. If no row matches,
                                    // Dealerkey stays "".
                                    string cmd = "SELECT Top 1 DealerId FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails WITH(NOLOCK) Where DealerName = @DealerName AND Dealer_Entity_Id ='" + I_EntityId.ToString() + "' ";
                                    dt = new DataTable();
                                    dt = oConn.GetDataTable(cmd, new IDbDataParameter[] { oConn.GetINParameter("@DealerName", IA_Array[1].ToString(), DbType.String) });

                                    if (dt.Rows.Count > 0)
                                        Dealerkey = dt.Rows[0][0].ToString();

                                    // One RM_Group entry links the dealer name and id to the group
                                    // key and name. The two config checks below set whether it is
                                    // marked as the main group and whether auto-mapping is
                                    // delayed.
                                    PelroRio.DataContracts.Static.RM_Group[] RMGroup = new PelroRio.DataContracts.Static.RM_Group[1];
                                    RMGroup[0] = new PelroRio.DataContracts.Static.RM_Group();
                                    RMGroup[0].Rel_Manager_Name = IA_Array[1].ToString();
                                    RMGroup[0].RM_ID = Dealerkey;
                                    RMGroup[0].RM_Group_Key = Groupkey;
                                    RMGroup[0].RM_Group_Name = IA_Array[19].ToString();
                                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableMainRMGroupHistory", I_EntityId, ""))
                                    {
                                        RMGroup[0].strMainRMGroup_YN = "Y";
                                    }
                                    else
                                    {
                                        RMGroup[0].strMainRMGroup_YN = "N";
                                    }

                                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("DelayAutoMappingInRMGrouping", I_EntityId, ""))
                                    {
                                        RMGroup[0].AutoMap_YN = "Y";
                                    }
                                    else
                                    {
                                        RMGroup[0].AutoMap_YN = "N";
                                    }
                                    // Adds the dealer to the group through DB_PelroRio_Mapping.
                                    // Its return value is not checked, so it does not affect the
                                    // commit decision here.
                                    dBMapping.DB_Insert_RM_Into_RMGroup(null, RMGroup, null, "NO", I_EntityId, LoginID, IP_Address, "N", "N");

                                    // Login mapping runs only when a Login row exists whose L_ID
                                    // equals IA_Array[9], the Misc5 value that
                                    // DB_Read_Dealers_Data returns as Staff_Id, within the same
                                    // entity.
                                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AutoRMStaffIDMappingOnRMSetup", I_EntityId, ""))
                                    {
                                        //Customer RM and RM Login Mapping automatically when RM Setup.
                                        string sqlcmd2 = "SELECT Top 1 L_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login WITH(NOLOCK) Where L_ID = @LoginId AND Login_Entity_Id ='" + I_EntityId.ToString() + "' ";
                                        dt = new DataTable();
                                        dt = oConn.GetDataTable(sqlcmd2, new IDbDataParameter[] { oConn.GetINParameter("@LoginId", IA_Array[9].ToString(), DbType.String) });
                                        if (dt.Rows.Count > 0)
                                        {
                                            DB_LoginRMMap LRPropeties = new DB_LoginRMMap();
                                            // The array has two slots, and only the first is
                                            // filled with the group key, dealer name, dealer id,
                                            // the group name as parent key and GS type "S".
                                            PelroRio.DataContracts.Static.LoginRMMap.RM_Map[] RMPropeties = new PelroRio.DataContracts.Static.LoginRMMap.RM_Map[2];
                                            RMPropeties[0] = new PelroRio.DataContracts.Static.LoginRMMap.RM_Map();
                                            RMPropeties[0].RM_Group_Key = Groupkey;
                                            RMPropeties[0].RM_Manager_Name = IA_Array[1].ToString();
                                            RMPropeties[0].RM_ID = Dealerkey;
                                            RMPropeties[0].RM_Parent_Group_key = IA_Array[19].ToString();
                                            RMPropeties[0].RM_GS_Type = "S";

                                            // Maps the staff login given in IA_Array[9] to this
                                            // RM. The entity id is narrowed to int for this call.
                                            LRPropeties.DB_Insert_Update_LoginRM_Map("Y", IA_Array[9].ToString(), Convert.ToInt32(I_EntityId), IP_Address, LoginID, RMPropeties);
                                        }
                                    }
                                }

                            }

                            //Logging the saved Dealer/RM setup.
                            if (I_Option == PelroRio_Enum.InsertUpdateOption.optUpdate)
                            {
                                // The "N" row for an update uses the same sequence as the "O" row
                                // written before the change, so the two rows pair up in the log.
                                blnReturnFalsedate = DB_Insert_Update_DealerAuditTrailNew(sCapturePCCCCodeOnDealerDetails, sCaptureTargetFrequencyFieldsInRMSetup, Convert.ToString(IA_Array[0]), "U", IP_Address, LoginID, oConn, I_EntityId, "N", strRMSequence);
                            }
                            else
                            {
                                // An insert always gets sequence "1", and its audit row is read
                                // back using the newly generated dealer id, not IA_Array[0].
                                strRMSequence = GetSequenceIdForAuditTrail("I", Convert.ToString(IA_Array[0]), oConn);
                                blnReturnFalsedate = DB_Insert_Update_DealerAuditTrailNew(sCapturePCCCCodeOnDealerDetails, sCaptureTargetFrequencyFieldsInRMSetup, strSequenceNo, "I", IP_Address, LoginID, oConn, I_EntityId, "N", strRMSequence);
                            }
                        }
                        else
                        {
                            blnReturnFalsedate = false;
                        }
                    }
                    else
                    {
                        blnReturnFalsedate = false;
                    }
                }
                // One commit covers the audit rows, both table writes and any mapping SQL run on
                // oConn. A false at any checked step rolls all of them back.
                if (blnReturnFalsedate)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception Ex)
            {
                // Any exception rolls the transaction back before the fault is thrown. The finally
                // block then clears oConn.
                oConn.RollBackTransaction(true);
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
                strRMSQL = null;
            }
        }

        /// <summary>
        /// Returns the active dealers (DealerActivationFlag '0'), optionally limited to one
        /// BookName and one entity, ordered by name. Each row includes a display label built from
        /// Misc1 and the dealer name.
        /// </summary>
        internal DataTable DB_Read_All_DealerNames(string BookName = null, long EntityId = 0)
        {
            strSQl = new StringBuilder();
            IDbDataParameter[] parameters = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor( DBN.DCDDBName);
                parameters[0] = oConn.GetINParameter("@BookName", BookName, DbType.String);
                parameters[1] = oConn.GetINParameter("@EntityId", EntityId.ToString(), DbType.String);
                // DealerUserName is Misc1 followed by the dealer name in brackets. For example,
                // Misc1 "Branch Desk" and DealerName "RM01" give "Branch Desk (RM01)". Under SQL
                // Server's default setting a NULL Misc1 makes the whole label NULL.
                strSQl.AppendLine("SELECT DD.DealerId,DD.DealerName,Misc3, DM.Misc1 +' ('+ DD.DealerName + ')' as DealerUserName FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().DCDDBName + "..DealerMisc DM " + DB_Com_Methods.WNLC() + " WHERE DealerActivationFlag= '0' AND DM.DealerId=DD.DealerId");

                // A null or empty BookName adds no book filter. The @BookName parameter is still
                // passed.
                if (BookName != null && BookName.ToString().Length > 0)
                {
                    strSQl.AppendLine(" AND BookName= @BookName ");
                }

                // Entity 0 adds no entity filter, so dealers of all entities are returned.
                if (EntityId != 0)
                {
                    strSQl.AppendLine(" AND Dealer_Entity_Id = @EntityId ");
                }
                strSQl.AppendLine(" order by DD.DealerName");
                return oConn.GetDataTable(strSQl.ToString(), parameters);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }


        }

        /// <summary>
        /// Works out the next SequenceId for the dealer's DealerDetails_Log rows. "I" gives "1".
        /// "U" or "D" give the highest stored SequenceId plus one, or "1" when there is none or it
        /// is 0. Any other type gives "". A caller-supplied accessor is used so the read sees
        /// uncommitted rows of the caller's transaction.
        /// </summary>
        private string GetSequenceIdForAuditTrail(string I_IUDType, string I_DealerId, IFINIQDBAccess oDBAccessor = null)
        {
            string voiDsequenceString = "";
            DataTable dtSequence = null;
            string strSQLx = "";
            try
            {
                if (oDBAccessor == null)
                {
                    // Without a caller accessor, a fresh accessor is used, which does not see rows
                    // that are uncommitted in another transaction.
                    oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor( DBN.DCDDBName);
                }
                dtSequence = new DataTable();
                if (I_IUDType.ToString().ToUpper().Trim() == "I")
                { voiDsequenceString = "1"; }
                else if ((I_IUDType.ToString().ToUpper().Trim() == "U") | (I_IUDType.ToString().ToUpper().Trim() == "D"))
                {
                    // Unlike the same read in DB_Insert_Update_DealerAuditTrail, this query names
                    // the log table with the database name from PELRORIO_DBN.
                    strSQLx = "SELECT MAX(SequenceId) AS 'Cnt' FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails_Log " + DB_Com_Methods.WNLC() + " WHERE DealerId=@DealerId";
                    dtSequence = oDBAccessor.GetDataTable(strSQLx.ToString(), new IDbDataParameter[] { oDBAccessor.GetINParameter("@DealerId", I_DealerId.ToString().ToUpper().Trim(), DbType.String) });
                    if (dtSequence.Rows.Count != 0)
                    {
                        // For example, stored sequences 1, 2 and 3 give "4". A NULL maximum,
                        // meaning no rows for the dealer, gives "1".
                        if ((dtSequence.Rows[0]["Cnt"] is DBNull) || (Convert.ToInt64(dtSequence.Rows[0]["Cnt"]) == 0))
                            voiDsequenceString = "1";
                        else
                            voiDsequenceString = Convert.ToString(Convert.ToInt64(dtSequence.Rows[0]["Cnt"]) + 1);
                    }
                }
                return voiDsequenceString;

            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                dtSequence = null;
            }
        }


        /// <summary>
        /// Writes one DealerDetails_Log row by copying the stored DealerDetails and DealerMisc
        /// values of I_DealerId through INSERT ... SELECT, tagged with the IUD type, user, server
        /// time, ip, old_new_flag and sequence. It returns true when the statement succeeds or when
        /// the log table does not exist. It manages its own transaction only when no accessor is
        /// passed in.
        /// </summary>
        internal bool DB_Insert_Update_DealerAuditTrailNew(string sCapturePCCCCodeOnDealerDetails,
            string sCaptureTargetFrequencyFieldsInRMSetup,
           string I_DealerId = "",
           string I_IUDType = "",
           string ip_address = "",
           string LoginID = "",
           IFINIQDBAccess oDBAccessor = null,
           long I_EntityId = 0,
           string old_new_flag = "",
           string strSequenceId = "")
        {
            // This local builder hides the shared field, so this method does not disturb the
            // caller's strSQl.
            StringBuilder strSQl;
            bool result = false;
            IDbDataParameter[] param = new IDbDataParameter[8];

            try
            {
                strSQl = new StringBuilder();
                // result records whether this method owns the accessor. Only then does it begin,
                // commit or roll back, so a caller's transaction stays under the caller's control.
                if (oDBAccessor == null)
                {
                    oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                    result = true;
                }

                // No log table means nothing to write, and true is returned so the caller's save
                // can go ahead.
                if (oDBAccessor.IsTableExists("DealerDetails_Log") == false)
                {
                    return true;
                }


                if (result)
                { oDBAccessor.BeginTransaction(OnErrorAction.RollBack); }

                // The column list must line up position by position with the SELECT list below.
                // Both add entity, target fields, Misc8 and Misc9 under the same tests and in the
                // same order.
                strSQl.AppendLine(" INSERT INTO DealerDetails_Log (AuditId,DealerId,DealerName,PhoneNumber,DealerActivationFlag,DealerType,Misc1,Misc2,Misc3,Misc4,Misc5,BookName,Misc6,iudtype,auditactionby,auditactionat,auditmisc1,auditmisc2,auditmisc3,auditmisc4,auditmisc5,auditIp,old_new_flag,SequenceId" );
                if (I_EntityId != 0)
                {
                    strSQl.AppendLine(" ,Dealer_Entity_Id");
                }

                if (sCaptureTargetFrequencyFieldsInRMSetup == "Y")
                {
                    strSQl.AppendLine(" ,DD_Target_Profit_Frequency,DD_Target_Profit_Value");
                }

                strSQl.AppendLine(",Misc8");

                if (sCapturePCCCCodeOnDealerDetails == "Y")
                {
                    strSQl.AppendLine(",Misc9");
                }
                strSQl.AppendLine(")");

                // AuditId is computed inside the statement as the current maximum plus one.
                // COALESCE makes an empty table start at 1, so a maximum of 41 gives 42.
                strSQl.AppendLine(" SELECT(SELECT (CONVERT(BIGINT,COALESCE(MAX(AuditId),'0'))+1) As AuditID FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails_Log WITH(NOLOCK)), DD.DealerId, DD.DealerName ");
                // These columns come straight from the stored rows. The row therefore reflects the
                // data at the time this runs, before or after the change depending on when the
                // caller calls it.
                strSQl.AppendLine(" ,PhoneNumber,DealerActivationFlag,DealerType,Misc1,Misc2,Misc3,Misc4,Misc5,BookName,Misc6 ");
                strSQl.AppendLine(" ,@IUDType, @AuditActionBy, @AuditActionAt ");
                param[0] = oDBAccessor.GetINParameter("@IUDType", I_IUDType, DbType.String);
                param[1] = oDBAccessor.GetINParameter("@AuditActionBy", LoginID, DbType.String);
                param[2] = oDBAccessor.GetINParameter("@AuditActionAt", Core_Date.PelroRioDateTime(Convert.ToDateTime(oDBAccessor.GetServerDateTime())), DbType.String);
                // The five auditmisc columns are filled with empty strings, matching the five
                // placeholders in the column list.
                strSQl.AppendLine(",'' as auditmisc1,'' as auditmisc2,'' as auditmisc3,'' as auditmisc4,'' as auditmisc5, @auditIp, @old_new_flag, @SequenceId ");
                param[3] = oDBAccessor.GetINParameter("@auditIp", ip_address, DbType.String);
                param[4] = oDBAccessor.GetINParameter("@old_new_flag", old_new_flag, DbType.String);
                param[5] = oDBAccessor.GetINParameter("@SequenceId", strSequenceId, DbType.String);
                // Slot 6 is filled only when the entity placeholder is written. Slots 0 to 5 and 7
                // are always set.
                if (I_EntityId != 0)
                {
                    strSQl.AppendLine(",@Dealer_Entity_Id ");
                    param[6] = oDBAccessor.GetINParameter("@Dealer_Entity_Id", I_EntityId.ToString(), DbType.String);
                }
                // The target and Misc columns are read from the stored row by name, not passed as
                // parameters.
                if (sCaptureTargetFrequencyFieldsInRMSetup == "Y")
                {
                    strSQl.AppendLine(",DD_Target_Profit_Frequency,DD_Target_Profit_Value");
                }
                strSQl.AppendLine(",Misc8");

                if (sCapturePCCCCodeOnDealerDetails == "Y")
                {
                    strSQl.AppendLine(",Misc9");
                }
                strSQl.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD WITH (NOLOCK)," + PELRORIO_DBN.Instance().DCDDBName + "..DealerMisc DM WITH(NOLOCK) ");
                // The dealer id selects exactly one DealerDetails row and its DealerMisc row. If
                // no pair exists, the SELECT returns nothing, so nothing is inserted.
                strSQl.AppendLine(" WHERE DD.DealerId= @DealerId AND DM.DealerId=DD.DealerId ");
                param[7] = oDBAccessor.GetINParameter("@DealerId", I_DealerId, DbType.String);

                // The outcome of the INSERT is returned to the caller. A rollback happens here
                // only when this method owns the transaction.
                if (oDBAccessor.ExecuteSQL(strSQl.ToString(), param))
                {
                    if (result)
                    { oDBAccessor.CommitTransaction(OnErrorAction.RollBack, true); }
                    return true;
                }
                else
                {
                    if (result)
                    { oDBAccessor.RollBackTransaction(true); }
                    return false;
                }
            }
            catch (Exception Ex)
            {
                // Rolls back only an owned transaction, then rethrows as a fault, so a caller with
                // its own transaction must roll back itself.
                if (result)
                { oDBAccessor.RollBackTransaction(true); }
                throw new FaultException(Ex.GetBaseException().Message);
            }

        }

        /// <summary>
        /// Returns whether ColumnName exists in TableName, as reported by the accessor's
        /// ColumnExists for the common database.
        /// </summary>
        internal bool Is_Column_exist_In_DealerMisc_Table(string TableName, string ColumnName)
        {

            IDbDataParameter[] parameters = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor( DBN.CommonDBName);
                // These parameters are built, but ColumnExists below receives the names directly.
                parameters[0] = oConn.GetINParameter("TableName", TableName, DbType.String);
                parameters[1] = oConn.GetINParameter("ColumnName", ColumnName, DbType.String);
                if ((oConn.ColumnExists(TableName, ColumnName)))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
            }
        }


        /// <summary>
        /// Returns the active DSR_Master rows (DSR_Status 'A') of one entity, with id, name, sales
        /// channel code and status.
        /// </summary>
        internal DataTable Get_All_DSR_Ids(string EntityId)
        {
            strSQl = new StringBuilder();
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters[0] = oConn.GetINParameter("@EntityId", EntityId, DbType.String);
                // EntityId is a string here and is always used as a filter, so an empty value
                // matches only rows whose DSR_Entity_Id equals that value.
                strSQl.AppendLine("SELECT DSR_Id,DSR_Name,Sales_Channel_Code,DSR_Status FROM " + PELRORIO_DBN.Instance().CommonDBName + "..DSR_Master " + DB_Com_Methods.WNLC() + " WHERE DSR_Entity_Id= @EntityId AND DSR_Status='A'");
                return oConn.GetDataTable(strSQl.ToString(), parameters);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }
        }

        /// <summary>
        /// Returns every RM group with its key, name and parent key, ordered by name. When
        /// I_EntityId is non-zero the result is limited to that entity and RM_Entity_Id is also
        /// returned.
        /// </summary>
        internal DataTable DB_Read_RMGroups(long I_EntityId = 0)
        {
            strSQl = new StringBuilder();
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor( DBN.DefinitionDBName);

                parameters[0] = oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);

                strSQl.AppendLine("SELECT RM_Group_Key,RM_Group_Name,RM_Parent_Group_Key");
                // The entity column is added only when filtering by entity, so callers get a
                // different column set for entity 0.
                if (I_EntityId != 0)
                {
                    strSQl.AppendLine(",RM_Entity_Id ");
                }
                strSQl.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master " + DB_Com_Methods.WNLC());

                if (I_EntityId != 0)
                {
                    strSQl.AppendLine(" WHERE RM_Entity_Id= @I_EntityId ");
                }
                strSQl.AppendLine(" Order By RM_Group_Name");

                return oConn.GetDataTable(strSQl.ToString(), parameters);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }
        }

        /// <summary>
        /// Returns the column name and syscolumns.prec, labelled Max Length, for a column of a
        /// named object in the common database.
        /// </summary>
        internal DataTable DB_GetFieldLength(string I_strTableName, string I_strColumnName)
        {
            IDbDataParameter[] parameters = new IDbDataParameter[2];
            strSQl = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor( DBN.CommonDBName);

                parameters[0] = oConn.GetINParameter("@I_strTableName", I_strTableName, DbType.String);
                parameters[1] = oConn.GetINParameter("@I_strColumnName", I_strColumnName, DbType.String);

                // The join on sysobjects matches any object with that name, not only tables, and
                // the result has no rows when the table or column is not found.
                strSQl.AppendLine("Select c.name 'Column Name', c.prec 'Max Length' From syscolumns c , sysobjects ob ");
                strSQl.AppendLine(" WHERE c.id = ob.id  and ob.name = @I_strTableName ");
                strSQl.AppendLine(" and c.name = @I_strColumnName ");
                return oConn.GetDataTable(strSQl.ToString(), parameters);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }
        }

        /// <summary>
        /// Returns the ColumnName values from TableName that match either a raw WHERE condition or
        /// one value. An empty WhereCond uses the value match. The table and column names go into
        /// the text as given.
        /// </summary>
        internal DataTable IsValueExist(string TableName, string ColumnName, string ColumnValue = "", string WhereCond = "")
        {
            strSQl = new StringBuilder();
            IDbDataParameter[] parameters = new IDbDataParameter[4];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // These named parameters are not passed to either query below. Each branch builds
                // or skips its own.
                parameters[0] = oConn.GetINParameter("TableName", TableName, DbType.String);
                parameters[1] = oConn.GetINParameter("ColumnName", ColumnName, DbType.String);
                parameters[2] = oConn.GetINParameter("ColumnValue", ColumnValue, DbType.String);
                parameters[3] = oConn.GetINParameter("WhereCond", WhereCond, DbType.String);

                // A non-empty WhereCond is inserted as written and run without parameters, so the
                // caller must supply a complete, valid condition.
                if (WhereCond.Length > 0)
                {
                    strSQl.AppendLine("SELECT " + ColumnName + " FROM " + TableName + " WHERE " + WhereCond);
                    return oConn.GetDataTable(strSQl.ToString());
                }
                else
                {
                    strSQl.AppendLine("SELECT " + ColumnName + " FROM " + TableName + " WHERE " + ColumnName + " = @ColumnValue");
                    // The value is uppercased and trimmed before the match. For example, " ab1 "
                    // is compared as "AB1", so the stored value has to be uppercase for the match
                    // to succeed under a case-sensitive collation.
                    return oConn.GetDataTable(strSQl.ToString(), new IDbDataParameter[] { oConn.GetINParameter("@ColumnValue", ColumnValue.ToString().ToUpper().Trim(), DbType.String) });
                }
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns every RM group of the entity, with the given dealer's membership details where
        /// the dealer belongs to the group. When EnableMainRMGroupHistory is "Y", RMMainGroup_YN is
        /// added to show which group is the dealer's main group.
        /// </summary>
        internal DataTable Get_RM_Mapped_Groups(string DealerName, string EnableMainRMGroupHistory, long EntityID = 0)
        {
            strSQl = new StringBuilder();
            try
            {
                IDbDataParameter[] parameters = new IDbDataParameter[2];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor( DBN.DefinitionDBName);

                parameters[0] = oConn.GetINParameter("@DealerName", Core_String.gFixSQLString(DealerName), DbType.String);
                parameters[1] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);

                strSQl.AppendLine("SELECT RM_Key,RM.RM_Group_Key,Rel_Manager_Name,RM_Group_Name,RM_Parent_Group_Key,RM_Entity_Id ");
                if (EnableMainRMGroupHistory == "Y")
                {
                    strSQl.AppendLine(",RMMainGroup_YN");
                }
                strSQl.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RM " + DB_Com_Methods.WNLC());
                // The name test sits in the ON clause of the LEFT OUTER JOIN, so groups the dealer
                // is not in still appear, with NULL RM_Key and Rel_Manager_Name.
                strSQl.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_GROUP_DETAILS RD " + DB_Com_Methods.WNLC());
                // Stored names are trimmed before the compare, so a stored " RM01 " matches the
                // parameter "RM01".
                strSQl.AppendLine(" ON RM.RM_Group_Key = RD.RM_Group_Key  AND LTRIM(RTRIM(Rel_Manager_Name))=@DealerName");
                if (EntityID != 0)
                {
                    strSQl.AppendLine(" WHERE RM_Entity_Id=@EntityID");
                }
                // SQL Server sorts NULLs last in descending order, so the groups the dealer
                // belongs to come first, followed by the groups without the dealer.
                strSQl.AppendLine(" ORDER BY Rel_Manager_Name DESC");

                return oConn.GetDataTable(strSQl.ToString(), parameters);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }
        }

        /// <summary>
        /// Returns the members of one RM group (strID is the RM_Group_Key) who are active dealers
        /// of the entity and have a login whose L_Id equals their RM name. Each row carries a
        /// SalesUserName label built from the login's Host and the RM name.
        /// </summary>
        internal DataTable DB_Fill_RM(string strEntityID, string strName, string strID)
        {

            strSQl = new StringBuilder();

            try
            {
                IDbDataParameter[] parameters = new IDbDataParameter[2];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor( DBN.DefinitionDBName);

                parameters[0] = oConn.GetINParameter("@strID", Core_String.gFixSQLString(strID), DbType.String);
                parameters[1] = oConn.GetINParameter("@strEntityID", strEntityID.ToString(), DbType.String);

                strSQl.AppendLine("SELECT R.RM_Key,R.Rel_Manager_Name,D.DealerId ");
                // For example, Host "DESK1" and RM name "RM01" give "DESK1 (RM01)".
                strSQl.AppendLine(",L.Host + ' (' + R.Rel_Manager_Name + ')' As SalesUserName ");
                strSQl.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details R " + DB_Com_Methods.WNLC());
                // Although the dealer table is joined with LEFT OUTER JOIN, the WHERE conditions
                // on D below keep only members that match an active dealer of the entity.
                strSQl.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails D " + DB_Com_Methods.WNLC());
                strSQl.AppendLine(" ON R.Rel_Manager_Name = D.DealerName ");
                strSQl.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Login L " + DB_Com_Methods.WNLC());
                // The INNER JOIN drops group members whose name is not a login id.
                strSQl.AppendLine(" ON R.Rel_Manager_Name = L.L_Id ");
                strSQl.AppendLine(" WHERE R.RM_Group_Key = @strID  ");
                strSQl.AppendLine(" AND D.DealerActivationFlag=0 AND D.Dealer_Entity_Id =@strEntityID  ");
                strSQl.AppendLine(" ORDER BY R.Rel_Manager_Name  ");

                return oConn.GetDataTable(strSQl.ToString(), parameters);


            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }
        }


        /// <summary>
        /// Returns true as soon as the dealer is found in any of three mappings: an RM group entry
        /// for an active dealer of the entity, a login RM mapping, or a customer group mapping in
        /// the entity. It returns false when none match, and each query runs only if the ones
        /// before it found nothing.
        /// </summary>
        internal bool CheckExistingMappingForCloneDealer(string strDealerID, string EntityID)
        {
            StringBuilder strSQl = new StringBuilder();
            DataTable dt = new DataTable();
            try
            {
                IDbDataParameter[] parameters = new IDbDataParameter[2];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor( DBN.DefinitionDBName);


                parameters[0] = oConn.GetINParameter("@strID", Core_String.gFixSQLString(strDealerID), DbType.String);
                parameters[1] = oConn.GetINParameter("@strEntityID", Core_String.gFixSQLString(EntityID), DbType.String);

                // The join to DealerDetails restricts the first check to dealer ids that are
                // active (flag 0) in the given entity.
                strSQl.AppendLine(" Select DD.DealerId, RGD.RM_ID ");
                strSQl.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details RGD " + DB_Com_Methods.WNLC());
                strSQl.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD " + DB_Com_Methods.WNLC());
                strSQl.AppendLine(" ON DD.DealerId = RGD.RM_ID WHERE DD.DealerId = @strID  ");
                strSQl.AppendLine(" AND DD.DealerActivationFlag=0 AND DD.Dealer_Entity_Id =@strEntityID  ");

                if (oConn.GetDataTable(strSQl.ToString(), parameters).Rows.Count > 0)
                {
                    return true;
                }

                strSQl = new StringBuilder();
                dt = new DataTable();


                parameters = new IDbDataParameter[2];

                parameters[0] = oConn.GetINParameter("@strID", Core_String.gFixSQLString(strDealerID), DbType.String);
                parameters[1] = oConn.GetINParameter("@strEntityID", Core_String.gFixSQLString(EntityID), DbType.String);

                // The login mapping is matched on RM_ID only, so a mapping in any entity counts.
                strSQl.AppendLine(" Select * ");
                strSQl.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map LRM " + DB_Com_Methods.WNLC());
                strSQl.AppendLine(" WHERE LRM.RM_ID = @strID  ");

                if (oConn.GetDataTable(strSQl.ToString(), parameters).Rows.Count > 0)
                {
                    return true;
                }

                strSQl = new StringBuilder();
                dt = new DataTable();
                parameters = new IDbDataParameter[2];

                parameters[0] = oConn.GetINParameter("@strID", Core_String.gFixSQLString(strDealerID), DbType.String);
                parameters[1] = oConn.GetINParameter("@strEntityID", Core_String.gFixSQLString(EntityID), DbType.String);

                // The customer mapping must match both the RM id and the entity.
                strSQl.AppendLine(" Select * ");
                strSQl.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map RC " + DB_Com_Methods.WNLC());
                strSQl.AppendLine(" WHERE RC.RM_ID = @strID AND RC.EntityID = @strEntityID ");
                if (oConn.GetDataTable(strSQl.ToString(), parameters).Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }



        /// <summary>
        /// Clones a dealer through the stored procedure usp_CloneDealerDetails, passing the source
        /// dealer id, entity, login and the clone's id and name. It runs in its own transaction and
        /// returns true only when the procedure reports success and the transaction commits.
        /// </summary>
        internal bool CloneDealerDetails(string strDealerID, string CloneDealerID, string CloneDealerName, string LoginID, string EntityID)
        {
            bool blnSaved = false;
            IFINIQDBAccess oDBAccessor = null;

            try
            {

                IDbDataParameter[] param = new IDbDataParameter[5];
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor( DBN.CommonDBName);

                param[0] = oDBAccessor.GetINParameter("@DealerID", Core_String.gFixSQLString(strDealerID), DbType.String);
                param[1] = oDBAccessor.GetINParameter("@EntityID", Core_String.gFixSQLString(EntityID), DbType.String);
                param[2] = oDBAccessor.GetINParameter("@LoginID", Core_String.gFixSQLString(LoginID), DbType.String);
                param[3] = oDBAccessor.GetINParameter("@CloneDealerName", Core_String.gFixSQLString(CloneDealerName), DbType.String);
                param[4] = oDBAccessor.GetINParameter("@CloneDealerID", Core_String.gFixSQLString(CloneDealerID), DbType.String);
                oDBAccessor.BeginTransaction(OnErrorAction.RollBack);

                // The procedure's success decides commit or rollback. The caller learns the
                // outcome only from the returned bool or from a thrown fault.
                if (oDBAccessor.ExecuteStoredProc("usp_CloneDealerDetails", param))
                {
                    blnSaved = true;
                    oDBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                }
                else
                {
                    blnSaved = false;
                    oDBAccessor.RollBackTransaction(true);
                }
                return blnSaved;

            }
            catch (Exception Ex)
            {
                // Rolls back and rethrows as a fault. oDBAccessor is set before BeginTransaction,
                // so any failure after the factory call has an accessor to roll back.
                oDBAccessor.RollBackTransaction(true);
                throw new FaultException(Ex.GetBaseException().Message);
            }

        }


        /// <summary>
        /// Returns true when a dealer of the entity already uses strStaffId as its staff id
        /// (DealerMisc.Misc5). Callers treat true as a clash.
        /// </summary>
        internal bool DB_CheckValidityDealerOfficerCode_EntityWise(string strStaffId, string strEntityID, string strDealerName, string Mode)
        {
            IFINIQDBAccess oDBAccessor;
            StringBuilder strSQl = new StringBuilder();
            try
            {
                IDbDataParameter[] parameters = new IDbDataParameter[3];
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                parameters[0] = oDBAccessor.GetINParameter("@strStaffId", Core_String.gFixSQLString(strStaffId), DbType.String);
                parameters[1] = oDBAccessor.GetINParameter("@strEntityID", strEntityID.ToString(), DbType.String);
                // The entity and dealer name are passed as given, so a null for either fails at
                // ToString and surfaces as a fault.
                parameters[2] = oDBAccessor.GetINParameter("@strDealerName", strDealerName.ToString(), DbType.String);

                strSQl.AppendLine(" SELECT DM.Misc5 FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD WITH(NOLOCK) INNER JOIN ");
                strSQl.AppendLine(" " + PELRORIO_DBN.Instance().DCDDBName + "..DealerMisc DM WITH(NOLOCK) ON DD.DealerId = DM.DealerId ");
                strSQl.AppendLine(" WHERE DM.Misc5 = @strStaffId AND DD.Dealer_Entity_Id = @strEntityID ");
                // In edit mode, compared without regard to case, the dealer being edited is
                // excluded by name. Saving a dealer with its own unchanged staff id then finds no
                // clash. In any other mode every dealer of the entity counts.
                if (Mode.ToUpper() == "EDIT")
                {
                    strSQl.AppendLine(" AND DD.DealerName <> @strDealerName ");
                }

                // Any single matching row makes the staff id taken. The rows themselves are not
                // returned.
                if (oDBAccessor.GetDataTable(strSQl.ToString(), parameters).Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oDBAccessor = null;
                strSQl = null;
            }
        }
    }
}
