/*
 * Data-access methods for bond and equity order entry that read and write the common, customer and
 * dealer databases through accessors from PELRORIO_DB_FACTORY, using either parameterised inline
 * SQL or stored procedures. Most methods store their accessor and SQL builder in the shared
 * instance fields oConn and SQL and set them to null in finally, so these fields hold state only
 * for the length of one call. Chk_LockProduct takes a per-object lock row in LockStatus, and
 * DB_UnlockUserAfterLogOut deletes every row a user holds. DB_PelroRio_Equities_Order_Save_API
 * finds the equity product, creating it first if the lookup fails, then saves the order and
 * commits.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.ServiceModel;


using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.Bonds.OrderEntry.DataContract;
using System.Runtime.Serialization.Json;

using System.Linq.Expressions;


namespace PelroRio.Services.Bonds.OrderEntry.DBProvider
{
    partial class DB_PelroRio_Bond_ORDENT
    {
        /// <summary>
        /// Checks and, where no lock row exists, takes the lock on one object in LockStatus,
        /// returning a string status rather than a bool. "True" means the caller now holds or
        /// already held the lock, "False" means a row exists with an empty LockedBy or the insert
        /// failed, and any other text is a message naming the current holder.
        /// </summary>
        public String Chk_LockProduct(string Ro_Id, string ObjCode, string strLogin)
        {
            SQL = new StringBuilder();
            string rtValue = "";
            DataTable oData = new DataTable("DUMMY");
            IDbDataParameter[] oParam = new IDbDataParameter[2];

            try
            {
                IFinIQDBFactory oFactory = PELRORIO_DB_FACTORY.CreateFactory();
                oConn = oFactory.GetAccessor(DBN.CommonDBName);


                // Both the object code and the id are bound as parameters; the database name and
                // the DB_Com_Methods.WNLC() fragment are joined into the text. Only the first
                // matching row is read below.
                SQL.AppendLine(" Select * from ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..LockStatus " + DB_Com_Methods.WNLC() + " Where ObjectCode=  @ObjCode ");
                SQL.AppendLine(" AND ObjectID = @Ro_Id ");

                oParam[0] = oConn.GetINParameter("@ObjCode", ObjCode, System.Data.DbType.String);
                oParam[1] = oConn.GetINParameter("@Ro_Id", Ro_Id, System.Data.DbType.String);

                oData = oConn.GetDataTable(SQL.ToString(), oParam);
                if (oData.Rows.Count > 0)
                {
                    // The comparison is an exact, case-sensitive string match. If LockedBy is "U1"
                    // and strLogin is "U1", the result is "True". If strLogin is "U2", the result
                    // is the holder message with LockedAt formatted by Core_Date.PelroRioDateTime.
                    // A null strLogin throws here and comes back as a FaultException.
                    if (oData.Rows[0]["LockedBy"].ToString() == "")
                        return "False";
                    else if (oData.Rows[0]["LockedBy"].ToString() == strLogin.ToString())
                        return "True";
                    else
                        return "Order is Locked by different User " + oData.Rows[0]["LockedBy"].ToString() + " At " + Core_Date.PelroRioDateTime(oData.Rows[0]["LockedAt"].ToString());

                }
                else
                {
                    // No row means the object is unlocked. A row is inserted with ObjectCode bound
                    // to both ObjectType and ObjectCode, the server's GETDATE() as LockedAt, a
                    // null IP and LockType 'TRNHEDGE'. The check and the insert are two separate
                    // statements.
                    SQL.Clear();
                    SQL.AppendLine("Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..LockStatus ");
                    SQL.AppendLine(" ( ObjectType, ObjectCode, ObjectID, LockedAt, LockedBy, LockedIP, LockType, Misc1, Misc2, Misc3 )");
                    SQL.AppendLine(" values ( ");
                    SQL.AppendLine(" @ObjCode , ");
                    SQL.AppendLine(" @ObjCode , ");
                    SQL.AppendLine(" @Ro_Id , ");
                    SQL.AppendLine("  GETDATE() , ");
                    SQL.AppendLine(" @strLogin , ");
                    SQL.AppendLine(" null , ");
                    SQL.AppendLine(" 'TRNHEDGE', null,null,null )");

                    // The insert needs a third parameter, so a new array replaces the two-element
                    // one used by the select.
                    oParam = new IDbDataParameter[3];
                    oParam[0] = oConn.GetINParameter("@ObjCode", ObjCode, System.Data.DbType.String);
                    oParam[1] = oConn.GetINParameter("@Ro_Id", Ro_Id, System.Data.DbType.String);
                    oParam[2] = oConn.GetINParameter("@strLogin", strLogin, System.Data.DbType.String);

                    if (oConn.ExecuteSQL(SQL.ToString(), oParam))
                        rtValue = "True";
                    else
                        rtValue = "False";

                    return rtValue;
                }
            }
            catch (Exception exception)
            {
                // This catch runs for any failure, including the query itself. GetBaseException()
                // unwraps to the innermost exception, so the client sees only that message inside
                // a FaultException.
                throw new FaultException(exception.GetBaseException().Message);
            }
            finally
            {
                // SQL and oConn are shared instance fields. Clearing them here leaves no accessor
                // held between calls, so a later method must assign its own.
                oConn = null;
                SQL = null;
                oParam = null;
            }
        }

        public DataTable DB_Get_DefaultSpreads(string strLoginID)
        {
            DataTable oData = new DataTable("DUMMY");
            IDbDataParameter[] oParam = new IDbDataParameter[1];
            try
            {
                IFinIQDBFactory oFactory = PELRORIO_DB_FACTORY.CreateFactory();
                oConn = oFactory.GetAccessor(DBN.CommonDBName);

                oParam[0] = oConn.GetINParameter("@LoginName", strLoginID, System.Data.DbType.String);
                oData = oConn.GetDataTableFromStProc("usp_GetTierBasedSpread", oParam);
                return oData;
            }
            catch (Exception exception)
            {
                throw new FaultException(exception.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oParam = null;
            }
        }

        /// <summary>
        /// Looks up entity_code in Entity_Master for one entity_id. The table may be empty or hold
        /// several rows, and the caller has to handle both cases.
        /// </summary>
        public DataTable DB_Get_Entity_Details(string EntityID)
        {
            SQL = new StringBuilder();
            DataTable oData = new DataTable("DUMMY");
            IDbDataParameter[] oParam = new IDbDataParameter[1];

            try
            {
                IFinIQDBFactory oFactory = PELRORIO_DB_FACTORY.CreateFactory();
                oConn = oFactory.GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" select entity_code from  ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master  " + DB_Com_Methods.WNLC() + " Where entity_id =@EntityId");

                oParam[0] = oConn.GetINParameter("@EntityId", EntityID, System.Data.DbType.String);

                oData = oConn.GetDataTable(SQL.ToString(), oParam);
                return oData;
            }
            catch (Exception exception)
            {
                throw new FaultException(exception.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oParam = null;
            }
        }

        /// <summary>
        /// Returns the note master id and the buy/sell direction for one RFQ from RFQ_For_Bond.
        /// </summary>
        public DataTable DB_Get_NMID_BSDirection(string RFQ_ID)
        {
            SQL = new StringBuilder();
            DataTable oData = new DataTable("DUMMY");
            IDbDataParameter[] oParam = new IDbDataParameter[1];

            try
            {
                IFinIQDBFactory oFactory = PELRORIO_DB_FACTORY.CreateFactory();
                oConn = oFactory.GetAccessor(DBN.CommonDBName);

                // The outer comma join keeps only Note_Master rows whose id appears as
                // RFQ_NoteMasterID for this RFQ, paired with RFQ rows of the same RFQ_ID. One RFQ
                // row pointing at one note therefore yields one row. @RFQ_ID is used twice but
                // bound once.
                SQL.AppendLine(" select NM.Note_Master_Id, RFQ.RFQ_BuySell  FROM  ");
                SQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master NM  ").Append(DB_Com_Methods.WNLC()).AppendLine(" , ");
                SQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..RFQ_For_Bond RFQ ").AppendLine(DB_Com_Methods.WNLC());
                SQL.Append(" WHERE NM.Note_Master_id in (select RFQ_NoteMasterID from ").Append(PELRORIO_DBN.Instance().CommonDBName);
                SQL.Append("..RFQ_For_Bond ").AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE RFQ_ID= @RFQ_ID ) AND RFQ_ID= @RFQ_ID");

                oParam[0] = oConn.GetINParameter("@RFQ_ID", RFQ_ID, System.Data.DbType.String);

                oData = oConn.GetDataTable(SQL.ToString(), oParam);
                return oData;
            }
            catch (Exception exception)
            {
                throw new FaultException(exception.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oParam = null;
            }
        }

        /// <summary>
        /// Deletes every LockStatus row whose LockedBy equals the user, on any object, which
        /// releases all locks that Chk_LockProduct granted to that login. The return value is the
        /// ExecuteSQL result passed straight through.
        /// </summary>
        public Boolean DB_UnlockUserAfterLogOut(string userName)
        {
            SQL = new StringBuilder();
            IDbDataParameter[] oParam = new IDbDataParameter[1];

            try
            {
                IFinIQDBFactory oFactory = PELRORIO_DB_FACTORY.CreateFactory();
                oConn = oFactory.GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" delete from ");
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..LockStatus " + "  Where LockedBy = @userName");


                oParam[0] = oConn.GetINParameter("@userName", userName, System.Data.DbType.String);

                if (oConn.ExecuteSQL(SQL.ToString(), oParam))
                    return true;
                else
                    return false;
            }
            catch (Exception exception)
            {
                throw new FaultException(exception.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oParam = null;
            }
        }

        public DataTable DB_Check_Allow_Show_ORD_Ind(string LoginId)
        {

            SQL = new StringBuilder();
            DataTable oData = new DataTable("DUMMY");
            IDbDataParameter[] oParam = new IDbDataParameter[2];

            try
            {
                IFinIQDBFactory oFactory = PELRORIO_DB_FACTORY.CreateFactory();
                oConn = oFactory.GetAccessor(DBN.CommonDBName);


                oParam[0] = oConn.GetINParameter("@LoginID", LoginId, System.Data.DbType.String);
                oData = oConn.GetDataTableFromStProc("USP_GetWorkflowTypeByLogin", oParam);
                return oData;
            }
            catch (Exception exception)
            {
                throw new FaultException(exception.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oParam = null;
            }
        }

        /// <summary>
        /// The locals oConn and oParam hide the instance fields of the same names. This method
        /// therefore neither uses nor clears the shared oConn, and its finally touches only the
        /// locals.
        /// </summary>
        public DataTable DB_RFQ_Response_Details(string RFQ_Response_ID)
        {
            IFINIQDBAccess oConn;
            IDbDataParameter[] oParam;
            try
            {
                IFinIQDBFactory oFactory = PELRORIO_DB_FACTORY.CreateFactory();
                oConn = oFactory.GetAccessor(DBN.CommonDBName);

                oParam = new IDbDataParameter[1];
                oParam[0] = oConn.GetINParameter("@RFQ_Response_ID", RFQ_Response_ID, System.Data.DbType.String);

                DataTable dt = oConn.GetDataTableFromStProc("usp_Get_RFQ_Response_Details", oParam);

                return dt;
            }
            catch (Exception exception)
            {
                throw new FaultException(exception.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                oParam = null;
            }
        }

        /// <summary>
        /// Returns the relationship manager name, as dealername, and the dealer id for one
        /// customer, with the extra joins scoped to the caller's login.
        /// </summary>
        public DataTable DB_FillRMByCustomer(string I_strLoginID, string CustomerId, string CustomerName)
        {

            SQL = new StringBuilder();
            DataTable oData = new DataTable("DUMMY");
            IDbDataParameter[] oParam = new IDbDataParameter[3];

            try
            {
                IFinIQDBFactory oFactory = PELRORIO_DB_FACTORY.CreateFactory();
                oConn = oFactory.GetAccessor(DBN.CommonDBName);


                SQL.AppendLine(" select ISNULL(CD.RelManager,'''') dealername, DD.dealerid from  ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" Inner Join  " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD " + DB_Com_Methods.WNLC());
                // The inner join keeps a customer only when its RelManager equals a DealerName
                // whose DealerActivationFlag is '0'. The customer filter sits in the ON clause,
                // and on an inner join that still limits the rows to @CustomerId.
                SQL.AppendLine("  ON CD.RelManager = DD.DealerName  AND CD.CustomerId = @CustomerId  AND DD.DealerActivationFlag = '0'");

                // Neither left join adds a selected column or removes rows. When several segment
                // or login-map rows match, though, a left join returns the customer row once for
                // each match.
                SQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment CS " + DB_Com_Methods.WNLC());
                SQL.AppendLine("  ON CD.BranchNo = CS.Group_Name  AND CD.CustomerId = @CustomerId  AND DD.DealerActivationFlag = '0'");

                SQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map LRCMap" + DB_Com_Methods.WNLC());
                SQL.AppendLine("  ON ISNULL(CD.RelManager,'') = LRCMap.Rel_Manager_Name  AND LRCMap.LoginId = @LoginId");



                oParam[0] = oConn.GetINParameter("@LoginId", I_strLoginID, System.Data.DbType.String);
                oParam[1] = oConn.GetINParameter("@CustomerId", CustomerId, System.Data.DbType.String);
                oParam[2] = oConn.GetINParameter("@CustomerName", CustomerName, System.Data.DbType.String);

                oData = oConn.GetDataTable(SQL.ToString(), oParam);
                return oData;
            }
            catch (Exception exception)
            {
                throw new FaultException(exception.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oParam = null;
            }
        }

        /// <summary>
        /// Returns the customer's Grpid as a string, taken from Customer_Segment joined to
        /// CustomerGroup on group name, with PrimaryPool_YN = 'Y'.
        /// </summary>
        public string DB_Get_GroupId(string CUstomerId)
        {
            IFINIQDBAccess oConn = null;
            oConn = null;
            // This accessor is a local, and it is created before the try. A failure while
            // connecting therefore reaches the caller as the raw exception, not a FaultException.
            // The catch below rethrows unchanged as well.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable oData = new DataTable();
            StringBuilder sb = new StringBuilder();
            IDbDataParameter[] oParam = new IDbDataParameter[1];
            try
            {
                // A SELECT without FROM returns exactly one row. When no group matches, Grpid is
                // NULL, and ToString on the DBNull value returns an empty string. The TOP 1
                // sub-selects pick one of several matching groups in an order the query leaves
                // unspecified.
                sb.AppendLine("   SELECT CASE  ");
                sb.AppendLine(" WHEN (SELECT CustomerType");
                sb.AppendLine("      FROM   " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails");
                sb.AppendLine("      WHERE  CustomerID = @CustomerId) = 'Member' THEN (SELECT TOP 1 CS.Group_Id");
                sb.AppendLine("                                                 FROM    " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment CS WITH (NOLOCK),");
                sb.AppendLine("                                                         " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup CG WITH (NOLOCK)");
                sb.AppendLine("                                                 WHERE  CS.Group_Name = CG.CustomerGroup");
                sb.AppendLine("                                                       --AND CS.Group_Id = @Customer_Grp_ID");
                sb.AppendLine("                                                       AND CG.PrimaryPool_YN = 'Y'");
                sb.AppendLine("                                                       AND CG.CustomerId = @CustomerId)");
                sb.AppendLine(" ELSE (SELECT TOP 1 CS.Group_Id");
                sb.AppendLine("      FROM    " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment CS WITH (NOLOCK),");
                sb.AppendLine("              " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup CG WITH (NOLOCK)");
                sb.AppendLine("      WHERE  CS.Group_Name = CG.CustomerGroup");
                sb.AppendLine("            AND CG.CustomerId = @CustomerId");
                sb.AppendLine("            AND CG.PrimaryPool_YN = 'Y')");
                sb.AppendLine("  END Grpid ");
                // A null customer id is bound as an empty string, so the query still runs and
                // simply matches no customer.
                oParam[0] = oConn.GetINParameter("@CustomerId", CUstomerId ?? string.Empty, System.Data.DbType.String);
                oData = oConn.GetDataTable(sb.ToString(), oParam);
                // A row that is present but NULL gives an empty string here, and "0" is returned
                // only when the table has no rows.
                if (oData.Rows.Count > 0)
                {
                    return oData.Rows[0]["Grpid"].ToString();
                }
                else
                {
                    return "0";
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                sb = null;
            }
        }

        public bool DB_Insert_Collateral_Data(string RO_ID, string Template_Id, string Filled_by)
        {
            SQL = new StringBuilder();
            DataTable oData = new DataTable("DUMMY");
            IDbDataParameter[] oParam = new IDbDataParameter[13];
            string tranID = string.Empty, NoteMasterID = string.Empty, TranDetailID = string.Empty;

            try
            {
                IFinIQDBFactory oFactory = PELRORIO_DB_FACTORY.CreateFactory();
                oConn = oFactory.GetAccessor(DBN.CommonDBName);

                oParam[0] = oConn.GetINParameter("@Note_Deal_Id", RO_ID, System.Data.DbType.String);
                oParam[1] = oConn.GetINParameter("@Template_id", Template_Id.ToString(), System.Data.DbType.String);
                oParam[2] = oConn.GetINParameter("@Filled_by", Filled_by, System.Data.DbType.String);
                // These values are constants for every call. Only the deal id, template id and
                // filler vary between callers.
                oParam[3] = oConn.GetINParameter("@RecordExists", "N", System.Data.DbType.String);
                oParam[4] = oConn.GetINParameter("@Mode", "SIMULATION", System.Data.DbType.String);
                oParam[5] = oConn.GetOUTParameter("@Message", 500, System.Data.DbType.String);

                if (oConn.ExecuteStoredProc("USP_Insert_CollateralDeals", oParam))
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception exception)
            {
                throw new FaultException(exception.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oParam = null;
            }
        }

        /// <summary>
        /// Runs USP_Insert_CollateralDeals_Bonds and returns the CD_ID output. An empty string
        /// means either that the procedure reported failure or that it left CD_ID empty. All
        /// numeric inputs travel to the procedure as strings.
        /// </summary>
        public string DB_Insert_Collateral_Details(string Note_Deal_Id, string ROID, string NoteMasterID, string TemplateId, string User, string Customer_ID, string NominalAmt, string ExchRate, string M_D, string CD_ID, string Order_LTV, string Fund_Type, string NoOfUnits, string bsdirection)
        {
            SQL = new StringBuilder();
            DataTable oData = new DataTable("DUMMY");
            IDbDataParameter[] oParam = new IDbDataParameter[17];
            string MasterId = string.Empty, MappignId = string.Empty, PriceId = string.Empty;

            try
            {
                IFinIQDBFactory oFactory = PELRORIO_DB_FACTORY.CreateFactory();
                oConn = oFactory.GetAccessor(DBN.CommonDBName);

                oParam[0] = oConn.GetINParameter("@NoteDealID", Note_Deal_Id, System.Data.DbType.String);
                oParam[1] = oConn.GetINParameter("@ROID", ROID, System.Data.DbType.String);
                oParam[2] = oConn.GetINParameter("@NoteMasterID", NoteMasterID, System.Data.DbType.String);
                oParam[3] = oConn.GetINParameter("@TemplateId ", TemplateId, System.Data.DbType.String);
                oParam[4] = oConn.GetINParameter("@User", User, System.Data.DbType.String);
                oParam[5] = oConn.GetINParameter("@Customer_ID", Customer_ID, System.Data.DbType.String);
                oParam[6] = oConn.GetINParameter("@NominalAmt", NominalAmt.ToString(), System.Data.DbType.String);
                oParam[7] = oConn.GetINParameter("@ExchRate", ExchRate, System.Data.DbType.String);
                oParam[8] = oConn.GetINParameter("@M_D", M_D, System.Data.DbType.String);
                oParam[9] = oConn.GetINParameter("@Update_CD_ID", CD_ID, System.Data.DbType.String);
                oParam[10] = oConn.GetINParameter("@Order_LTV", Order_LTV, System.Data.DbType.String);
                // The output parameters sit at 11 and 12, in between the inputs. CD_ID is read
                // back later by index 11, so inserting a parameter before it would make the result
                // come from the wrong slot.
                oParam[11] = oConn.GetOUTParameter("@CD_ID", 500, System.Data.DbType.String);
                oParam[12] = oConn.GetOUTParameter("@Message", 500, System.Data.DbType.String);

                oParam[13] = oConn.GetINParameter("@Fund_Type", Fund_Type, System.Data.DbType.String);
                oParam[14] = oConn.GetINParameter("@NoOfUnits", NoOfUnits, System.Data.DbType.String);

                oParam[15] = oConn.GetINParameter("@bsdirection", bsdirection, System.Data.DbType.String);

                // Fund_Type is trimmed before the comparison, so "FULLY FUNDED " still matches.
                // Both branches call the same procedure with the same parameters and read index
                // 11. A null Fund_Type throws here and comes back as a FaultException.
                if (Fund_Type.Trim() == "FULLY FUNDED")
                {
                    if (oConn.ExecuteStoredProc("USP_Insert_CollateralDeals_Bonds", oParam))
                    {
                        if (oParam[11].Value.ToString() != "")
                            return oParam[11].Value.ToString();
                        else
                            return "";

                    }
                    else
                        return "";
                }
                else
                {
                    if (oConn.ExecuteStoredProc("USP_Insert_CollateralDeals_Bonds", oParam))
                    {
                        if (oParam[11].Value.ToString() != "")
                            return oParam[11].Value.ToString();
                        else
                            return "";

                    }
                    else
                        return "";
                }
            }
            catch (Exception exception)
            {
                throw new FaultException(exception.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oParam = null;
            }
        }

        /// <summary>
        /// Matches the ticker against Note_Master.Feedcode and the exchange against Exotic_Misc6,
        /// returning every column of Note_Master. The trailing blank line has no effect on the
        /// query.
        /// </summary>
        public DataTable DB_Get_Note_Master_Data_EQ2(string Ticker, string exchange)
        {
            SQL = new StringBuilder();
            DataTable oData = new DataTable("DUMMY");
            IDbDataParameter[] oParam = new IDbDataParameter[3];

            try
            {
                IFinIQDBFactory oFactory = PELRORIO_DB_FACTORY.CreateFactory();
                oConn = oFactory.GetAccessor(DBN.CommonDBName);


                SQL.AppendLine(" Select NM.* from ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where Feedcode = @FeedCode");
                SQL.AppendLine(" and Exotic_Misc6 = @Exchange");
                SQL.AppendLine(" ");
                oParam[0] = oConn.GetINParameter("@FeedCode", Ticker, System.Data.DbType.String);
                oParam[1] = oConn.GetINParameter("@exchange", exchange, System.Data.DbType.String);

                oData = oConn.GetDataTable(SQL.ToString(), oParam);
                return oData;

            }
            catch (Exception exception)
            {
                throw new FaultException(exception.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oParam = null;
            }
        }

        /// <summary>
        /// Saves an equity order for the product named by Product_Name and returns the new order
        /// id. When the product lookup fails, the method first creates the product with
        /// EquitiesCreationPriceUpdate, reads its ids back and then saves. Errors are rethrown as
        /// they are, without FaultException wrapping.
        /// </summary>
        public string DB_PelroRio_Equities_Order_Save_API(PelroRio_Bonds_Save_Order objSaveXML)
        {
            SQL = new StringBuilder();
            DataTable oData = new DataTable("DUMMY");
            IDbDataParameter[] oParam = new IDbDataParameter[16];
            string xmlNote_Order_Details = string.Empty, OrderID = string.Empty, Template_ID = string.Empty, Exchange = string.Empty;
            string Note_Master_ID = string.Empty, Template_Sr_No = string.Empty;
            string TokenInsertionOrderLevelYN = "Y";
            string OrderCreationMode = string.Empty;
            DataTable dt_EQCheck = null;
            try
            {
                dt_EQCheck = new DataTable();

                // The ref arguments are filled by the lookup with the template id, template serial
                // number and note master id. The "TICKER" source means Product_Name is treated as
                // a ticker on the given exchange and currency.
                if (CheckISINExist(objSaveXML.Product_Name.ToString(), "TICKER", objSaveXML.Exchange, objSaveXML.Currency, ref Template_ID, ref Template_Sr_No, ref Note_Master_ID))
                {

                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    // A product that already has orders is saved in ADDON mode, and one with none
                    // in NEW_SP mode. The mode goes to the save procedure as @OrderCreationMode.
                    if (DB_Is_Order_Exist_For_Product(Note_Master_ID))
                    {
                        OrderCreationMode = "ADDON";
                    }
                    else
                    {
                        OrderCreationMode = "NEW_SP";
                    }

                    xmlNote_Order_Details = Get_Order_Save_XML_EQ(objSaveXML, Note_Master_ID, Template_Sr_No).ToString();

                    // A fresh accessor is fetched after building the XML. The save then runs on an
                    // accessor obtained here, whatever the helper calls did with the shared oConn
                    // field.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    oParam[0] = oConn.GetINParameter("@OrderCreationMode", OrderCreationMode, System.Data.DbType.String);
                    oParam[1] = oConn.GetINParameter("@xmlNote_Order_Details", xmlNote_Order_Details, System.Data.DbType.String);
                    oParam[2] = oConn.GetINParameter("@DCDDbName", PELRORIO_DBN.Instance().DCDDBName, System.Data.DbType.String);
                    oParam[3] = oConn.GetINParameter("@RatesDbName", PELRORIO_DBN.Instance().RatesDBName, System.Data.DbType.String);
                    oParam[4] = oConn.GetINParameter("@Customer_ID", "", System.Data.DbType.String);
                    oParam[5] = oConn.GetINParameter("@Template_ID", Template_ID, System.Data.DbType.String);
                    oParam[6] = oConn.GetINParameter("@Template_SR_No", Template_Sr_No, System.Data.DbType.String);
                    oParam[7] = oConn.GetINParameter("@AssetType", "", System.Data.DbType.String);
                    oParam[8] = oConn.GetINParameter("@Order_Entry_By", "PELRORIO", System.Data.DbType.String);
                    oParam[9] = oConn.GetINParameter("@NOTE_MASTER_ID_FOR_NEW_SP_ADDON", Note_Master_ID, System.Data.DbType.String);
                    oParam[10] = oConn.GetINParameter("@LoginID", objSaveXML.Created_By, System.Data.DbType.String);
                    // The order id output is sized at 10 characters, and the error output at 500.
                    oParam[11] = oConn.GetOUTParameter("@O_strOrderID", 10, System.Data.DbType.String);
                    oParam[12] = oConn.GetINParameter("@TokenInsertionOrderLevelYN", TokenInsertionOrderLevelYN, System.Data.DbType.String);
                    oParam[13] = oConn.GetOUTParameter("@O_errOut", 500, System.Data.DbType.String);

                    if (oConn.ExecuteStoredProc("USP_Equities_MultiProductOrderEntry_Save", oParam))
                    {
                        
                        OrderID = oParam[11].Value.ToString();
                        // A successful call can still report an error through @O_errOut. Any
                        // non-empty text throws before the commit, so the commit below runs only
                        // when the error output is empty.
                        if (oParam[13].Value.ToString() != "")
                        {
                            throw new Exception(" Error in USP_Equities_MultiProductOrderEntry_Save " + oParam[13].Value.ToString());
                        }

                        // The commit runs only after the error check above has passed. A thrown
                        // exception leaves this line unreached.
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    }

                }
                else
                {
                    // This path handles a product the lookup did not find. It is always saved as
                    // NEW_SP, because no earlier orders can exist for a product that is just being
                    // created.
                    OrderCreationMode = "NEW_SP";
                    oParam = new IDbDataParameter[9];
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    oParam[0] = oConn.GetINParameter("@ISIN", objSaveXML.Product_Name.ToString(), System.Data.DbType.String);
                    oParam[1] = oConn.GetINParameter("@Currency", objSaveXML.Currency.ToString(), System.Data.DbType.String);
                    oParam[2] = oConn.GetINParameter("@BidPrice", "", System.Data.DbType.String);
                    oParam[3] = oConn.GetINParameter("@LastPrice", "", System.Data.DbType.String);
                    oParam[4] = oConn.GetINParameter("@AskPrice", "", System.Data.DbType.String);
                    oParam[5] = oConn.GetINParameter("@SSOX", "", System.Data.DbType.String);
                    // The bid, last, ask and SSOX prices are sent empty, so the procedure creates
                    // the product without a price. @O_errOut from this call is not read.
                    oParam[6] = oConn.GetOUTParameter("@O_errOut", 500, System.Data.DbType.String);
                    oParam[7] = oConn.GetINParameter("@Exchange", objSaveXML.Exchange.ToString(), System.Data.DbType.String);
                    oParam[8] = oConn.GetINParameter("@Source", "TICKER", System.Data.DbType.String);

                    //Calls the Stored procedure to create the Equities
                    if (oConn.ExecuteStoredProc("EquitiesCreationPriceUpdate", oParam))
                    {
                        // The newly created product is read back by ticker, exchange and currency
                        // to obtain the note master id, template serial number and template id. If
                        // no row comes back, no order is saved and OrderID stays empty.
                        dt_EQCheck = DB_getEquityDetails(objSaveXML.Product_Name, objSaveXML.Exchange, "TICKER", objSaveXML.Currency);
                        if (dt_EQCheck.Rows.Count > 0)
                        {
                            Note_Master_ID = dt_EQCheck.Rows[0]["Note_Master_ID"].ToString();
                            Template_Sr_No = dt_EQCheck.Rows[0]["Template_Sr_No"].ToString();
                            Template_ID = dt_EQCheck.Rows[0]["Template_ID"].ToString();
                            oParam = new IDbDataParameter[14];
                            xmlNote_Order_Details = Get_Order_Save_XML_EQ(objSaveXML, Note_Master_ID, Template_Sr_No).ToString();
                            oParam[0] = oConn.GetINParameter("@OrderCreationMode", OrderCreationMode, System.Data.DbType.String);
                            oParam[1] = oConn.GetINParameter("@xmlNote_Order_Details", xmlNote_Order_Details, System.Data.DbType.String);
                            oParam[2] = oConn.GetINParameter("@DCDDbName", PELRORIO_DBN.Instance().DCDDBName, System.Data.DbType.String);
                            oParam[3] = oConn.GetINParameter("@RatesDbName", PELRORIO_DBN.Instance().RatesDBName, System.Data.DbType.String);
                            oParam[4] = oConn.GetINParameter("@Customer_ID", "", System.Data.DbType.String);
                            oParam[5] = oConn.GetINParameter("@Template_ID", Template_ID, System.Data.DbType.String);
                            oParam[6] = oConn.GetINParameter("@Template_SR_No", Template_Sr_No, System.Data.DbType.String);
                            oParam[7] = oConn.GetINParameter("@AssetType", "", System.Data.DbType.String);
                            oParam[8] = oConn.GetINParameter("@Order_Entry_By", "PELRORIO", System.Data.DbType.String);
                            // In this branch Order_Entry_By carries the fixed value and LoginID
                            // carries the caller's login. The add-on branch uses the same
                            // assignment.
                            oParam[9] = oConn.GetINParameter("@NOTE_MASTER_ID_FOR_NEW_SP_ADDON", Note_Master_ID, System.Data.DbType.String);
                            oParam[10] = oConn.GetINParameter("@LoginID", objSaveXML.Created_By, System.Data.DbType.String);
                            oParam[11] = oConn.GetOUTParameter("@O_strOrderID", 10, System.Data.DbType.String);
                            oParam[12] = oConn.GetINParameter("@TokenInsertionOrderLevelYN", TokenInsertionOrderLevelYN, System.Data.DbType.String);
                            oParam[13] = oConn.GetOUTParameter("@O_errOut", 500, System.Data.DbType.String);
                            if (oConn.ExecuteStoredProc("USP_Equities_MultiProductOrderEntry_Save", oParam))
                            {
                               
                                OrderID = oParam[11].Value.ToString();
                                if (oParam[13].Value.ToString() != "")
                                {
                                    throw new Exception(" Error in USP_Equities_MultiProductOrderEntry_Save " + oParam[13].Value.ToString());
                                }
                                oConn.CommitTransaction(OnErrorAction.RollBack, true);

                            }
                        }
                    }
                }
                // An empty string means no order was saved because a procedure returned false or
                // the product could not be read back. A non-empty @O_errOut throws instead of
                // returning.
                return OrderID;
            }
            catch (Exception exception)
            {
                throw exception;
            }
            finally
            {
                oConn = null;
            }

        }
    }
}
