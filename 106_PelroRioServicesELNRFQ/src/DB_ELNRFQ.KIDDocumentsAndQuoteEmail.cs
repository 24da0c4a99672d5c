/*
 * Runs the database reads and writes behind RFQ booking centers, quote emails, upfront changes,
 * issuer ratings, KID document requests, time zones, date checks, price responses, default
 * settings, share statistics and notional lists. Most methods get an accessor from
 * PELRORIO_DB_FACTORY, bind the caller's values as named IN parameters, and run inline SQL, a
 * table-valued function or a stored procedure. Database names come from PELRORIO_DBN and DBN, so
 * queries can span the common, definition and customer databases. Writes begin a rollback-on-error
 * transaction before the procedure and commit or roll back after it. Exceptions are rethrown, some
 * wrapped with the method name.
 */
using System;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using System.ServiceModel;
using System.Data.SqlClient;
using System.Net.Mail;

namespace PelroRio.Services.ELNRFQ
{
    /// <summary>
    /// Data access class containing all the methods for data operations from ELN V4 module.
    /// </summary>
    internal partial class DB_ELNRFQ
    {


        /// <summary>
        ///in fix trading , you need to select two booking center to select the second one . user can see ,select the tow side 
        ///In HK, the All is the sye
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public DataTable DB_GetBookingCenter(string user,string CBCheck)
        {
            DataTable dt = null;

                IFINIQDBAccess dbAccess = null;
                StringBuilder sql = null;
                // Slot 0 always holds @user. On the NO path slot 1 holds @LID. The YES query text
                // refers only to @user.
                IDbDataParameter[] parms = new IDbDataParameter[2];
                string[] u = null;
            try
            {
                dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sql = new StringBuilder();

                // The user value is split on ':' into up to three parts: the user group, the value
                // bound to @LID, and an optional "R" marker. For example, "GRP1:L42:R" gives u =
                // ["GRP1", "L42", "R"]. A null user throws here, and the catch block rethrows it.
                u = user.Split(new char[] { Convert.ToChar(":") });
                

                // With a colon, only the text before the first colon is bound to @user. Without
                // one, the whole string is used, so "GRP1" binds @user = "GRP1".
                if (u.Length > 1)
                {
                    parms[0] = dbAccess.GetINParameter("@user", u[0], DbType.String);
                }
                else
                {
                    parms[0] = dbAccess.GetINParameter("@user", user, DbType.String);
                }

                // CBCheck is compared case-sensitively. "NO"/"N" resolves centers through the
                // user-group mapping, and "YES"/"Y" resolves them through the customers linked to
                // the login. Any other value, including null or lowercase input, builds no query
                // and returns null.
                if (CBCheck == "NO" || CBCheck == "N")
                {
                    if (u.Length > 1)
                    {
                        parms[1] = dbAccess.GetINParameter("@LID", u[1], DbType.String);
                    }
                    else
                    {
                        // With no second part, @LID is bound to an empty string. The member
                        // subquery then matches only member_id values equal to that empty string.
                        parms[1] = dbAccess.GetINParameter("@LID", "", DbType.String);
                    }
                    // Selects booking centers mapped to the user group, joined to Common_Data on
                    // both the booking-center code (Misc1) and the entity. The result is
                    // restricted to entities that the @LID member belongs to, and 'Hong Kong
                    // Retail' is excluded. DISTINCT collapses duplicates from repeated mapping
                    // rows.
                    sql.AppendLine(" SELECT DISTINCT CD.Data_Value AS BookingCenterName, BCM.Booking_Center AS BookingCenterCode,BCM.Entity_id ");
                    sql.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..User_Group_Booking_Center_Mapping BCM With(NOLOCK)");
                    sql.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Common_Data CD With(NOLOCK) ON BCM.Booking_Center = CD.Misc1 ");
                    sql.AppendLine(" and BCM.Entity_ID = CD.entity_id");
                    sql.Append(" WHERE User_group = @user and CD.entity_id in (SELECT Entity_Id FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..entity_member_map WITH (NOLOCK) where member_id = @LID) AND CD.DATA_VALUE <> 'Hong Kong Retail' ");


                    // A third part equal to "R" appends a UNION. It adds the centers whose Misc1
                    // appears in the Misc2 column of the user's own centers, so linked centers are
                    // listed too. A NULL Misc2 becomes 'Blank' and only matches a center coded
                    // 'Blank'.
                    if (u.Length > 2 && u[2] == "R")
                    {
                        sql.AppendLine("  UNION ( select Data_Value as BookingCenterName,Misc1 BookingCenterCode,Entity_id from Common_Data with(NOLOCK) where ");
                        sql.Append("  Misc1 in (SELECT DISTINCT ISNULL(CD.Misc2,'Blank') ");
                        sql.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..User_Group_Booking_Center_Mapping BCM With(NOLOCK)");
                        sql.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Common_Data CD With(NOLOCK) ON BCM.Booking_Center = CD.Misc1 ");
                        sql.AppendLine(" and BCM.Entity_ID = CD.entity_id");
                        sql.Append(" WHERE User_group = @user and CD.entity_id in (SELECT Entity_Id FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..entity_member_map WITH (NOLOCK) where member_id = @LID) AND CD.DATA_VALUE <> 'Hong Kong Retail' And CD.Data_Type='EQC_LORVIRA_BookingCenters')");


                        // These conditions belong to the outer Common_Data select of the UNION,
                        // and the trailing ')' closes the parenthesis opened before it. This
                        // fragment must therefore stay after the subquery text.
                        sql.Append(" And Data_Type='EQC_LORVIRA_BookingCenters' AND DATA_VALUE <> 'Hong Kong Retail') ");
                    }
                    // "order by 1" sorts the whole result, including any UNION rows, by the first
                    // column, BookingCenterName.
                    sql.AppendLine(" order by 1 ");
                    dt = dbAccess.GetDataTable(sql.ToString(), parms);
                }
                else if (CBCheck == "YES" || CBCheck == "Y")
                    {
                        // The YES path finds the customers listed for the login in
                        // LRC_List_Customer_From_Login. It matches each customer's region in
                        // Customerdetails_misc against Common_Data.Misc1 for
                        // EQC_LORVIRA_BookingCenters rows. Here @user is compared with LOGINID,
                        // not with a user group.
                        sql.AppendLine(" SELECT distinct CD.Data_Value as BookingCenterName , CD.Misc1 BookingCenterCode,Entity_id");
                        sql.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..LRC_List_Customer_From_Login L With(NOLOCK) JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Login LL WITH (NOLOCK) ON L.Loginid = LL.L_Id ");
                        sql.Append(" join  ").Append(PELRORIO_DBN.Instance().CustomerDbName).AppendLine("..Customerdetails_misc CDM With(NOLOCK) ON L.CUSTOMERID = CDM.CDM_CUSTOMER_ID");
                        sql.Append(" INNER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Common_Data CD With(NOLOCK) on cdm.cdm_region =  CD.MISC1  AND CD.Data_Type = 'EQC_LORVIRA_BookingCenters'  WHERE (LOGINID=@user) AND CD.DATA_VALUE <> 'Hong Kong Retail' ");

                        // The "R" marker adds the same kind of linked-center UNION as on the NO
                        // path, with the Misc2 lookup based on the customers' regions.
                        if (u.Length > 2 && u[2] == "R")
                        {

                            sql.AppendLine("  UNION ( select Data_Value as BookingCenterName,Misc1 BookingCenterCode,Entity_id from Common_Data with(NOLOCK) where ");
                            sql.Append("  Misc1 in (SELECT distinct ISNULL(CD.Misc2,'Blank')");
                            sql.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..LRC_List_Customer_From_Login L With(NOLOCK) JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Login LL WITH (NOLOCK) ON L.Loginid = LL.L_Id ");
                            sql.Append(" join  ").Append(PELRORIO_DBN.Instance().CustomerDbName).AppendLine("..Customerdetails_misc CDM With(NOLOCK) ON L.CUSTOMERID = CDM.CDM_CUSTOMER_ID");
                            sql.Append(" INNER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Common_Data CD With(NOLOCK) on cdm.cdm_region =  CD.MISC1  AND CD.Data_Type = 'EQC_LORVIRA_BookingCenters'  WHERE (LOGINID=@user) AND CD.DATA_VALUE <> 'Hong Kong Retail' And CD.Data_Type='EQC_LORVIRA_BookingCenters')");


                            sql.Append(" And Data_Type='EQC_LORVIRA_BookingCenters' AND DATA_VALUE <> 'Hong Kong Retail') ");
                        }


                        // The YES result is ordered by Entity_id, whereas the NO result is ordered
                        // by name.
                        sql.AppendLine(" order by Entity_id ");
                        dt = dbAccess.GetDataTable(sql.ToString(), parms);
                    }

                return dt;
            }

            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                dbAccess = null;
                sql = null;
                parms = null;

                if (dt != null) dt.Dispose();
            }


        }

