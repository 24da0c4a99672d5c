/*
 * Serves workflow code master data through one data-layer object. It covers type and parent-level
 * lookups, natural sort keys, reads, updates and deletes of workflow code rows, user-group and
 * partner mappings, activation changes, code checks and metadata refresh. Most methods forward a
 * single call. Get_MPG_WCMDetails_WithUsers is different: it reads the master table, then calls
 * the data layer twice per row to fill added user-permission and partner columns before converting
 * the rows. The user-group and partner lookups return null, not an empty array, when the data
 * layer gives no table or no rows.
 */
using System;
using PelroRio.SVCLib.Core.Com;
using System.Data;
using PelroRio.NDLib.Core.ExtendedMethods;


namespace PelroRio.Service.MPG_Master
{
    /// <summary>
    /// Service facade over DBMPG_Workflow_Code_Master. It uses the same wrapper pattern as the
    /// parent-level service: debug begin and end markers, inner-exception logging, and
    /// PelroRioServiceException on failure.
    /// </summary>
    public class MPG_Workflow_Code_Master : IMPG_Workflow_Code_Master
    {

        /// <summary>
        /// Data-layer object that every method forwards to; it is built in the constructor with
        /// this instance's logger.
        /// </summary>
        private DBMPG_Workflow_Code_Master oDB;

        /// <summary>
        /// Logger used for the debug markers and error messages of every method, and passed to the
        /// data object.
        /// </summary>
        private NDLib.Core.Com.Logger oLogger;

        #region Constructor
        public MPG_Workflow_Code_Master()
        {
            // The logger is initialized before the data object because the data object's
            // constructor receives it.
            oLogger = CommonLogger.InitializeClassObject(oLogger);
            if (oDB == null)
            {
                oDB = new DBMPG_Workflow_Code_Master(oLogger);
            }
        }
        #endregion

