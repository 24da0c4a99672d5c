/*
 * Data access for cross-border trading windows and RFQ lookups. Each method gets a new accessor
 * from PELRORIO_DB_FACTORY and builds its parameters. Some also build SQL text, with database
 * names from PELRORIO_DBN. Each then runs one query, statement or stored procedure and returns a
 * DataTable, bool or string. Cross-border user mappings can be listed ten rows a page for the
 * caller's booking centres, inserted or updated in a batch, deleted by id, and checked against a
 * login's time and weekday. Every catch block rethrows, and the finally blocks drop local
 * references.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
namespace PelroRio.Services.ELNRFQ
{
    partial class DB_ELNRFQ
    {
        #region "Parameters"
        /// <summary>
        /// Public flag kept with the class; none of the methods shown read or set it.
        /// </summary>
        public bool blnIsExceptionRead = false;
        private const string NoBandFound = "";
        /// <summary>
        /// Static, so one value is shared by every DB_ELNRFQ instance in the process.
        /// </summary>
        private static string MutexRFQGenerator_YN;
        private PelroRio.Services.UCPCTL.UCP_UCPCTL objUCPCTL;
        private PelroRio.DataContracts.UCPCTL.ProductDetailsResponse[] objResponse;
        #endregion
        /// <summary>
        /// Returns true when usp_Check_Validity_For_CrossBorderTrdes returns at least one row for
        /// this login, booking centre, local time and weekday. An empty result gives false.
        /// </summary>
        internal bool DB_Check_Validity(string Booking_Center, string strLoginId, DateTime localTime)
        {
            DataTable dtData = null;
            IFINIQDBAccess DB = null;
            IDbDataParameter[] parms;

            try
            {
                DB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parms = new IDbDataParameter[4];
                parms[0] = DB.GetINParameter("@I_LoginId", strLoginId, DbType.String);
                parms[1] = DB.GetINParameter("@I_BkCentre", Booking_Center, DbType.String);
                parms[2] = DB.GetINParameter("@I_LocalTime", localTime.ToString(), DbType.DateTime);
                // The weekday comes from the server clock (DateTime.Now), not from localTime.
                // DayOfWeek.ToString yields English names such as "Monday", the same spelling the
                // mapping table's day column is ordered by below.
                parms[3] = DB.GetINParameter("@I_day", System.DateTime.Now.DayOfWeek.ToString(), DbType.String);
                dtData = DB.GetDataTableFromStProc("usp_Check_Validity_For_CrossBorderTrdes", parms);
                if (dtData.Rows.Count > 0)
                {
                    return true; // User has acacess till current time and day
                }
                return false; // User dosent have acacess to add mail in CC 

            }
            catch (Exception ex)
            {
                // Any database or accessor error reaches the caller; the method never returns
                // false because of an exception.
                throw ex;
            }
            finally
            {
                DB = null;
                parms = null;
                if (dtData != null) dtData.Dispose();

            }

        }
        /// <summary>
        /// Reads one page of CrossBorderUserMapping rows, ten per page. Only rows whose booking
        /// centre is among those returned for the login by DB_GetBookingCenter(loginId, "NO") are
        /// included. Rows are ordered by booking centre, then weekday Monday to Sunday.
        /// </summary>
        public DataTable DB_Fill_DataGridCrossBorderUserMapping(string loginId, int pageNo)
        {
            StringBuilder strCmd = null;
            IFINIQDBAccess DB = null;
            DataTable dtData = null;
            DataTable dtBookingCenter = null;
            List<IDbDataParameter> parms = null;
            try
            {
                strCmd = new StringBuilder();
                parms = new List<IDbDataParameter>();
                DB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Each row of this table supplies one BookingCenterCode that becomes a bound
                // parameter of the WHERE clause built below.
                dtBookingCenter = DB_GetBookingCenter(loginId, "NO");
                string whereConditions = null;
                if (dtBookingCenter.Rows.Count > 0)
                {
                    // The first centre starts the condition without a leading OR. Later ones are
                    // joined with OR. With three centres the text becomes "CBUM_Booking_Centre =
                    // @BookingCentre0 OR CBUM_Booking_Centre = @BookingCentre1 OR
                    // CBUM_Booking_Centre = @BookingCentre2".
                    whereConditions = "CBUM_Booking_Centre = @BookingCentre0 ";
                    parms.Add(DB.GetINParameter("@BookingCentre0", dtBookingCenter.Rows[0]["BookingCenterCode"].ToString(), DbType.String));
                    if (dtBookingCenter.Rows.Count > 1)
                    {
                        for (int i = 1; i < dtBookingCenter.Rows.Count; i++)
                        {
                            whereConditions = whereConditions + "OR CBUM_Booking_Centre = @BookingCentre" + i.ToString() + " ";
                            // The parameter names are numbered by row index, so each one matches
                            // its placeholder in whereConditions. Names stay unique however many
                            // centres there are.
                            parms.Add(DB.GetINParameter("@BookingCentre" + i.ToString(), dtBookingCenter.Rows[i]["BookingCenterCode"].ToString(), DbType.String));
                        }
                    }

                }
                else
                {
                    // With no booking centres, the filter matches only rows whose centre is an
                    // empty string. It never widens to all centres.
                    whereConditions = "CBUM_Booking_Centre = ''";
                }
                strCmd.AppendLine("SELECT CBUM_ID, CBUM_Booking_Centre ,CBUM_Day, CBUM_Start_Time, CBUM_End_Time, CBUM_User_Group, CBUM_Active_YN FROM");
                // ROW_NUMBER numbers the filtered rows by booking centre, then by weekday mapped
                // to 1–7. A day value outside the seven names maps to NULL in the CASE.
                strCmd.AppendLine("( SELECT ROW_NUMBER() OVER ( ORDER BY CBUM_Booking_Centre ASC,");
                strCmd.AppendLine("Case When CBUM_Day = 'Monday' Then 1");
                strCmd.AppendLine("When CBUM_Day = 'Tuesday' Then 2");
                strCmd.AppendLine("When CBUM_Day = 'Wednesday' Then 3");
                strCmd.AppendLine("When CBUM_Day = 'Thursday' Then 4");
                strCmd.AppendLine("When CBUM_Day = 'Friday' Then 5");
                strCmd.AppendLine("When CBUM_Day = 'Saturday' Then 6");
                strCmd.AppendLine("When CBUM_Day = 'Sunday' Then 7");
                strCmd.AppendLine("End )");
                // The filter sits inside the subquery, so RowNum counts only the login's own rows
                // before paging is applied.
                strCmd.Append("AS RowNum ,* FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..CrossBorderUserMapping With (NOLOCK)  WHERE ").Append(whereConditions).AppendLine(") AS RowConstrainedResult");
                // Page n keeps RowNum from 10*(n-1)+1 to 10*n. For pageNo 3 that is RowNum > 20
                // and <= 30, giving rows 21 to 30. For pageNo 0 the bounds are > -10 and <= 0, so
                // no rows come back.
                strCmd.Append("WHERE RowNum > 10 * (" + pageNo.ToString() + "-1) AND RowNum <= 10 * (" + pageNo.ToString() + ")  ORDER BY RowNum");
                dtData = DB.GetDataTable(strCmd.ToString(), parms.ToArray());
                return dtData;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strCmd = null;
                DB = null;
                parms = null;
                if (dtData != null) dtData.Dispose();
                if (dtBookingCenter != null) dtBookingCenter.Dispose();

            }

        }
        /// <summary>
        /// Lists the distinct booking centre names and codes for the customers a login can see. The
        /// query joins the login's customer list to each customer's region, then to COMMON_DATA
        /// entries of type EQC_LORVIRA_BookingCenters whose MISC1 equals that region. The 'Hong
        /// Kong Retail' centre is left out.
        /// </summary>
        public DataTable DB_Get_BookingCenter(string user)
        {
            StringBuilder strCmd = null;
            IFINIQDBAccess DB = null;
            DataTable dtData = null;
            IDbDataParameter[] parms;

            try
            {
                strCmd = new StringBuilder();
                parms = new IDbDataParameter[1];
                // The accessor is opened on the definition database. The SQL still names the
                // definition, customer and common databases explicitly, so all three are reached
                // from that one connection.
                DB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                parms[0] = DB.GetINParameter("@User", user, DbType.String);
                strCmd.Append("SELECT DISTINCT CD.DATA_VALUE CentreName ,Misc1 CentreCode FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..LRC_List_Customer_From_Login L ");
                strCmd.Append("JOIN ").Append(PELRORIO_DBN.Instance().CustomerDbName).AppendLine("..CUSTOMERDETAILS_MISC CDM ON L.CUSTOMERID = CDM.CDM_CUSTOMER_ID");
                strCmd.Append("INNER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..COMMON_DATA CD ON CDM.CDM_REGION = CD.MISC1 AND CD.Data_Type = 'EQC_LORVIRA_BookingCenters'");
                strCmd.Append(" WHERE LOGINID = @User AND CD.DATA_VALUE <> 'Hong Kong Retail'");
                dtData = DB.GetDataTable(strCmd.ToString(), parms);

                return dtData;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strCmd = null;
                DB = null;
                parms = null;
                if (dtData != null) dtData.Dispose();

            }

        }
        /// <summary>
        /// Deletes the mapping row whose CBUM_ID equals id and returns the accessor's ExecuteSQL
        /// result. An id with no matching row still reaches the database as a normal DELETE.
        /// </summary>
        public bool DB_Delete_CBUM(int id)
        {
            StringBuilder strCmd = null;
            IFINIQDBAccess DB = null;
            IDbDataParameter[] parms;
            try
            {
                strCmd = new StringBuilder();
                parms = new IDbDataParameter[1];
                DB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parms[0] = DB.GetINParameter("@Id", id.ToString(), DbType.Int32);
                strCmd.Append("Delete  From ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..CrossBorderUserMapping Where CBUM_ID = @Id");
                if (DB.ExecuteSQL(strCmd.ToString(), parms)) return true;
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                DB = null;
                parms = null;
                strCmd = null;
            }

        }

        /// <summary>
        /// Saves a batch of cross-border mapping rows inside one accessor transaction. Rows flagged
        /// "U" update the row with the same CBUM_ID. Rows flagged "I" insert a new row and leave
        /// CBUM_ID to the table. After each statement that succeeds, CommitTransaction is called.
        /// The first failure rolls back and returns false without touching the remaining rows.
        /// </summary>
        public bool DB_Insert_OrderData(RestrictOrderCaptureData_DTO[] struct_detail)
        {
            IFINIQDBAccess DB = null;
            StringBuilder strCmd = null;
            int k = 0;
            List<IDbDataParameter> Parms = null;
            try
            {

                DB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The transaction is opened before the loop, so every statement runs on the same
                // accessor and connection.
                DB.BeginTransaction(OnErrorAction.RollBack);

                strCmd = new StringBuilder();
                k = 0;
                for (; k <= struct_detail.Length - 1; k++)
                {
                    // The builder and parameter list are reset per row, so text and parameters
                    // from one row never carry into the next.
                    strCmd.Clear();
                    Parms = new List<IDbDataParameter>();
                    // All seven values are passed through Core_String.gFixSQLString before
                    // binding. @CBUM_ID is bound for inserts too; the INSERT text simply does not
                    // reference it.
                    Parms.Add(DB.GetINParameter("@CBUM_ID", Core_String.gFixSQLString(struct_detail[k].CBUM_ID), DbType.String));
                    Parms.Add(DB.GetINParameter("@CBUM_Booking_Centre", Core_String.gFixSQLString(struct_detail[k].CBUM_Booking_Centre), DbType.String));
                    Parms.Add(DB.GetINParameter("@CBUM_Day", Core_String.gFixSQLString(struct_detail[k].CBUM_Day), DbType.String));
                    Parms.Add(DB.GetINParameter("@CBUM_Start_Time", Core_String.gFixSQLString(struct_detail[k].CBUM_Start_Time), DbType.String));
                    Parms.Add(DB.GetINParameter("@CBUM_End_Time", Core_String.gFixSQLString(struct_detail[k].CBUM_End_Time), DbType.String));
                    Parms.Add(DB.GetINParameter("@CBUM_User_Group", Core_String.gFixSQLString(struct_detail[k].CBUM_User_Group), DbType.String));
                    Parms.Add(DB.GetINParameter("@CBUM_Active_YN", Core_String.gFixSQLString(struct_detail[k].CBUM_Active_YN), DbType.String));
                    // Only "U" and "I" produce SQL text. The comparison is case-sensitive, so "u"
                    // or "i" match neither branch.
                    if (struct_detail[k].IUFlag == "U")
                    {
                        strCmd.Append(" UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..CrossBorderUserMapping WITH (ROWLOCK)  ");
                        strCmd.AppendLine("SET");
                        strCmd.AppendLine("CBUM_Booking_Centre=@CBUM_Booking_Centre");
                        strCmd.AppendLine(",CBUM_Day=@CBUM_Day");
                        strCmd.AppendLine(",CBUM_Start_Time=@CBUM_Start_Time");
                        strCmd.AppendLine(",CBUM_End_Time=@CBUM_End_Time");
                        strCmd.AppendLine(",CBUM_User_Group=@CBUM_User_Group");
                        strCmd.AppendLine(",CBUM_Active_YN=@CBUM_Active_YN");
                        strCmd.AppendLine("Where CBUM_ID=@CBUM_ID ");
                    }
                    else if (struct_detail[k].IUFlag == "I")
                    {
                        strCmd.Append(" INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..CrossBorderUserMapping  ");
                        strCmd.AppendLine("([CBUM_Booking_Centre],[CBUM_Day],[CBUM_Start_Time],[CBUM_End_Time],[CBUM_User_Group],[CBUM_Active_YN]) VALUES( ");
                        strCmd.AppendLine("@CBUM_Booking_Centre");
                        strCmd.AppendLine(",@CBUM_Day");
                        strCmd.AppendLine(",@CBUM_Start_Time");
                        strCmd.AppendLine(",@CBUM_End_Time");
                        strCmd.AppendLine(",@CBUM_User_Group");
                        strCmd.AppendLine(",@CBUM_Active_YN )");
                    }
                    if (DB.ExecuteSQL(strCmd.ToString(), Parms.ToArray()))
                    {

                        // The commit is called once per executed row, not once after the loop.
                        DB.CommitTransaction(OnErrorAction.RollBack, true);

                    }
                    else
                    {
                        // Stops at the first row whose statement reports failure. Rows after it in
                        // the array are not attempted.
                        DB.RollBackTransaction(true);


                        return false;
                    }


                }

                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown while building parameters, triggers a
                // rollback on the accessor before the exception is rethrown.
                DB.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                DB = null;
                strCmd = null;
                Parms = null;

            }

        }





        /// <summary>
        /// Returns each distinct u_id from the common database's login table. The clause returned
        /// by DB_Com_Methods.WNLC() is appended after the table name.
        /// </summary>
        public DataTable DB_GetUID()
        {
            IFINIQDBAccess DB = null;
            StringBuilder strCmd;
            try
            {

                strCmd = new StringBuilder();
                DB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strCmd.Append("select  distinct u_id from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..login ").AppendLine(DB_Com_Methods.WNLC());

                return DB.GetDataTable(strCmd.ToString());


            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strCmd = null;
                DB = null;
            }
        }

        /// <summary>
        /// Reads the primary and secondary email addresses and phone numbers of the login whose
        /// L_Id equals LoginID. The clause from DB_Com_Methods.WNLC() follows the table name, and
        /// the WHERE clause comes after it.
        /// </summary>
        public DataTable DB_Get_MailIdAndPhoneNumber(string LoginID)
        {
            IFINIQDBAccess DB; StringBuilder strCmd;
            IDbDataParameter[] parms = null;
            try
            {

                DB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parms = new IDbDataParameter[2];
                strCmd = new StringBuilder();
                parms[0] = DB.GetINParameter("@I_LoginId", LoginID, DbType.String);
                strCmd.Append("SELECT Primary_Email_Address,Secondary_Email_Address,Primary_Phone_Number,Secondary_Phone_Number from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login ").AppendLine(DB_Com_Methods.WNLC());
                strCmd.AppendLine(" WHERE L_Id =@I_LoginId");
                return DB.GetDataTable(strCmd.ToString(), parms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                DB = null;
                parms = null;
                strCmd = null;
            }

        }

        public string DB_GetPDDCode(string sProduct, string sKOType, int iTenor, string sTenorType, string sSingle_Worst_of, string sKI, string sCoupon, string sQuanto)
        {
            string strReturnVal = "";
            IFINIQDBAccess DB;
            try
            {

                DB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] arId = new IDbDataParameter[9];
                arId[0] = DB.GetINParameter("@Product", sProduct, DbType.String);
                arId[1] = DB.GetINParameter("@KO", sKOType, DbType.String);
                // The tenor is sent as text, so for example 6 is passed as "6".
                arId[2] = DB.GetINParameter("@tenor", Convert.ToString(iTenor), DbType.String);
                arId[3] = DB.GetINParameter("@tenorType", sTenorType, DbType.String);
                arId[4] = DB.GetINParameter("@Single_Worst_of", sSingle_Worst_of, DbType.String);
                arId[5] = DB.GetINParameter("@KI", sKI, DbType.String);
                arId[6] = DB.GetINParameter("@Quanto", sQuanto, DbType.String);
                arId[7] = DB.GetINParameter("@Coupon", sCoupon, DbType.String);
                arId[8] = DB.GetOUTParameter("@PDD_Code", 20, DbType.String);

                // If the procedure call reports failure, the method returns an empty string rather
                // than throwing.
                if (DB.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_getPDDCode", arId))
                {
                    if ((arId[8].Value.ToString()) != null)
                    {
                        // A database NULL in the OUT parameter arrives as DBNull, whose ToString
                        // is an empty string, so that case also returns "".
                        return strReturnVal = arId[8].Value.ToString();
                    }
                    else
                    {
                        return strReturnVal = "";
                    }
                }
                else
                {
                    return strReturnVal = "";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                DB = null;


            }

        }

        /// <summary>
        /// Passes the price provider code, entity id and basket Y/N flag to
        /// usp_checkAvailableOrderType and returns its result table unchanged.
        /// </summary>
        public DataTable DB_CheckAvailableOrderType(string strIssuer, string strEntityId, string strBasketYN)
        {
            IFINIQDBAccess DB;
            IDbDataParameter[] parms = null;

            try
            {
                DB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parms = new IDbDataParameter[4];
                parms[0] = DB.GetINParameter("@PP_Code", strIssuer, DbType.String);
                parms[1] = DB.GetINParameter("@EntityId", strEntityId, DbType.String);
                parms[2] = DB.GetINParameter("@BasketYN", strBasketYN, DbType.String);

                return DB.GetDataTableFromStProc("usp_checkAvailableOrderType", parms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                DB = null;
                parms = null;
            }
        }

        /// <summary>
        /// Returns the IssuerProductTradingLimit rows for one product, price provider code and
        /// entity, along with the joined Price_Provider columns. The WHERE clause tests PP.PP_CODE,
        /// so limit rows without a matching provider are excluded despite the outer join.
        /// </summary>
        public DataTable DB_Get_PerDayTRadingLimit(string strSubProduct, string strPPCode, string strEntityId)
        {
            StringBuilder strCmd;
            IDbDataParameter[] parms = null;
            IFINIQDBAccess DB = null;
            try
            {
                strCmd = new StringBuilder();
                DB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                strCmd.Append("SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..IssuerProductTradingLimit IP With(NOLOCK) left outer join ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Price_Provider pp With(NOLOCK) on IP.PP_ID =PP.PP_ID  ");
                strCmd.AppendLine(" WHERE product =@strSubProduct and PP.PP_CODE=@strPPCode and entityid=@strEntityId ");
                parms = new IDbDataParameter[3];

                parms[0] = DB.GetINParameter("@strSubProduct", strSubProduct, DbType.String);
                parms[1] = DB.GetINParameter("@strPPCode", strPPCode, DbType.String);
                parms[2] = DB.GetINParameter("@strEntityId", strEntityId, DbType.String);

                return DB.GetDataTable(strCmd.ToString(), parms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                DB = null;
                strCmd = null;
                parms = null;
            }
        }

        /// <summary>
        /// Returns login host names containing strSearch, for search suggestions. An entity id of
        /// "0" means no entity filter. With strCBCheck "Y", hosts come from logins. Without it,
        /// hosts come from ELN_RFQ records.
        /// </summary>
        public DataTable DB_Get_LoginName(string strSearch, string strEntityID, string strCBCheck)
        {
            StringBuilder strCmd;
            IFINIQDBAccess DB;
            List<IDbDataParameter> parms = null;
            try
            {
                strCmd = new StringBuilder();
                parms = new List<IDbDataParameter>();
                DB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                if (strCBCheck == "Y")
                {
                    // The cross-border branch unions two host lists. The first is hosts of logins
                    // listed in LRC_Cross_Border, optionally for the customer entity. The second
                    // is hosts of logins whose own entity matches. UNION also removes duplicate
                    // hosts.
                    strCmd.AppendLine(" SELECT A.ER_Host FROM ( ");
                    strCmd.Append(" SELECT Host ER_Host FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..LOGIN WITH (NOLOCK) WHERE L_Id IN ( ");
                    strCmd.Append(" SELECT Distinct LoginID FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..LRC_Cross_Border WITH (NOLOCK) ");
                    // With an entity the IN subquery closes after its WHERE. Without one it closes
                    // at once. Either way the LIKE that follows filters LOGIN.Host in the outer
                    // query, not the subquery.
                    if (strEntityID != "0")
                    {
                        strCmd.AppendLine(" WHERE Customer_Entity_Id = @strEntityID ) ");
                        parms.Add(new SqlParameter()
                        {
                            ParameterName = "@strEntityID",
                            Value = strEntityID
                        });

                    }
                    else
                    {
                        strCmd.AppendLine(" ) ");
                    }
                    strCmd.AppendLine(" AND HOST like @strSearch ");
                    // The search text is wrapped in % on both sides for a substring match, so "ab"
                    // becomes "%ab%". This single parameter serves every @strSearch placeholder in
                    // the statement.
                    parms.Add(new SqlParameter()
                    {
                        ParameterName = "@strSearch",
                        Value = "%" + strSearch + "%"
                    });
                    // The second half of the union reuses @strSearch and, when an entity is given,
                    // @strEntityID, both already added above.
                    strCmd.Append(" Union SELECT Host ER_Host FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..LOGIN WITH (NOLOCK) ");
                    if (strEntityID != "0")
                    {
                        strCmd.AppendLine(" WHERE Login_Entity_Id = @strEntityID ");
                        strCmd.AppendLine(" AND HOST like @strSearch ");

                    }
                    else
                    {
                        strCmd.AppendLine(" Where HOST like @strSearch ");
                    }
                    strCmd.AppendLine(" ) A ");
                }
                else
                {
                    // Outside the cross-border case, hosts are taken from past RFQ records in
                    // ELN_RFQ.
                    strCmd.Append("SELECT DISTINCT ER_HOST FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..ELN_RFQ ER WITH(NOLOCK) ");
                    if (strEntityID != "0")
                    {
                        strCmd.AppendLine("WHERE ER_HOST like  @strSearch ");
                        strCmd.AppendLine(" AND  ER_Entity_ID = @strEntityID ");
                        parms.Add(new SqlParameter()
                        {
                            ParameterName = "@strEntityID",
                            Value = strEntityID
                        });
                    }
                    else
                    {
                        // Without an entity, RFQs are limited to products in the
                        // HKELI_LoginSearchProductList setting. That setting is split on commas by
                        // ParmsToList, and each entry is joined to ER_Product through its Value
                        // column. The LIKE then rides on the join condition.
                        strCmd.Append(" INNER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".[dbo].[ParmsToList]((SELECT Default_Value");
                        strCmd.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Config_Settings WITH(NOLOCK)");
                        strCmd.AppendLine(" WHERE Setting_Name = 'HKELI_LoginSearchProductList'), ',') PL");
                        strCmd.AppendLine(" ON ER.ER_Product = PL.Value");
                        strCmd.AppendLine(" AND ER_HOST like  @strSearch ");
                    }
                    parms.Add(new SqlParameter()
                    {
                        ParameterName = "@strSearch",
                        Value = "%" + strSearch + "%"
                    });
                }
                // The parameters here are plain SqlParameter objects, not ones made by the
                // accessor's GetINParameter.
                return DB.GetDataTable(strCmd.ToString(), parms.ToArray());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                DB = null;
                parms = null;
                strCmd = null;
            }
        }

        /// <summary>
        /// Runs usp_GetCustomerCodes with the user's entity id, RM id and RM name, and returns its
        /// result table.
        /// </summary>
        public DataTable DB_Get_CIFPAN(string UserEntityId, string RMId, string RMName)
        {
            DataTable dtRec = null;
            IFINIQDBAccess DB;
            IDbDataParameter[] parms = null;

            try
            {
                DB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dtRec = new DataTable();
                parms = new IDbDataParameter[4];
                parms[0] = DB.GetINParameter("@UserEntityId", UserEntityId, DbType.String);
                parms[1] = DB.GetINParameter("@RMId", RMId, DbType.String);
                parms[2] = DB.GetINParameter("@RMName", RMName, DbType.String);
                return dtRec = DB.GetDataTableFromStProc("usp_GetCustomerCodes", parms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                DB = null;
                parms = null;
                if (dtRec != null) dtRec.Dispose();
            }
        }

        /// <summary>
        /// Loads the accumulator/decumulator RFQ and order log for the best-price pricer from
        /// usp_Get_AccuDecu_Club_RFQ_ORDER_Details_BestPrice_Pricer. It filters by product type,
        /// trade date range, RM and creator. The mode, product code, row count, expand-all flag,
        /// template, host name and RFQ id are passed to the procedure as they stand.
        /// </summary>
        public DataTable DB_Fill_ProductBasedDRA_Acum_RFQ_ORDER_LOG_Best_Pricer(string strProduct, string fromDate,
          string toDate, string strLoginName, string RMName, string strMode, string strPrdCode, string strCount, string strExpandAll, string strSchemeName, string strLoginHostName, string strRFQID)
        {
            IFINIQDBAccess DB = null;
            IDbDataParameter[] parms = null;

            try
            {
                DB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                parms = new IDbDataParameter[14];
                // strProduct goes to @ER_Type, and the login name goes to @CreatedBy, not to
                // @LoginHostName.
                parms[0] = DB.GetINParameter("@ER_Type", strProduct, DbType.String);
                parms[1] = DB.GetINParameter("@From_TradeDate", fromDate, DbType.String);
                parms[2] = DB.GetINParameter("@To_TradeDate", toDate, DbType.String);
                parms[3] = DB.GetINParameter("@RMName", RMName, DbType.String);
                parms[4] = DB.GetINParameter("@CreatedBy", strLoginName, DbType.String);
                parms[5] = DB.GetINParameter("@FilterMode", strMode, DbType.String);
                parms[6] = DB.GetINParameter("@PrdCode", strPrdCode, DbType.String);
                parms[7] = DB.GetINParameter("@Count", strCount, DbType.String);
                parms[8] = DB.GetINParameter("@LoadAllRFQS", strExpandAll, DbType.String);
                parms[9] = DB.GetINParameter("@TemplateCode", strSchemeName, DbType.String);
                parms[10] = DB.GetINParameter("@LoginHostName", strLoginHostName, DbType.String);
                parms[11] = DB.GetINParameter("@RFQID", strRFQID, DbType.String);

                return DB.GetDataTableFromStProc("usp_Get_AccuDecu_Club_RFQ_ORDER_Details_BestPrice_Pricer", parms);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                DB = null;
                parms = null;

            }

        }

        /// <summary>
        /// Loads the FCN RFQ and order log for the best-price pricer from
        /// usp_Get_DRAFCN_Club_RFQ_ORDER_Details_BestPrice_Pricer for a single trade date.
        /// </summary>
        public DataTable DB_Fill_ProductBased_DRA_FCN_RFQ_ORDER_LOG_Best_Pricer(string strProduct, string strDate,
     string strLoginName, string strMode, string strPrdCode, string strCount, string strExpandAll, string strSchemeName, string strLoginHostName, string strRFQID)
        {
            IFINIQDBAccess DB = null;
            IDbDataParameter[] parms = null;

            try
            {
                DB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parms = new IDbDataParameter[11];
                parms[0] = DB.GetINParameter("@ER_Type", strProduct, DbType.String);
                // The same date is sent as both ends of the range, so only that one trade date is
                // covered.
                parms[1] = DB.GetINParameter("@From_TradeDate", strDate, DbType.String);
                parms[2] = DB.GetINParameter("@To_TradeDate", strDate, DbType.String);
                parms[3] = DB.GetINParameter("@CreatedBy", strLoginName, DbType.String);
                parms[4] = DB.GetINParameter("@FilterMode", strMode, DbType.String);
                parms[5] = DB.GetINParameter("@PrdCode", strPrdCode, DbType.String);
                parms[6] = DB.GetINParameter("@Count", strCount, DbType.String);
                parms[7] = DB.GetINParameter("@LoadAllRFQS", strExpandAll, DbType.String);
                parms[8] = DB.GetINParameter("@TemplateCode", strSchemeName, DbType.String);
                parms[9] = DB.GetINParameter("@LoginHostName", strLoginHostName, DbType.String);
                parms[10] = DB.GetINParameter("@RFQID", strRFQID, DbType.String);

                return DB.GetDataTableFromStProc("usp_Get_DRAFCN_Club_RFQ_ORDER_Details_BestPrice_Pricer", parms);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                DB = null;
                parms = null;

            }

        }

        /// <summary>
        /// Loads the ELN RFQ grid for the best-price view from
        /// usp_Get_ELN_RFQGrid_Details_Club_BestPrice for one trade date, creator and template.
        /// </summary>
        public DataTable DB_Fill_ProductBased_ELN_RFQ_ORDER_LOG_Best_Pricer(string strTemplateName, string strUserName, string strTradeDate, string strcount, string strMode, string strExpandAll, string strLoginName, string strRFQId)
        {
            IFINIQDBAccess DB = null;
            IDbDataParameter[] parms = null;

            try
            {
                DB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parms = new IDbDataParameter[13];
                parms[0] = DB.GetINParameter("@From_TradeDate", strTradeDate, DbType.String);
                // The one trade date is passed as both @From_TradeDate and @To_TradeDate.
                parms[1] = DB.GetINParameter("@To_TradeDate", strTradeDate, DbType.String);
                parms[2] = DB.GetINParameter("@CreatedBy", strUserName, DbType.String);
                parms[3] = DB.GetINParameter("@TemplateCode", strTemplateName, DbType.String);
                parms[4] = DB.GetINParameter("@FilterMode", strMode, DbType.String);
                parms[5] = DB.GetINParameter("@Count", strcount, DbType.String);
                parms[6] = DB.GetINParameter("@LoadAllRFQS", strExpandAll, DbType.String);
                // The template name is sent both as @TemplateCode and as @ER_Type.
                parms[7] = DB.GetINParameter("@ER_Type", strTemplateName, DbType.String);
                parms[8] = DB.GetINParameter("@LoginHostName", strLoginName, DbType.String);
                parms[9] = DB.GetINParameter("@RFQID", strRFQId, DbType.String);

                return DB.GetDataTableFromStProc("usp_Get_ELN_RFQGrid_Details_Club_BestPrice", parms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                DB = null;
                parms = null;
            }
        }


        public DataTable DB_Fill_ProductBased_EQO_RFQ_ORDER_LOG_Best_Pricer(string strTemplateName, string strUserName, string strTradeDate, string strcount, string strMode, string strExpandAll, string strLoginName, string strRFQId)
        {
            IFINIQDBAccess DB = null;
            IDbDataParameter[] parms = null;
            try
            {

                DB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parms = new IDbDataParameter[11];
                parms[0] = DB.GetINParameter("@TradeDate", strTradeDate, DbType.String);
                parms[1] = DB.GetINParameter("@CreatedBy", strUserName, DbType.String);
                parms[2] = DB.GetINParameter("@TemplateCode", strTemplateName, DbType.String);
                parms[3] = DB.GetINParameter("@FilterMode", strMode, DbType.String);
                parms[4] = DB.GetINParameter("@Count", strcount, DbType.String);
                parms[5] = DB.GetINParameter("@LoadAllRFQS", strExpandAll, DbType.String);
                parms[6] = DB.GetINParameter("@LoginHostName", strLoginName, DbType.String);
                parms[7] = DB.GetINParameter("@RFQID", strRFQId, DbType.String);
                return DB.GetDataTableFromStProc("usp_Get_EQO_RFQGrid_Details_Club_BestPrice", parms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                DB = null;
                parms = null;
            }
        }
    }
}