        /// <summary>
        /// To Get Quotation related email details
        /// </summary>
        /// <param name="sRFQID"></param>
        /// <param name="sMode"></param>
        /// <returns></returns>
        public DataTable DB_GetQuoteEmailDetails(string sRFQID, string sMode)
        {
            // Fill the data into the table .
            DataTable dt = null;
            IFINIQDBAccess dbAccess = null;
            StringBuilder sql = null;
            IDbDataParameter[] parms = null;

            try
            {
                sql = new StringBuilder();
                dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dt = new DataTable();

                // sMode is upper-cased, so "trds1" and "TRDS1" select the same function. Each mode
                // reads a different table-valued function that takes the RFQ ID. A null sMode
                // throws at ToUpper.
                switch (sMode.ToUpper())
                {
                    case "RFQDETAILS":
                        sql.Append("  select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(" .. [getDocgenEmailDetails](@RFQID) ");
                        break;
                    case "TRDS1":
                        sql.Append("  select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(" .. [getTRDSDocgenEmailDetails](@RFQID) ");
                        break;
                    case "TRDS2":
                        sql.Append("  select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(" .. [getTRDSDocgenEmailDetails2](@RFQID) ");
                        break;
                    case "TRDS3":
                        sql.Append("  select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(" .. [getTRDSDocgenEmailDetails3](@RFQID) ");
                        break;
                    case "TRDS4":
                        sql.Append("  select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(" .. [getTRDSDocgenEmailDetails4](@RFQID) ");
                        break;
                }

                // Every mode uses the single @RFQID parameter, so each function must accept
                // exactly one argument.
                parms = new IDbDataParameter[1];
                parms[0] = dbAccess.GetINParameter("@RFQID", sRFQID, DbType.String);

                dt = dbAccess.GetDataTable(sql.ToString(), parms);

                // A non-null table is returned directly. When the accessor yields null, the
                // accessor's rollback and commit calls run, and the method then returns dt, which
                // is null.
                if (dt != null)
                {
                    return dt;
                }
                else
                {
                    dbAccess.RollBackTransaction(true);
                    dbAccess.CommitTransaction(OnErrorAction.RollBack, true);
                }

            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                dbAccess = null;
                parms = null;
                sql = null;
                if (dt != null) dt.Dispose();
            }
            return dt;
        }


        /// <summary>
        /// DB call to save the new upfront value in database on Upfront change request
        /// </summary>
        /// <param name="strRFQID"></param>
        /// <param name="strNewUpfront"></param>
        /// <param name="strNewClientYield"></param>
        /// <returns></returns>
        public bool DB_InsertNewUpfrontDetails(string strRFQID, string strNewUpfront, string strNewClientYield)
        {
            //Fill the data into the table.
            bool blnReturn = false;
            IFINIQDBAccess objIFINIQDBAccess = null;
            IDbDataParameter[] parms;

            try
            {
                objIFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The RFQ ID, new upfront and new client yield are sent as strings. Any numeric
                // conversion therefore happens inside usp_InsertNewUpfrontDetails.
                parms = new IDbDataParameter[4];
                parms[0] = objIFINIQDBAccess.GetINParameter("@RFQID", strRFQID, DbType.String);
                parms[1] = objIFINIQDBAccess.GetINParameter("@NewUpfront", strNewUpfront, DbType.String);
                parms[2] = objIFINIQDBAccess.GetINParameter("@NewClientYield", strNewClientYield, DbType.String);

                // The transaction is opened before the procedure so that an error during execution
                // is rolled back by the accessor.
                objIFINIQDBAccess.BeginTransaction(OnErrorAction.RollBack);

                // The procedure's boolean result becomes the method's return value.
                if (objIFINIQDBAccess.ExecuteStoredProc("usp_InsertNewUpfrontDetails", parms))
                {
                    blnReturn = true;
                }
                else
                {
                    blnReturn = false;
                }
                // The commit runs whether the procedure reported success or failure; only the
                // returned flag tells them apart.
                objIFINIQDBAccess.CommitTransaction(OnErrorAction.RollBack, true);

                return blnReturn;
            }

            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                objIFINIQDBAccess = null;
                parms = null;
            }
        }


        /// <summary>
        /// To Get Moodys Rating for the best PP for displaying in the mail
        /// </summary>
        /// <param name="BestPP"></param>
        /// <returns></returns>
        public DataTable DB_GetMoodysRatingForMail(string BestPP)
        {
            // Fill the data into the table .
            DataTable dt = null;
            StringBuilder sb = null;
            IFINIQDBAccess dbAccess = null;

            try
            {
                dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sb = new StringBuilder();
                dt = new DataTable();




                // Returns the Moody's, S&P and Fitch rating columns from every IssuerCreditRating
                // row whose Price_Provider equals BestPP. No match yields a table with no rows, or
                // whatever the accessor returns for an empty result.
                sb.Append("SELECT MoodysRating, SnPRating, FitchRating FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..IssuerCreditRating ");
                sb.AppendLine(" WHERE Price_Provider = @BestPP ");

                IDbDataParameter[] parms = new IDbDataParameter[1];
                parms[0] = dbAccess.GetINParameter("@BestPP", BestPP, DbType.String);
                dt = dbAccess.GetDataTable(sb.ToString(), parms);

                return dt;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                dbAccess = null;
                sb = null;
            }
        }

        /// <summary>
        /// It will update the KID request flag is 1. It means KID document must be requested
        /// </summary>
        /// <param name="strRFQID"></param>
        /// <param name="PP_Code"></param>
        /// <param name="strLoginId"></param>
        /// <returns></returns>
        internal int DB_UpdateKIDRequestFlag(string strRFQID, string PP_Code, string strLoginId)
        {
            StringBuilder sb = null;

            IFINIQDBAccess objIFINIQDBAccess = null;
            try
            {
                objIFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                // The lookup query and the insert procedure use separate parameter arrays, since
                // they bind different sets of names. Calling ToString on a null argument throws,
                // and the catch below wraps that exception.
                IDbDataParameter[] param = new IDbDataParameter[1];
                IDbDataParameter[] spParam = new IDbDataParameter[3];
                param[0] = objIFINIQDBAccess.GetINParameter("@RFQID", strRFQID.ToString(), DbType.String);

                spParam[0] = objIFINIQDBAccess.GetINParameter("@RFQID", strRFQID.ToString(), DbType.String);
                spParam[1] = objIFINIQDBAccess.GetINParameter("@PP_Code", PP_Code.ToString(), DbType.String);
                spParam[2] = objIFINIQDBAccess.GetINParameter("@loginUserID", strLoginId.ToString(), DbType.String);

                sb = new StringBuilder();
                // TOP 1 reads the document-requested flag of one Fix_Document_map row for the RFQ,
                // so an RFQ with many rows still yields a single value.
                sb.AppendLine("SELECT TOP 1 FDM_DocumentRequestedYN FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Fix_Document_map WITH (NOLOCK)  ");
                sb.AppendLine(" WHERE FDM_RFQ_ID = @RFQID"); ;

                // An empty or null scalar means no value is stored for the RFQ. Only in that case
                // is a KID request inserted.
                string strKIDRequestedorNot = objIFINIQDBAccess.ExecuteStringScalar(sb.ToString(), param, "");
                // Return codes: 0 means the row was inserted through
                // usp_Insert_RFQ_Details_For_KID, 1 means the procedure reported failure, and 2
                // means a value already exists. For code 2 nothing is written, whatever that value
                // is, so even an "N" flag returns 2.
                if (strKIDRequestedorNot == "" || strKIDRequestedorNot == null)
                {
                    if (objIFINIQDBAccess.ExecuteStoredProc("usp_Insert_RFQ_Details_For_KID", spParam))
                    {
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                    return 2;
            }
            catch (Exception exp)
            {
                // The exception is wrapped with the method name, and the original is kept as the
                // inner exception for tracing.
                throw new Exception("Error occurred at DB_UpdateKIDRequestFlag : " + exp.Message, exp);
            }
            finally
            {
                objIFINIQDBAccess = null;
                sb = null;
            }
        }

        /// <summary>
        /// It will get data from DocGenTracking table basing on RFQ ID which is used to get KID PDF File from Service storage
        /// </summary>
        /// <param name="strRFQID"></param>
        /// <param name="EventName"></param>
        /// <returns></returns>
        internal DataTable DB_Get_DocGen_PDFFiles_forKID(string strRFQID,string EventName)
        {
            IFINIQDBAccess objIFINIQDBAccess = null;

            try
            {
                objIFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] parms = new IDbDataParameter[2];
                // The RFQ ID and event name are passed to usp_Get_EQC_Docs_DockGenTracking. The
                // procedure's table, listing document-generation records, is returned unchanged.
                parms[0] = objIFINIQDBAccess.GetINParameter("@RFQ_ID", strRFQID, DbType.String);
                parms[1] = objIFINIQDBAccess.GetINParameter("csvEvent_Code", EventName, DbType.String);

                return objIFINIQDBAccess.GetDataTableFromStProc("usp_Get_EQC_Docs_DockGenTracking", parms);
            }
            catch (Exception exp)
            {
                throw new Exception("Error occurred at DB_Get_DocGen_PDFFiles_forKID : " + exp.Message, exp);
            }
            finally
            {
                objIFINIQDBAccess = null;
            }
        }

        /// <summary>
        /// It will check whether the KID already downloaded from service or not
        /// </summary>
        /// <param name="strRFQID"></param>
        /// <returns></returns>
        internal DataTable DB_CheckKIDDocumentRequested(string strRFQID)
        {
            IFINIQDBAccess objIFINIQDBAccess = null;

            try
            {
                objIFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] parms = new IDbDataParameter[1];
                parms[0] = objIFINIQDBAccess.GetINParameter("@RFQ_ID", strRFQID, DbType.String);

                // The procedure's table is returned as is. Deciding whether the KID was already
                // requested or downloaded is left to the caller reading its rows.
                return objIFINIQDBAccess.GetDataTableFromStProc("usp_Check_KID_Requested", parms);
            }
            catch (Exception exp)
            {
                throw new Exception("Error occurred at DB_CheckKIDDocumentRequested : " + exp.Message, exp);
            }
            finally
            {
                objIFINIQDBAccess = null;
            }
        }

        /// <summary>
        /// Get the Time Zone offset value to apply to the GMT time
        /// </summary>
        /// <param name="BookingCenterEntityID">Select the Booking Center Entity ID</param>
        /// <returns>Time Zone offset for the GMT Time</returns>
        public double DB_GetTimeZoneOffset(int BookingCenterEntityID)
        {
            double TimeZoneDifference = 0;
            StringBuilder sb = null;
            IFINIQDBAccess dbAccess = null;

            try
            {
                dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sb = new StringBuilder();

                sb.AppendLine("SELECT CT_TimeZone_Difference FROM " + PELRORIO_DBN.Instance().CommonDBName + "..CBLocalTimeZone WITH (NOLOCK) ");
                sb.AppendLine(" WHERE CT_BC_Entity_Id = @BookingCenterEntityID");

                IDbDataParameter[] parms = new IDbDataParameter[1];
                // The entity ID is passed as a string but typed Int32, so the accessor converts it
                // when binding.
                parms[0] = dbAccess.GetINParameter("@BookingCenterEntityID", BookingCenterEntityID.ToString(), DbType.Int32);
                try
                {
                    TimeZoneDifference = Convert.ToDouble(dbAccess.ExecuteStringScalar(sb.ToString(), parms, ""));
                }
                catch
                {
                    TimeZoneDifference = 0;
                }
                return TimeZoneDifference;
            }
            catch (Exception exp)
            {
                // Only failures outside the scalar read reach this handler, such as creating the
                // accessor.
                throw new Exception("Error occurred at DB_GetTimeZoneOffset : " + exp.Message, exp);
            }
            finally
            {
                dbAccess = null;
                sb = null;
            }
        }



        /// <summary>
        /// Calls the table-valued function Fun_CheckMaxMatutityDateExpiryDateChange with the expiry
        /// and maturity dates, the holiday currency, the share and the exchange. All are passed as
        /// strings, so any date parsing happens in SQL. The function's table is returned.
        /// </summary>
        public DataTable DB_CheckMaxMatutityDateExpiryDateChange(string sExpiryDate,string sMaturityDate,string sQuantoCcy,string sShare,string Exchange)
        {
            // Fill the data into the table .
            DataTable dt = null;
            StringBuilder sb;
            IFINIQDBAccess dbAccess = null;
            IDbDataParameter[] parms;

            try
            {
                dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sb = new StringBuilder();
                parms = new IDbDataParameter[5];
                parms[0] = dbAccess.GetINParameter("@Expiry_Date", sExpiryDate, DbType.String);
                parms[1] = dbAccess.GetINParameter("@Matutity_Date", sMaturityDate, DbType.String);
                // The quanto currency is bound as the holiday currency, so holidays are looked up
                // for that currency.
                parms[2] = dbAccess.GetINParameter("@HolidayCcy", sQuantoCcy, DbType.String);
                parms[3] = dbAccess.GetINParameter("@sShare", sShare, DbType.String);
                parms[4] = dbAccess.GetINParameter("@Exchange", Exchange, DbType.String);

                sb.Append("  select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(" .. [Fun_CheckMaxMatutityDateExpiryDateChange](@Expiry_Date,@Matutity_Date,@HolidayCcy,@sShare,@Exchange)");

                dt = dbAccess.GetDataTable(sb.ToString(), parms);

                return dt;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                dbAccess = null;
                sb = null;
                parms = null;
                if (dt != null) dt.Dispose();
            }
        }

        /// <summary>
        /// Runs usp_Check_Price_Response_Multiple_New with the request ID and timeout string, and
        /// returns its table of price responses.
        /// </summary>
        public DataTable DB_CheckForAsyncPriceResponsewithMail_Rewrite(string strQuote_ID, string strTimeout)
        {
            //Fill the data into the table.
            DataTable dt = null;
            IDbDataParameter[] parms = null;
            IFINIQDBAccess dbAccess = null;

            try
            {
                parms = new IDbDataParameter[3];
                dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parms[0] = dbAccess.GetINParameter("@RFQ_Request_ID", strQuote_ID, DbType.String);
                parms[1] = dbAccess.GetINParameter("@timeout", strTimeout, DbType.String);
                dt = dbAccess.GetDataTableFromStProc("usp_Check_Price_Response_Multiple_New", parms);
              
                return dt;
            }

            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                parms = null;
                dbAccess = null;
                if (dt != null) dt.Dispose();
            }
        }


        /// <summary>
        /// Runs the same procedure with the same two parameters as the price variant, so for equal
        /// inputs it returns the same rows.
        /// </summary>
        public DataTable DB_CheckForAsyncStrikeResponsewithMail_Rewrite(string strQuote_ID, string strTimeout)
        {
            //Fill the data into the table.
            DataTable dt = null;
            IFINIQDBAccess dbAccess = null;
            IDbDataParameter[] parms = null;

            try
            {
                dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                
                parms = new IDbDataParameter[3];
                parms[0] = dbAccess.GetINParameter("@RFQ_Request_ID", strQuote_ID, DbType.String);
                parms[1] = dbAccess.GetINParameter("@timeout", strTimeout, DbType.String);               

                dt = dbAccess.GetDataTableFromStProc("usp_Check_Price_Response_Multiple_New", parms);
              
                return dt;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                if (dt != null) dt.Dispose();
                parms = null;
                dbAccess = null;              
            }
        }

        /// <summary>
        /// Also runs usp_Check_Price_Response_Multiple_New with the same parameters, so the coupon,
        /// strike and price checks are interchangeable at the database level.
        /// </summary>
        public DataTable DB_CheckForAsyncCouponResponsewithMail_rewrite(string strQuote_ID, string strTimeout)
        {
            DataTable dt = null;
            IFINIQDBAccess dbAccess = null;
            IDbDataParameter[] parms = null;

            try
            {
                dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                
                parms = new IDbDataParameter[3];
                parms[0] = dbAccess.GetINParameter("@RFQ_Request_ID", strQuote_ID, DbType.String);
                parms[1] = dbAccess.GetINParameter("@timeout", strTimeout, DbType.String);              

                dt = dbAccess.GetDataTableFromStProc("usp_Check_Price_Response_Multiple_New", parms);              
                
                return dt;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                parms = null;
                dbAccess = null;
                if (dt != null) dt.Dispose();
            }
        }


        /// <summary>
        /// Saves default settings, sent as an XML string, for an entity, login, application and
        /// setting type through usp_Insert_DRAFCN_DefaultSettings. It returns true after a commit,
        /// or false after an explicit rollback. A null XML argument throws at ToString.
        /// </summary>
        public bool DB_Insert_DRAFCN_DefaultSettings(string o_strXMLNote_DefaultValues, string Entity_ID, string Login_Id, string Application_ID, string Setting_Type, string Created_By)
        {
            IDataParameter[] parms = null;
            StringBuilder strSQL;
            IFINIQDBAccess dbAccess = null;

            try
            {
                parms = new IDataParameter[7];
                strSQL = new StringBuilder();
                dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parms[0] = dbAccess.GetINParameter("@xmlDefaultSettings", o_strXMLNote_DefaultValues.ToString(), DbType.String);
                parms[1] = dbAccess.GetINParameter("@Entity_Id", Entity_ID, DbType.String);
                parms[2] = dbAccess.GetINParameter("@Login_Id", Login_Id, DbType.String);
                parms[3] = dbAccess.GetINParameter("@Application_ID", Application_ID, DbType.String);
                parms[4] = dbAccess.GetINParameter("@Setting_Type", Setting_Type, DbType.String);
                parms[5] = dbAccess.GetINParameter("@Created_By", Created_By, DbType.String);

                // The transaction is begun after all parameters are built, so a parameter error
                // never leaves a transaction open.
                dbAccess.BeginTransaction(OnErrorAction.RollBack);
                if (dbAccess.ExecuteStoredProc("usp_Insert_DRAFCN_DefaultSettings", parms))
                {
                    dbAccess.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    dbAccess.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                dbAccess = null;
                strSQL = null;
                parms = null;
            }
        }




        /// <summary>
        /// Purpose- To get the Share Details for Each Exchange
        /// </summary>
        /// <param name="exchange"></param>
        /// <returns></returns>
        public DataTable DB_ExchangeShare_Related_Details_json(string exchange)
        {
            StringBuilder sbOutput = null;

            IFINIQDBAccess dbAccess = null;

            DataTable dtValue = null;

            DataTable dtShare = null;

            DataTable dt = null;

            try
            {

                sbOutput = new StringBuilder();

                // Uses the definition-database accessor, because TRDS_Stock_Data is read from
                // DefinitionDBName.
                dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                // The result schema repeats the four TRDS_Stock_Data columns by name, and Merge
                // below relies on those names matching.
                dtValue = new DataTable();
                dtValue.Columns.Add(new DataColumn("Code", typeof(string)));
                dtValue.Columns.Add(new DataColumn("Last60DayHistVolatility_Curr", typeof(double)));
                dtValue.Columns.Add(new DataColumn("Last1YearHigh_value", typeof(double)));
                dtValue.Columns.Add(new DataColumn("Last1YearLow_Value", typeof(double)));


                string strShare = null;

                // Db_Get_Share_Details("EQ", exchange) supplies the shares. The "code" column of
                // each row drives one query, so N shares cost N round trips.
                dtShare = Db_Get_Share_Details("EQ", exchange);

                foreach (DataRow strdtShare in dtShare.Rows)
                {
                    strShare = strdtShare["code"].ToString();

                    // The builder is cleared on each pass so that each iteration sends one query
                    // with a fresh @Code.
                    sbOutput.Clear();
                    sbOutput.Append("Select Code,Last60DayHistVolatility_Curr, Last1YearHigh_value, Last1YearLow_Value from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..TRDS_Stock_Data ");
                    sbOutput.Append("where Code = @Code");

                    IDbDataParameter[] parms = new IDbDataParameter[1];
                    parms[0] = dbAccess.GetINParameter("@Code", strShare, DbType.String);

                    dt = dbAccess.GetDataTable(sbOutput.ToString(), parms);

                    // A null or empty result is replaced by a placeholder row holding just the
                    // code. Every share from the list therefore appears in the output; for
                    // example, share "ABC" with no stock data gives ("ABC", null, null, null).
                    if (dt != null)
                    {
                        if (dt.Rows.Count > 0)
                        {

                        }
                        else
                        {
                            dt = new DataTable();
                            dt.Columns.Add(new DataColumn("Code", typeof(string)));
                            dt.Columns.Add(new DataColumn("Last60DayHistVolatility_Curr", typeof(double)));
                            dt.Columns.Add(new DataColumn("Last1YearHigh_value", typeof(double)));
                            dt.Columns.Add(new DataColumn("Last1YearLow_Value", typeof(double)));

                            dt.Rows.Add(strShare, null, null, null);
                        }

                    }
                    else
                    {
                        dt = new DataTable();
                        dt.Columns.Add(new DataColumn("Code", typeof(string)));
                        dt.Columns.Add(new DataColumn("Last60DayHistVolatility_Curr", typeof(double)));
                        dt.Columns.Add(new DataColumn("Last1YearHigh_value", typeof(double)));
                        dt.Columns.Add(new DataColumn("Last1YearLow_Value", typeof(double)));

                        dt.Rows.Add(strShare, null, null, null);
                    }

                    // With no primary key on dtValue, Merge appends each table's rows rather than
                    // matching them. A code with several stock rows therefore appears several
                    // times.
                    dtValue.Merge(dt);
                }



                return dtValue;


            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                dbAccess = null;
                sbOutput = null;
                if (dtValue != null) dtValue.Dispose();
                if (dtShare != null) dtShare.Dispose();
                if (dt != null) dt.Dispose();



            }

        }


        /// <summary>
        /// Builds in memory, with no database call, a single-column list of six notional labels for
        /// the currency. JPY, HKD and GBP have their own ladders. The comparison is case-sensitive,
        /// so "jpy", null and any other code get the default ladder.
        /// </summary>
        public DataTable DB_Get_Notional_By_Ccy(string CurrencyName)
        {
            DataTable dt = null;
            DataRow drnotion = null;
            DataRow drnotion1 = null;
            DataRow drnotion2 = null;
            DataRow drnotion3 = null;
            DataRow drnotion4 = null;
            DataRow drnotion5 = null;

            try
            {
                dt = new DataTable();
                drnotion = dt.NewRow();
                drnotion1 = dt.NewRow();
                drnotion2 = dt.NewRow();
                drnotion3 = dt.NewRow();
                drnotion4 = dt.NewRow();
                drnotion5 = dt.NewRow();

                // Columns.Add with only a name creates a string column, so the notionals are
                // display labels such as "250K" rather than numbers.
                dt.Columns.Add("Notional");

                if (CurrencyName == "JPY")
                {

                    // Each ladder lists its six labels in ascending amount, and rows are added in
                    // that order, so callers get them smallest first.
                    drnotion[0] = "40M";
                    drnotion1[0] = "50M";
                    drnotion2[0] = "80M";
                    drnotion3[0] = "100M";
                    drnotion4[0] = "150M";
                    drnotion5[0] = "200M";


                    dt.Rows.Add(drnotion);
                    dt.Rows.Add(drnotion1);
                    dt.Rows.Add(drnotion2);
                    dt.Rows.Add(drnotion3);
                    dt.Rows.Add(drnotion4);
                    dt.Rows.Add(drnotion5);

                }
                else if (CurrencyName == "HKD")
                {
                    drnotion[0] = "4M";
                    drnotion1[0] = "5M";
                    drnotion2[0] = "7M";
                    drnotion3[0] = "10M";
                    drnotion4[0] = "12M";
                    drnotion5[0] = "15M";

                    dt.Rows.Add(drnotion);
                    dt.Rows.Add(drnotion1);
                    dt.Rows.Add(drnotion2);
                    dt.Rows.Add(drnotion3);
                    dt.Rows.Add(drnotion4);
                    dt.Rows.Add(drnotion5);             


                }
                else if (CurrencyName == "GBP")
                {

                    drnotion[0] = "200K";
                    drnotion1[0] = "500K";
                    drnotion2[0] = "750K";
                    drnotion3[0] = "1M";
                    drnotion4[0] = "2M";
                    drnotion5[0] = "5M";

                    dt.Rows.Add(drnotion);
                    dt.Rows.Add(drnotion1);
                    dt.Rows.Add(drnotion2);
                    dt.Rows.Add(drnotion3);
                    dt.Rows.Add(drnotion4);
                    dt.Rows.Add(drnotion5);
                }
                else
                {
                    // This ladder applies to every currency not named above, from 250K up to 10M.
                    drnotion[0] = "250K";
                    drnotion1[0] = "500K";
                    drnotion2[0] = "1M";
                    drnotion3[0] = "2M";
                    drnotion4[0] = "5M";
                    drnotion5[0] = "10M";

                    dt.Rows.Add(drnotion);
                    dt.Rows.Add(drnotion1);
                    dt.Rows.Add(drnotion2);
                    dt.Rows.Add(drnotion3);
                    dt.Rows.Add(drnotion4);
                    dt.Rows.Add(drnotion5);
                }

                return dt;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                if (dt != null) dt.Dispose();
            }
        }
}
}
