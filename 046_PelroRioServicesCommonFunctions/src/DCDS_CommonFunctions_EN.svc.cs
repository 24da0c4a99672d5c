/*
 * Serves three lookups over WCF: dealer (RM) search, book search and RM group search, each
 * filtered by entity id. A CommonFunctions operation receives a data-contract parameter object and
 * creates a fresh DB_CommonFunctions. That object builds parameterised SQL text in its SQL field,
 * runs it through a database accessor held in oConn, and returns a DataTable. The service maps the
 * rows into arrays of the matching result contract. Exceptions at either layer are rethrown as
 * FaultException carrying the innermost exception's message.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Text;

using System.Data;
using System.IO;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.CommonFunctions
{
    /// <summary>
    /// Input for the dealer search: which of two queries runs depends on DCDSEN_UseLRBasedMainRM,
    /// and which filter column is used depends on I_strSearch_By and Mode.
    /// </summary>
    [DataContract]
    public class DC_GetRMListFromSelectedRMParam
    {

        [DataMember]
        public string LoginID { get; set; }

        [DataMember]
        public string RMName { get; set; }

        [DataMember]
        public string EntityId { get; set; }

        /// <summary>
        /// Only the exact, case-sensitive value "LRC" selects the login-to-RM map query; any other
        /// value, including null, takes the DealerDetails/DealerMisc query.
        /// </summary>
        [DataMember]
        public string DCDSEN_UseLRBasedMainRM { get; set; }

        /// <summary>
        /// Read only outside the LRC query, where it is trimmed and upper-cased before comparing
        /// with NAME or STAFFID, so " name " matches NAME.
        /// </summary>
        [DataMember]
        public string I_strSearch_By { get; set; }


        [DataMember]
        public RMSearchMode Mode { get; set; }

        [DataMember]
        public string Query { get; set; }


    }




    /// <summary>
    /// One dealer row returned by the search; in the LRC query only DealerId and DealerName come
    /// from the SQL.
    /// </summary>
    [DataContract]
    public class DC_GetRMListFromSelectedRM
    {
        [DataMember]
        public string DealerId { get; set; }

        [DataMember]
        public string DealerName { get; set; }

        [DataMember]
        public string PhoneNumber { get; set; }

        [DataMember]
        public string BookName { get; set; }

        [DataMember]
        public string StaffId { get; set; }
    }

    [DataContract]
    public class DC_GetRMGroupListFromSelectedRM
    {
        [DataMember]
        public string RMGroupName { get; set; }

        [DataMember]
        public string RMGroupKey { get; set; }
    }


    /// <summary>
    /// Input for the group search, whose SQL filters only on RMGroupName (as a contains match) and
    /// EntityId.
    /// </summary>
    [DataContract]
    public class DC_GetRMGroupListFromSelectedRMParam
    {
        [DataMember]
        public string LoginID { get; set; }

        [DataMember]
        public string RMGroupName { get; set; }

        [DataMember]
        public string RMGroupKey { get; set; }

        [DataMember]
        public string EntityId { get; set; }

        [DataMember]
        public string I_strSearch_By { get; set; }


        [DataMember]
        public RMGroupSearchMode Mode { get; set; }

        [DataMember]
        public string Query { get; set; }
    }

    /// <summary>
    /// An empty SearchText returns every active book of the entity.
    /// </summary>
    [DataContract]
    public class DC_GetBookDetailsParam
    {
        [DataMember]
        public string EntityId { get; set; }

        [DataMember]
        public string SearchText { get; set; }
    }

    [DataContract]
    public class DC_GetBookDetails
    {
        [DataMember]
        public string BookId { get; set; }

        [DataMember]
        public string BookName { get; set; }
    }

    /// <summary>
    /// Holds the SQL text and accessor of the query in progress as fields; every method sets both
    /// at its start and resets them in its finally block.
    /// </summary>
    internal class DB_CommonFunctions

    {
        #region Local variables


        StringBuilder SQL;
        PelroRio.SVCLib.Core.DB.IFINIQDBAccess oConn;


        #endregion

        #region Constructor


        /// <summary>
        /// Each GetInstance call builds a new object and overwrites this field, so no instance is
        /// shared through it.
        /// </summary>
        static DB_CommonFunctions _Instance;
        internal static DB_CommonFunctions GetInstance()
        {
            try
            {
                _Instance = new DB_CommonFunctions();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _Instance;
        }
        #endregion


        #region Get_RM_List_From_SelectedRM


        /// Description : Used to Search the DealerDetails
        internal DataTable DB_Get_RM_List_From_SelectedRM(DC_GetRMListFromSelectedRMParam oDC_GetRMListFromSelectedRMParam)
        {
            DataTable dt = new DataTable();

            // Each call asks the factory for a new accessor to the DCD database.
            oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.DCDDBName);

            SQL = new StringBuilder();
            IDbDataParameter[] oParams = new IDbDataParameter[5];

            try
            {
                // Lists active dealers (flag '0') of the entity whose DealerName equals a
                // relationship manager name mapped to the given LoginID; distinct removes
                // duplicate name matches.
                if (oDC_GetRMListFromSelectedRMParam.DCDSEN_UseLRBasedMainRM == "LRC")
                {
                    oParams = new IDbDataParameter[5];
                    SQL.AppendLine("select distinct DD.DealerName , DD.DealerId ");
                    SQL.AppendLine(" from " + SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD with (nolock), ");
                    SQL.AppendLine(SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map LRM with (nolock) ");
                    SQL.AppendLine("where DD.DealerName = LRM.Rel_Manager_Name");
                    SQL.AppendLine("and LRM.LoginID = @LoginID");
                    SQL.AppendLine("and DD.DealerActivationFlag = '0'");
                    SQL.AppendLine("and  DD.Dealer_Entity_Id =@EntityId");
                    // An empty RMName adds no extra filter; otherwise Mode chooses a LIKE on the
                    // manager name or on RM_ID.
                    if (oDC_GetRMListFromSelectedRMParam.RMName != "")
                    {
                        if (oDC_GetRMListFromSelectedRMParam.Mode == RMSearchMode.RMName)
                        {
                            SQL.AppendLine(" AND LRM.Rel_Manager_Name like @RMName ");
                        }
                        else if (oDC_GetRMListFromSelectedRMParam.Mode == RMSearchMode.RMID)
                        {
                            SQL.AppendLine(" AND LRM.RM_ID like @RMName ");
                        }

                    }
                    SQL.AppendLine("order by DD.DealerName");
                    oParams[0] = oConn.GetINParameter("@LoginID", oDC_GetRMListFromSelectedRMParam.LoginID, DbType.String);
                    oParams[1] = oConn.GetINParameter("@EntityId", oDC_GetRMListFromSelectedRMParam.EntityId, DbType.String);
                    // Wrapped for a contains match: RMName "ab" is bound as "%ab%", matching
                    // "Tabby" as well as "ab".
                    oParams[2] = oConn.GetINParameter("@RMName", "%" + oDC_GetRMListFromSelectedRMParam.RMName + "%", DbType.String);
                }
                else
                {
                    oParams = new IDbDataParameter[5];
                    // Joins each active dealer of the entity to its DealerMisc row, exposing Misc5
                    // as StaffId.
                    SQL.AppendLine("   SELECT DD.DealerId, DD.DealerName, PhoneNumber,BookName,DM.Misc5 as StaffId ");
                    SQL.AppendLine(" FROM  " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD  WITH (NOLOCK) , " + PELRORIO_DBN.Instance().DCDDBName + "..DealerMisc DM  WITH (NOLOCK) ");
                    SQL.AppendLine(" WHERE DD.DealerId = DM.DealerId AND DD.DealerActivationFlag = '0' AND DD.Dealer_Entity_Id = @EntityId ");
                    
                    // A null I_strSearch_By throws here; the exception is caught below and
                    // surfaces as a FaultException.
                    if (oDC_GetRMListFromSelectedRMParam.I_strSearch_By.Trim().ToUpper() == "NAME")
                    {
                        if (oDC_GetRMListFromSelectedRMParam.Mode == RMSearchMode.RMName)
                        {
                            SQL.AppendLine(" AND DD.DealerName LIKE  @RMName");
                        }
                        else if (oDC_GetRMListFromSelectedRMParam.Mode == RMSearchMode.RMID)
                        {
                            SQL.AppendLine(" AND DD.DealerID like @RMName ");
                        }
                    }
                    else if (oDC_GetRMListFromSelectedRMParam.I_strSearch_By.Trim().ToUpper() == "STAFFID")
                    {
                        SQL.AppendLine("  AND DM.Misc5 LIKE @I_strSearch_Text");
                    }

                    oParams[0] = oConn.GetINParameter("@EntityId", oDC_GetRMListFromSelectedRMParam.EntityId, DbType.String);
                   
                    // RMName is always bound with wildcards in this branch, whether or not any
                    // filter uses it, and again as @I_strSearch_Text, which the STAFFID search reads.
                    oParams[1] = oConn.GetINParameter("@RMName", "%" + oDC_GetRMListFromSelectedRMParam.RMName + "%", DbType.String);
                    oParams[2] = oConn.GetINParameter("@I_strSearch_Text", "%" + oDC_GetRMListFromSelectedRMParam.RMName + "%", DbType.String);
                }
                // The SQL text and the bound parameters must agree by name; each branch binds
                // every name its filters can reference.
                return oConn.GetDataTable(SQL.ToString(), oParams);
                
                
            }
            catch (Exception ex)
            {
                // GetBaseException unwraps to the innermost exception, so the caller gets the root
                // message, not a wrapper's.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // Runs after the result is returned or the fault is thrown, leaving the fields
                // empty for the next call.
                SQL.Clear();
                oConn = null;
            }
        }
        #endregion


        #region GetBookDetails

        /// Description : Used to Get BookName Details 

        internal DataTable DB_GetBookDetails(DC_GetBookDetailsParam oDC_GetBookDetailsParam)
        {
            DataTable oDataTable = new DataTable();
            // Books are read through the DCD accessor, as are the dealer and group searches.
            oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.DCDDBName);
            SQL = new StringBuilder();
            IDbDataParameter[] oParams = new IDbDataParameter[5];

            try
            {
                oParams = new IDbDataParameter[5];
                SQL.AppendLine("  SELECT BookId, BookName ");
                SQL.AppendLine("  FROM " + SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..BookDetails BD With (NOLOCK)");
                // Only books flagged '0' in BookActivationFlag are listed.
                SQL.AppendLine("  WHERE BD.BookActivationFlag = '0'");
                SQL.AppendLine("  AND BD.Book_Entity_Id = @I_strEntityId");

                // A null SearchText is not equal to "" and so still adds the LIKE filter, matching
                // against "%%".
                if (oDC_GetBookDetailsParam.SearchText != "")
                {
                    SQL.AppendLine("  AND BookName like @BOOK");
                }
               

                oParams[0] = oConn.GetINParameter("@I_strEntityId", oDC_GetBookDetailsParam.EntityId, DbType.String);
                // Bound even when the LIKE filter is left out; the extra parameter is simply not
                // referenced then.
                oParams[1] = oConn.GetINParameter("@BOOK", "%" + oDC_GetBookDetailsParam.SearchText + "%", DbType.String);
                

                return oConn.GetDataTable(SQL.ToString(), oParams);
               
            }
            catch (Exception ex)
            {
                // Same unwrapping as the dealer search: the fault message is the innermost
                // exception's.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                SQL.Clear();
                oConn = null;
            }
        }

        #endregion


        #region Get_RM_GroupList_From_SelectedRM

        /// Description : Used to Search the RM_GROUP_MASTER
        internal DataTable DB_Get_RM_GroupList_From_SelectedRM(DC_GetRMGroupListFromSelectedRMParam oDC_GetRMGroupListFromSelectedRMParam)
        {
            DataTable dt = new DataTable();

            oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.DCDDBName);

            SQL = new StringBuilder();
            IDbDataParameter[] oParams = new IDbDataParameter[5];

            try
            {
                oParams = new IDbDataParameter[5];
                // Distinct drops repeated name/key pairs from RM_group_master.
                SQL.AppendLine("select distinct RM.RM_Group_Name as RMGroupName ,RM.RM_Group_Key as RMGroupKey ");
                // The table is read from the definition database through the same DCD accessor by
                // naming the database in the SQL.
                SQL.AppendLine(" from " + SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..RM_group_master RM with (nolock)  ");
                // The name filter is always present; an empty RMGroupName binds "%%", which
                // matches every non-null group name.
                SQL.AppendLine(" WHERE   RM.RM_Group_Name like @RMGroupName");
                SQL.AppendLine("and   RM.RM_Entity_Id =@EntityId");

                oParams[0] = oConn.GetINParameter("@LoginID", oDC_GetRMGroupListFromSelectedRMParam.LoginID, DbType.String);
                oParams[1] = oConn.GetINParameter("@EntityId", oDC_GetRMGroupListFromSelectedRMParam.EntityId, DbType.String);
                oParams[2] = oConn.GetINParameter("@RMGroupName", "%" + oDC_GetRMGroupListFromSelectedRMParam.RMGroupName + "%", DbType.String);
                return oConn.GetDataTable(SQL.ToString(), oParams);


            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                SQL.Clear();
                oConn = null;
            }
        }
        #endregion
    }

    /// <summary>
    /// Implements the service operations; each call builds its own DB_CommonFunctions, so no query
    /// state carries from one request to the next.
    /// </summary>
    internal class CommonFunctions : ICommonFunctions
    {

        #region Constructor
        PelroRio.NDLib.Core.Com.Logger oLogger;
        private DB_CommonFunctions ODB_CommonFunction;
        /// <summary>
        /// Result fields live as long as this service object and are only assigned when rows come
        /// back.
        /// </summary>
        DC_GetRMListFromSelectedRM[] GetRMListFromSelectedRM;

        DC_GetRMGroupListFromSelectedRM[] GetRMGroupListFromSelectedRM;

        public CommonFunctions()
        {
            InitializeLogger();
        }

        /// <summary>
        /// Builds the logger once, with level and file format from the LOG section of the INI file;
        /// if that throws, it falls back to an empty login id, DEBUG level and the INTERNAL format.
        /// </summary>
        private void InitializeLogger(string LoginId = "AUTO")
        {
            if (oLogger == null)
            {
                try
                {
                    oLogger = new PelroRio.NDLib.Core.Com.Logger(LoginId, "FIXEDLENGTH", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                }
                catch (Exception)
                {
                    oLogger = new PelroRio.NDLib.Core.Com.Logger("", "FIXEDLENGTH", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                }
            }
        }
        #endregion


        #region Get_RM_List_From_SelectedRM


        public DC_GetRMListFromSelectedRM[] Get_RM_List_From_SelectedRM(DC_GetRMListFromSelectedRMParam oDC_GetRMListFromSelectedRMParam)
        {
            ODB_CommonFunction = new DB_CommonFunctions();
            DataTable dt = new DataTable("dt");
            try
            {
                dt = ODB_CommonFunction.DB_Get_RM_List_From_SelectedRM(oDC_GetRMListFromSelectedRMParam);

                // With a null or empty table the field is not reassigned, so the method returns
                // whatever it already held, null on a new instance.
                if (dt != null && dt.Rows.Count > 0)
                {
                    GetRMListFromSelectedRM = dt.ToList<DC_GetRMListFromSelectedRM>().ToArray();
                }
                return GetRMListFromSelectedRM;

            }
            catch (Exception ex)
            {
                // The DB layer's FaultException has no inner exception, so GetBaseException
                // returns it and its message passes through unchanged.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion




        #region GetBookDetails

        /// Description : Used to Search the  GetBookDetails
        public DC_GetBookDetails[] GetBookDetails(DC_GetBookDetailsParam oDC_GetBookDetailsParam)
        {
            ODB_CommonFunction = new DB_CommonFunctions();
            DataTable dt = new DataTable("dt");
            try
            {
                // Maps the table without an emptiness check, so the result comes straight from the
                // ToList conversion of all rows.
                return ODB_CommonFunction.DB_GetBookDetails(oDC_GetBookDetailsParam).ToList<DC_GetBookDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

        }
        #endregion


        #region Get_RM_GroupList_From_SelectedRM

        public DC_GetRMGroupListFromSelectedRM[] Get_RM_GroupList_From_SelectedRM(DC_GetRMGroupListFromSelectedRMParam oDC_GetRMGroupListFromSelectedRMParam)
        {
            ODB_CommonFunction = new DB_CommonFunctions();
            DataTable dt = new DataTable("dt");
            try
            {
                dt = ODB_CommonFunction.DB_Get_RM_GroupList_From_SelectedRM(oDC_GetRMGroupListFromSelectedRMParam);

                if (dt != null && dt.Rows.Count > 0)
                {
                    // Rows are converted by column name, which is why the SQL aliases the group
                    // columns as RMGroupName and RMGroupKey.
                    GetRMGroupListFromSelectedRM = dt.ToList<DC_GetRMGroupListFromSelectedRM>().ToArray();
                }
                return GetRMGroupListFromSelectedRM;

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        #endregion
    }

    /// <summary>
    /// Decides whether the dealer text filter runs against a name column (0) or an id column (1).
    /// </summary>
    [DataContract]
    public enum RMSearchMode
    {
        [EnumMember]
        RMName = 0,
        [EnumMember]
        RMID = 1
    }

    /// <summary>
    /// Carried in the group parameter; the group query shown filters on the name either way.
    /// </summary>
    [DataContract]
    public enum RMGroupSearchMode
    {
        [EnumMember]
        RMGroupName = 0,
        [EnumMember]
        RMGroupKey = 1
    }
}