        /// <summary>
        /// Takes no input and converts the data layer's result into DC_Workflow_Type_Id contracts.
        /// </summary>
        public DC_Workflow_Type_Id[] Get_Workflow_Type_Id()
        {

            System.Data.DataTable Dt_Parent_level = new System.Data.DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // ToList<T> maps the data layer's result to contracts, and ToArray copies them
                // into the returned array.
                return oDB.DB_Get_Workflow_Type_Id().ToList<DC_Workflow_Type_Id>().ToArray();
            }
            catch (Exception oEx)
            {
                // Logs only when an inner exception exists; in every case the failure is rethrown
                // as PelroRioServiceException.
                if (oEx.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'Get_Workflow_Type_Id' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                // Runs on both success and failure, so each begin marker gets a matching end
                // marker.
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public DC_Parent_Level[] Get_Parent_Level()
        {

            System.Data.DataTable Dt_Parent_level = new System.Data.DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // Same conversion pattern as Get_Workflow_Type_Id, but producing DC_Parent_Level
                // contracts.
                return oDB.DB_Get_Parent_Level().ToList<DC_Parent_Level>().ToArray();
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'Get_Parent_Level' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// ParentID is passed to the data layer as a string, unchanged.
        /// </summary>
        public DC_Natural_Sort_Key[] Get_Natural_Sort_Key(string ParentID)
        {

            System.Data.DataTable Dt_Get_Natural_Sort_Key = new System.Data.DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_Get_Natural_Sort_Key(ParentID).ToList<DC_Natural_Sort_Key>().ToArray();
            }
            catch (Exception oEx)
            {

                if (oEx.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'Get_Natural_Sort_Key' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// configShowGraph and the long name are both passed through. Get_MPG_WCMDetails_WithUsers
        /// calls the same data-layer method and adds columns to its result.
        /// </summary>
        public DC_MPG_Workflow_Code_Master_Value[] Get_MPG_Workflow_Code_Master(string configShowGraph, string Longname)
        {

            System.Data.DataTable Dt_Parent_level = new System.Data.DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_Get_MPG_Workflow_Code_Master(configShowGraph, Longname).ToList<DC_MPG_Workflow_Code_Master_Value>().ToArray();
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'Get_MPG_Workflow_Code_Master' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Sends the update contract and configShowGraph to the data layer in one call and returns
        /// its boolean.
        /// </summary>
        public bool Update_MPG_Workflow_Code_Master(DC_MPG_Workflow_Code_Master_Update UpdateContract, string configShowGraph)
        {

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_Update_MPG_Workflow_Code_Master(UpdateContract, configShowGraph);
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'Update_MPG_Workflow_Code_Master' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// The id arrives as a string and is forwarded without parsing.
        /// </summary>
        public bool Delete_MPG_Workflow_Code_Master(string strBCM_ID)
        {

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_Delete_MPG_Workflow_Code_Master(strBCM_ID);
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'Delete_MPG_Workflow_Code_Master' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public UserGroup[] GetUserGroup(string UserName)
        {

            DataTable dt = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                dt = oDB.DB_GetUserGroup(UserName);
                // A null table and an empty table both give null, so callers must test for null
                // rather than for a zero-length array.
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // Conversion is reached only when the table has at least one row.
                        return dt.ToList<UserGroup>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception e)
            {
                if (e.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'GetUserGroup' " + e.InnerException.ToString());
                throw new PelroRioServiceException(e);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Same null-on-empty rule as GetUserGroup; the search text and entity id go to the data
        /// layer together.
        /// </summary>
        public UserGroup[] GetUserGroupBySearch(string search, string EntityID)
        {

            DataTable dt = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                dt = oDB.DB_GetUserGroupBySearch(search, EntityID);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<UserGroup>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception e)
            {
                if (e.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'GetUserGroupBySearch' " + e.InnerException.ToString());
                throw new PelroRioServiceException(e);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// Returns the data layer's string untouched. Get_MPG_WCMDetails_WithUsers calls the same
        /// data-layer method for each row and trims the last character, but this method does not
        /// trim.
        /// </summary>
        public string GetUserPermissionsForGivenID(string BlotterCodeID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_GetUserPermissionsForGivenID(BlotterCodeID);
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'GetUserPermissionsForGivenID' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the string from DB_GetUserPermissionsIDCSV as is.
        /// </summary>
        public string GetUserPermissionsIDCSV(string BlotterCodeID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_GetUserPermissionsIDCSV(BlotterCodeID);
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'GetUserPermissionsIDCSV' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Takes no arguments; the whole check is done by the data layer's Check_BlotterUserGroup.
        /// </summary>
        public bool CheckBlotterUserGroup()
        {

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.Check_BlotterUserGroup();
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'CheckBlotterUserGroup' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// All four arguments, including the id array and MappingFlag, go to the data layer in one
        /// call, with no validation here.
        /// </summary>
        public bool InsertBlotterUsersMap(String CreatedBy, UserGrpID[] usergrpID, String BlotterCodeID, bool MappingFlag)
        {

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_InsertBlotterUsersMap(CreatedBy, usergrpID, BlotterCodeID, MappingFlag);
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'InsertBlotterUsersMap' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Forwards the array of activation records in one call, like ActivateDeactivateParent in
        /// the parent-level service but using the DC_MPGActiveYN_BWCM type.
        /// </summary>
        public bool ActivateDeactivateRecords(DC_MPGActiveYN_BWCM[] activate)
        {

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_ActivateDeactivateRecords(activate);
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'ActivateDeactivateRecords' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);

            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Forwards the code to DB_Check_BCM_Code and returns its boolean.
        /// </summary>
        public bool Check_BCM_Code(string BCMCode)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_Check_BCM_Code(BCMCode);
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'Check_BCM_Code' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);

            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Converts the data layer's result for the given blotter code into DC_Meta_Data contracts.
        /// </summary>
        public DC_Meta_Data[] GetDateTypeColumns(string BlotterCode)
        {

            DataTable dt_Meta_Data = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_GetDateTypeColumns(BlotterCode).ToList<DC_Meta_Data>().ToArray();
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'GetDateTypeColumns' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// The service name RefreshMetadata maps to DB_Refresh_Metadata in the data layer.
        /// </summary>
        public bool RefreshMetadata(string BCMCode)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_Refresh_Metadata(BCMCode);
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'RefreshMetadata' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Builds the master rows together with two extra string columns, UserPermission and
        /// PartnerMPG, each filled by a separate data-layer lookup keyed on the row's BCM_ID, and
        /// then converts the enlarged table into contracts.
        /// </summary>
        public DC_MPG_Workflow_Code_Master_UserPermission[] Get_MPG_WCMDetails_WithUsers(string configShowGraph, string Longname)
        {

            System.Data.DataTable Dt_Parent_level = new System.Data.DataTable();
            try
            {
                String returnval;
                String PartnerMPGIDCSV;
                long BCM_ID;
                oLogger.WriteMethodBeginDebugSymbol();
                // Reads the same table that Get_MPG_Workflow_Code_Master returns, but keeps it as
                // a DataTable so columns can be added before conversion.
                Dt_Parent_level = oDB.DB_Get_MPG_Workflow_Code_Master(configShowGraph, Longname);
                // The permission column is added only when the table has rows. With zero rows the
                // table still gets PartnerMPG below, but not UserPermission.
                if (Dt_Parent_level.Rows.Count > 0)
                {
                    // The column must exist before the loop writes dr["UserPermission"]; writing
                    // to a missing column makes the indexer throw.
                    Dt_Parent_level.Columns.Add(new DataColumn("UserPermission", typeof(string)));
                    foreach (System.Data.DataRow dr in Dt_Parent_level.Rows)
                    {
                        // Field<Int64> requires BCM_ID to hold a 64-bit integer. A DBNull or
                        // another type throws, and the catch below wraps that exception.
                        BCM_ID = dr.Field<Int64>("BCM_ID");
                        String ID = BCM_ID.ToString();
                        // There is one data-layer call per row, so a table of n rows costs n
                        // permission calls here plus n partner calls in the second loop.
                        returnval = oDB.DB_GetUserPermissionsForGivenID(ID);
                        if (returnval != null && !returnval.Equals(""))
                        {
                            // Drops the final character of the returned string, so a value of
                            // "12,15," is stored as "12,15". A one-character result becomes an
                            // empty string.
                            dr["UserPermission"] = returnval.Substring(0, returnval.Length - 1);

                        }
                        else
                        {
                            // A null or empty result stores an empty string rather than DBNull, so
                            // every row ends up with a string value.
                            dr["UserPermission"] = "";

                        } 

                    }

                }

                /* Partner MPG for the MPG framework */

                Dt_Parent_level.Columns.Add(new DataColumn("PartnerMPG", typeof(string)));
                // Goes over the same rows a second time, reading BCM_ID again and looking up
                // partner ids for each row.
                foreach (System.Data.DataRow dr in Dt_Parent_level.Rows)
                {
                    BCM_ID = dr.Field<Int64>("BCM_ID");
                    String ID = BCM_ID.ToString();
                    PartnerMPGIDCSV = oDB.DB_GetPartnerMPGIDCSV(ID);
                    if (PartnerMPGIDCSV != null && !PartnerMPGIDCSV.Equals(""))
                    {
                        // Same trimming as the permission value: the last character of the partner
                        // string is removed.
                        dr["PartnerMPG"] = PartnerMPGIDCSV.Substring(0, PartnerMPGIDCSV.Length - 1);

                    }
                    else
                    {
                        // A null or empty partner result stores an empty string.
                        dr["PartnerMPG"] = "";

                    }

                }

                // Conversion comes last, after both added columns have been filled in.
                return Dt_Parent_level.ToList<DC_MPG_Workflow_Code_Master_UserPermission>().ToArray();
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'Get_MPG_WCMDetails_WithUsers' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /* Partner MPG framework */
        public bool CheckPartnerMPGgroup()
        {

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.Check_PartnerMPGgroup();
            }
            catch (Exception oEx)
            {
                // The error text uses the data-layer name Check_PartnerMPGgroup rather than this
                // method's name, so search the log for that name.
                if (oEx.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'Check_PartnerMPGgroup' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public PartnerMPG[] GetPartnerMPG(string UserName)
        {

            DataTable dt = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // Same null-on-empty rule as GetUserGroup, applied to the partner rows for the
                // given user name.
                dt = oDB.DB_GetPartnerMPG(UserName);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PartnerMPG>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception e)
            {
                if (e.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'GetPartnerMPG' " + e.InnerException.ToString());
                throw new PelroRioServiceException(e);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        public PartnerMPG[] GetPartnerMPGBySearch(string search, string EntityID)
        {

            DataTable dt = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // Same as GetUserGroupBySearch, but reading partner rows.
                dt = oDB.DB_GetPartnerMPGBySearch(search, EntityID);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PartnerMPG>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception e)
            {
                if (e.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'GetPartnerMPGBySearch' " + e.InnerException.ToString());
                throw new PelroRioServiceException(e);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Returns the untrimmed string; Get_MPG_WCMDetails_WithUsers stores the trimmed form of
        /// the same value in its PartnerMPG column.
        /// </summary>
        public string GetPartnerMPGIDCSV(string BlotterCodeID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_GetPartnerMPGIDCSV(BlotterCodeID);
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'GetPartnerMPGIDCSV' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Mirrors InsertBlotterUsersMap but takes PartnerMPGID items; the array parameter keeps
        /// the name usergrpID.
        /// </summary>
        public bool InsertBlotterPartnerMPGMap(String CreatedBy, PartnerMPGID[] usergrpID, String BlotterCodeID, bool MappingFlag)
        {

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_InsertBlotterPartnerMPGMap(CreatedBy, usergrpID, BlotterCodeID, MappingFlag);
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'InsertBlotterPartnerMPGMap' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
    }
}
