/*
 * Reads and writes bond note data through database accessors, covering several tasks: visit and
 * like counts, issuer ids, lookup lists for FX assets, yield curves and rate indices, coupon and
 * call dates from a stored procedure, deletion of a note's rows, rule schedules, and generated
 * document images. Each method gets an accessor from PELRORIO_DB_FACTORY for the common database
 * name and keeps it in the shared oConn member. It builds SQL text that names tables through
 * PELRORIO_DBN database names, binds the caller's values as parameters, and runs the text. Methods
 * with a finally block clear the shared members afterward. A failure is logged under the method's
 * name and rethrown wrapped in PelroRioServiceException.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Services.Bonds.DataContract;
#endregion

namespace PelroRio.Services.Bonds.DBProvider
{
    internal partial class DB_PelroRio_Bond_Maintenance
    {
        #region DB_Get_Visit_Likes_Count
        /// <summary>
        /// Returns one row holding the summed visits and likes across every Product_Likes row for
        /// the note, with a NULL count treated as 0. An aggregate without GROUP BY still yields a
        /// row when nothing matches, but SUM over no rows is NULL, so both columns then come back
        /// as DBNull rather than 0.
        /// </summary>
        public DataTable DB_Get_Visit_Likes_Count(string Note_Master_Id)
        {
            // The builder goes into the shared SQL member, which the finally block sets back to
            // null.
            SQL = new StringBuilder();
            DataTable dtdummy = new DataTable("DUMMY");
            IDbDataParameter[] oParams = new IDbDataParameter[2];
            DataTable dt = new DataTable("DUMMY");
            try
            {               
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT SUM(ISNULL(PL.Number_Of_Visits,0)) [Total Visits],SUM(ISNULL(PL.Number_Of_Likes,0)) [Total Likes] FROM ");
                // Only the table name is joined in from the configured database name; the note id
                // travels as a bound parameter.
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + " ..[Product_Likes] PL " + DB_Com_Methods.WNLC() + " Where Note_Master_Id=@Note_Master_Id ");
                oParams[0] = oConn.GetINParameter("@Note_Master_Id", Note_Master_Id, DbType.String);
                // The placeholder table created above is replaced by the one the accessor returns.
                dt = oConn.GetDataTable(SQL.ToString(), oParams);
                return dt;
            }
            catch (Exception exp)
            {
                // The log line carries the method name and the exception message, and the wrapped
                // exception keeps the original as its cause.
                oLogger.LogErrorMessage("Error in function 'DB_Get_Visit_Likes_Count' " + exp.Message);
                throw new PelroRioServiceException(exp);
            }
            finally
            {
                // This runs after the return as well as after the throw, so the instance holds no
                // accessor or builder between calls.
                oConn = null;
                SQL = null;
                oParams = null;
            }
        }
        #endregion

        #region DB_ChkLike_Dislike_Products
        /// <summary>
        /// Looks up this login's detail row for the note joined to the note's Product_Likes row,
        /// and adds a Like/Dislike text column to the result. When the visit count in the first row
        /// is blank, it also inserts a new Product_Likes row and a 'V' detail row for the login.
        /// The returned table is the first lookup's table, so the rows inserted here are not part
        /// of it.
        /// </summary>
        public DataTable DB_ChkLike_Dislike_Products(string Note_Master_Id, string I_Login_Id)
        {
            SQL = new StringBuilder();
            DataTable dtdummy = new DataTable("DUMMY");
            IDbDataParameter[] oParams = new IDbDataParameter[2];
            DataTable dt = new DataTable("DUMMY");
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT PLD.Type_VL,PL.Number_Of_Visits [Total Visits],PL.Number_Of_Likes [Total Likes] FROM ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + " ..[Product_Likes] PL " + DB_Com_Methods.WNLC() + " ");
                // Product_Likes and Product_Like_Details are joined through PL_ID, so a login with
                // no detail row for the note gives an empty table.
                SQL.AppendLine(" ,Product_Like_Details PLD " + DB_Com_Methods.WNLC() + " where PL.PL_ID=PLD.PL_ID ");
                SQL.AppendLine(" And Note_Master_Id=@Note_Master_Id and Login_ID=@I_Login_Id ");
                oParams[0] = oConn.GetINParameter("@Note_Master_Id", Note_Master_Id, DbType.String);
                oParams[1] = oConn.GetINParameter("@I_Login_Id", I_Login_Id, DbType.String);
                dt = oConn.GetDataTable(SQL.ToString(), oParams);                
                // With no matching rows the table is returned unchanged, without the Like/Dislike
                // column and without any insert.
                if (dt.Rows.Count > 0)
                {
                    // Column 0 is Type_VL, so only a value reading "L" after trimming and
                    // upper-casing, such as "l ", counts as liked. Any other value, including
                    // DBNull, which turns into "", counts as not liked. Only the first row
                    // receives text; any later rows hold null in the new column.
                    if (dt.Rows[0][0].ToString().Trim().ToUpper() == "L")
                    {
                        dt.Columns.Add("Like/Dislike");
                        dt.Rows[0]["Like/Dislike"] = ("Alreday Liked");
                    }
                    else
                    {
                        dt.Columns.Add("Like/Dislike");
                        dt.Rows[0]["Like/Dislike"] = ("Not Liked Yet");
                    }
                    // Column 1 is Number_Of_Visits. A NULL count arrives as DBNull rather than
                    // null, and its string is empty, so the second test is the one that sends a
                    // NULL count into this branch.
                    if ((dt.Rows[0][1] == null) || dt.Rows[0][1].ToString().Trim() == "")
                    {
                        // The shared builder is emptied so that the same member can carry the
                        // insert statements.
                        SQL.Remove(0, SQL.Length);
                        SQL.AppendLine(" Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Likes " + DB_Com_Methods.WRLC() + "(Note_Master_ID,Number_Of_Visits,Number_Of_Likes) values( ");
                        // The new row's visit count comes from GetNextValue for
                        // Product_Likes.Number_Of_Visits and is written into the text as a
                        // literal; the likes column starts as NULL.
                        SQL.AppendLine(" @Note_Master_Id," + GetNextValue("Product_Likes", "Number_Of_Visits").ToString() + ",NULL)");
                        // A separate array is used here because the parent insert binds only the
                        // note id.
                        IDbDataParameter[] oInsertParams = new IDbDataParameter[1];
                        oInsertParams[0] = oConn.GetINParameter("@Note_Master_Id", Note_Master_Id, DbType.String);
                        // The detail insert runs only when the parent insert reports success, and
                        // its own result does not change what the method returns.
                        if (oConn.ExecuteSQL(SQL.ToString(), oInsertParams))
                        {
                            SQL.Remove(0, SQL.Length);
                            SQL.AppendLine(" Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Like_Details " + DB_Com_Methods.WRLC() + " (PL_Id,Login_Id,Type_VL,Last_Visit) values( ");
                            // The detail row is linked to the parent through the highest PL_Id for
                            // this note, not through an id returned by the insert. The login is
                            // trimmed here, but it is not trimmed in the lookup above.
                            SQL.AppendLine(" (SELECT MAX(PL_Id) FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Likes WHERE Note_Master_ID=@Note_Master_Id),@I_Login_Id,'V',getdate())");
                            IDbDataParameter[] oDetailParams = new IDbDataParameter[2];
                            oDetailParams[0] = oConn.GetINParameter("@I_Login_Id", I_Login_Id.Trim(), DbType.String);
                            oDetailParams[1] = oConn.GetINParameter("@Note_Master_Id", Note_Master_Id, DbType.String);
                            oConn.ExecuteSQL(SQL.ToString(), oDetailParams);
                        }
                    }
                }
                return dt;
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage("Error in function 'DB_ChkLike_Dislike_Products' " + exp.Message);
                throw new PelroRioServiceException(exp);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oParams = null;
            }
        }
        #endregion

        #region DB_Get_Issuer_ID
        /// <summary>
        /// Returns the highest Issuer_Id whose Issuer_Code equals the given value, as text. MAX
        /// over no rows is NULL, and ISNULL turns that into 4, so an unknown code returns "4"
        /// rather than an empty string.
        /// </summary>
        public string DB_Get_Issuer_ID(string IssuerName)
        {
            SQL = new StringBuilder();
            IDbDataParameter[] oParams = new IDbDataParameter[2];
            string issuerid = string.Empty;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select ISNULL(MAX(Issuer_Id),4) as id from  " + PELRORIO_DBN.Instance().CommonDBName + "..Issuer_Master " + DB_Com_Methods.WNLC() + " where Issuer_Code=@IssuerName  ");
                oParams[0] = oConn.GetINParameter("@IssuerName", IssuerName, DbType.String);
                // The scalar result is converted with ToString. The ISNULL default means the query
                // itself always produces a value.
                issuerid = oConn.ExecuteScalar(SQL.ToString(), oParams, "").ToString();
                // Given that default, this branch returns an empty string only when the accessor
                // hands back an empty value.
                if (issuerid != "")
                {
                    return issuerid;
                }
                return "";
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Issuer_ID' " + exp.Message);
                throw new PelroRioServiceException(exp);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oParams = null;
            }
        }
        #endregion

        #region Get_Underlying_Asset
        /// <summary>
        /// Lists LongName and Code for active FX assets, sorted by Code, and takes no parameters.
        /// The accessor is opened for the common database, while the table name is qualified with
        /// the definition database name, so the three-part name decides which database is read.
        /// </summary>
        public DataTable Get_Underlying_Asset()
        {
            SQL = new StringBuilder();
            DataTable dtdummy = new DataTable("DUMMY");
            IDbDataParameter[] oParams = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT LongName, Code FROM ");
                // ActivationFlag = 1 and TypeAsset = 'FX' are fixed in the text, so inactive or
                // non-FX assets never appear.
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef " + DB_Com_Methods.WNLC() + "  WHERE ActivationFlag = 1 and TypeAsset='FX' order by Code asc   ");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Underlying_Asset' " + exp.Message);
                throw new PelroRioServiceException(exp);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        #region DB_fill_YieldCurve
        /// <summary>
        /// Returns each distinct Curve_Name from Curve_Index_Mapping in the rates database. There
        /// is no ORDER BY, so the row order is whatever the server gives.
        /// </summary>
        public DataTable DB_fill_YieldCurve()
        {
            SQL = new StringBuilder();
            DataTable dtdummy = new DataTable("DUMMY");
            IDbDataParameter[] oParams = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT distinct(Curve_Name) from");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().RatesDBName + "..Curve_Index_Mapping " + DB_Com_Methods.WNLC());
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage("Error in function 'DB_fill_YieldCurve' " + exp.Message);
                throw new PelroRioServiceException(exp);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        #region DB_fillFloatingRateIndex
        /// <summary>
        /// Returns the Index_Name rows mapped to one curve in the same mapping table, so a name
        /// from DB_fill_YieldCurve selects that curve's indices. An unknown name gives an empty
        /// table.
        /// </summary>
        public DataTable DB_fillFloatingRateIndex(string strYieldCurve)
        {
            SQL = new StringBuilder();
            DataTable dtdummy = new DataTable("DUMMY");
            IDbDataParameter[] oParams = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT Index_Name  from");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().RatesDBName + "..Curve_Index_Mapping " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" where Curve_Name=@strYieldCurve  ");
                oParams[0] = oConn.GetINParameter("@strYieldCurve", strYieldCurve, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), oParams);
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage("Error in function 'DB_fillFloatingRateIndex' " + exp.Message);
                throw new PelroRioServiceException(exp);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oParams = null;
            }
        }
        #endregion

        #region DB_Update_Next_Last_CouponDate
        /// <summary>
        /// Calls USP_GET_Bond_Schedule_Dates_New with the note id and the settlement date as text.
        /// It copies the procedure's ten output values into a new PelroRio_Get_Coupon_dates and
        /// returns it.
        /// </summary>
        public PelroRio_Get_Coupon_dates DB_Update_Next_Last_CouponDate(string settlmentDate, string Note_master_Id)
        {
            SQL = new StringBuilder();
            DataTable dtdummy = new DataTable("DUMMY");
            // Positions 0 and 1 hold the inputs and positions 2 to 11 the outputs; the indices
            // read below must stay in step with these slots.
            IDbDataParameter[] oParams = new IDbDataParameter[12];
            PelroRio_Get_Coupon_dates oGetCoupnDates = new PelroRio_Get_Coupon_dates();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParams[0] = oConn.GetINParameter("@Note_ID", Note_master_Id, DbType.String);
                oParams[1] = oConn.GetINParameter("@Settlement_Date", settlmentDate, DbType.String);
                // Every output is declared with size 30. Dates are typed DateTime, while the call
                // prices and the status are typed as strings.
                oParams[2] = oConn.GetOUTParameter("@O_Last_Coupon_Date", 30, DbType.DateTime);
                oParams[3] = oConn.GetOUTParameter("@O_Next_Coupon_Date", 30, DbType.DateTime);
                oParams[4] = oConn.GetOUTParameter("@O_Last_Call_Date", 30, DbType.DateTime);
                oParams[5] = oConn.GetOUTParameter("@O_Next_Call_Date", 30, DbType.DateTime);
                oParams[6] = oConn.GetOUTParameter("@O_Next_Par_Date", 30, DbType.DateTime);
                oParams[7] = oConn.GetOUTParameter("@O_Last_Call_Price", 30, DbType.String);
                oParams[8] = oConn.GetOUTParameter("@O_Next_Call_Price", 30, DbType.String);
                oParams[9] = oConn.GetOUTParameter("@O_ExDiv_Date", 30, DbType.DateTime);
                oParams[10] = oConn.GetOUTParameter("@record_date", 30, DbType.DateTime);
                oParams[11] = oConn.GetOUTParameter("@O_Status", 30, DbType.String);
                // If the procedure call returns false, the caller gets a PelroRio_Get_Coupon_dates
                // with all members at their defaults and no error.
                if (oConn.ExecuteStoredProc("USP_GET_Bond_Schedule_Dates_New", oParams))
                {
                    // Each date output is passed through ToString before Core_Date.PelroRioDate,
                    // so a null output reaches it as an empty string.
                    oGetCoupnDates.Last_Coupon_Date = Core_Date.PelroRioDate(oParams[2].Value.ToString());
                    oGetCoupnDates.Next_Coupon_Date = Core_Date.PelroRioDate(oParams[3].Value.ToString());
                    oGetCoupnDates.Last_Call_Date = Core_Date.PelroRioDate(oParams[4].Value.ToString());
                    oGetCoupnDates.Next_Call_Date = Core_Date.PelroRioDate(oParams[5].Value.ToString());
                    oGetCoupnDates.Next_Par_Date = Core_Date.PelroRioDate(oParams[6].Value.ToString());
                    // Slot 8 is @O_Next_Call_Price and slot 7 is @O_Last_Call_Price, so reading
                    // them in this order still pairs each value with its own member. The prices
                    // stay as text and are not parsed.
                    oGetCoupnDates.Next_Call_Price = oParams[8].Value.ToString();
                    oGetCoupnDates.Last_Call_Price = oParams[7].Value.ToString();
                    oGetCoupnDates.ExDiv_Date = Core_Date.PelroRioDate(oParams[9].Value.ToString());
                    oGetCoupnDates.record_date = Core_Date.PelroRioDate(oParams[10].Value.ToString());
                    // The status text from the procedure is passed through unchanged for the
                    // caller to interpret.
                    oGetCoupnDates.O_Status = oParams[11].Value.ToString();
                }
                return oGetCoupnDates;
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Update_Next_Last_CouponDate' " + exp.Message);
                throw new PelroRioServiceException(exp);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oParams = null;
            }
        }
        #endregion

        #region DB_Delete_bonds
        public bool DB_Delete_bonds(string Template_Name, string Template_Sr_No, string Note_master_id)
        {
            SQL = new StringBuilder();
            IDbDataParameter[] oParams = new IDbDataParameter[2];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParams[0] = oConn.GetINParameter("@Note_master_id", Note_master_id, DbType.String);
               
                SQL.AppendLine("DELETE  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master " + DB_Com_Methods.WNLC() + " where Note_Master_Id=@Note_master_id;");
                SQL.AppendLine("DELETE  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_MTM_Price " + DB_Com_Methods.WNLC() + " where NMP_Note_Master_Id=@Note_master_id; ");
                // The template name becomes a bracketed table name: null turns into an empty name
                // and each ] is doubled, so a]b is written as [a]]b]. Rows in that table are
                // matched where SR_NO equals the note id.
                SQL.AppendLine("DELETE  FROM " + PELRORIO_DBN.Instance().CommonDBName + ".FinIQAPP.[" + (Template_Name ?? string.Empty).Replace("]", "]]") + "] " + DB_Com_Methods.WNLC() + " where SR_NO=@Note_master_id");
                SQL.AppendLine(" DELETE  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_price " + DB_Com_Methods.WNLC() + " where Note_ID=@Note_master_id; ");
                               
                if (oConn.ExecuteSQL(SQL.ToString(), oParams))
                {
                    return true;
                }
                return false;
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Delete_bonds' " + exp.Message);
                throw new PelroRioServiceException(exp);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oParams = null;
            }
        }
        #endregion

        #region DB_Get_Rule_Master
        /// <summary>
        /// Returns the note's Rule_Master rows, renamed for display and ordered by RM_Id, that
        /// still have at least one schedule with a null or empty RS_Status. It returns null rather
        /// than an empty table when none qualify, so callers must check for null.
        /// </summary>
        public DataTable DB_Get_Rule_Master(string Note_Master_Id)
        {
            SQL = new StringBuilder();
            DataTable dt = new DataTable("DUMMY");
            IDbDataParameter[] oParams = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" select rm_id, RM_Action_Class as EventName, RM_Description as Description, RM_Frequency as Freq, RM_Pre_Days as Offset_Days, RM_Start_Date as StartDate, RM_End_Date as EndDate, RM_Active_YN ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master " + DB_Com_Methods.WNLC());
                // The EXISTS subquery links schedules to their rule through rm_id = RS_RM_Id. A
                // rule whose schedules all carry a status, or which has no schedules, is therefore
                // left out.
                SQL.AppendLine(" WHERE exists  (SELECT RS_RM_Id"); 
                SQL.AppendLine("	FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE (" );
                SQL.AppendLine("		RS_Status IS NULL OR RS_Status = ''" );
                SQL.AppendLine("	) AND rm_id=RS_RM_Id) ");
               
                SQL.AppendLine(" And RM_Note_Master_ID =@note_master_id  order by RM_Id ");
                oParams[0] = oConn.GetINParameter("@Note_Master_Id", Note_Master_Id, DbType.String);
                dt = oConn.GetDataTable(SQL.ToString(), oParams);
                if (dt.Rows.Count > 0)
                {
                    return dt;
                }
                return null;
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Rule_Master' " + exp.Message);
                throw new PelroRioServiceException(exp);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oParams = null;
            }
        }
        #endregion

        #region DB_Get_Schedule_Details
        /// <summary>
        /// Joins Rule_Schedule to Rule_Master for the note, keeping only schedules with a null or
        /// empty RS_Status, ordered by rule id and then action class. The rule-master argument acts
        /// only as a switch: when it is null no query text is built, and the accessor receives an
        /// empty string.
        /// </summary>
        public DataTable DB_Get_Schedule_Details(string Note_Master_Id, PelroRio_Get_Rule_Master objRuleMaster)
        {
            SQL = new StringBuilder();
            DataTable dtlMain = new DataTable("DUMMY");
            IDbDataParameter[] oParams = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                if (objRuleMaster != null)
                {
                    SQL.AppendLine(" Select  RM_Action_Class as Event, RS.RS_Schedule_Date as [Schedule Date], RS.RS_Schedule_PreDate as [Payment Date],coupon_Type,  ");
                    SQL.AppendLine(" RS.RS_Accrual_StartDate as [Period Start Date], RS.RS_Accrual_EndDate as [Period End Date], RS_Id,  ");
                    SQL.AppendLine(" RS_Active_YN,RS_Remarks, RS_Misc1, RS_Misc2,RS_Misc3  from " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule RS " + DB_Com_Methods.WNLC() + ",");
                    SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master RM " + DB_Com_Methods.WNLC());
                    // The status test matches the one in DB_Get_Rule_Master, so these schedules
                    // belong to the rules that method returns.
                    SQL.AppendLine(" where RM.RM_Note_Master_ID =@note_master_id and (	RS_Status IS NULL OR RS_Status = ''	)");
                    SQL.AppendLine("  And RS.RS_RM_Id = RM.RM_Id order by RM.RM_Id,RM.RM_Action_Class ");
                }
                oParams[0] = oConn.GetINParameter("@Note_Master_Id", Note_Master_Id, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), oParams);
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Schedule_Details' " + exp.Message);
                throw new PelroRioServiceException(exp);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oParams = null;
            }
        }
        #endregion

        #region DB_Get_File
        /// <summary>
        /// Loads generated document images in two steps. First it reads DocGen_Tracking for the
        /// reference and the DGT id, then it reads DocGen_Tracking_Image rows joined to
        /// DocGen_Tracking for the ids found. A reference written as "ref:flag" selects the
        /// database: a flag of Y or YES, in any case, or no colon at all, uses the
        /// document-generation database, and any other flag uses the common one. For example,
        /// "N1:no" reads the common database with reference "N1".
        /// </summary>
        public DataTable DB_Get_File(string Note_Ref_Id, string Dgt_id)
        {
            string SQL_FULLPATH = string.Empty;
            string SQl_Image = string.Empty;
            DataTable dt_fullpath = new DataTable("Dummy");
            DataTable oDataTable = new DataTable("Dummy");
            IDbDataParameter[] oFileParams = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                if (Note_Ref_Id.Contains(":"))
                {
                    // The flag is the second piece after splitting on ':', so "N1:" gives an empty
                    // flag and takes the common-database branch.
                    string YN_flag = Note_Ref_Id.Split(':').GetValue(1).ToString();
                    if (YN_flag.Trim().ToUpper() == "Y" || YN_flag.Trim().ToUpper() == "YES" )
                    {
                        SQL_FULLPATH = "SELECT Note_Ref_ID,Document_Output_Path,DGT_ID,DGT_File_Extension,DGT_Generated_BY_Application";
                        SQL_FULLPATH = SQL_FULLPATH + " FROM " + PELRORIO_DBN.Instance().DOCGENDBName + "..DocGen_Tracking " + DB_Com_Methods.WNLC() + " ";
                        SQL_FULLPATH = SQL_FULLPATH + "where Note_Ref_ID =@Note_Ref_Id ";
                        SQL_FULLPATH = SQL_FULLPATH + " and DGT_ID =@Dgt_id ";
                    }
                    else
                    {

                        SQL_FULLPATH = "SELECT Note_Ref_ID,Document_Output_Path,DGT_ID,DGT_File_Extension,DGT_Generated_BY_Application";
                        SQL_FULLPATH = SQL_FULLPATH + " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..DocGen_Tracking " + DB_Com_Methods.WNLC() + " ";
                        SQL_FULLPATH = SQL_FULLPATH + "where Note_Ref_ID =@Note_Ref_Id ";
                        SQL_FULLPATH = SQL_FULLPATH + " and DGT_ID =@Dgt_id ";
                    }
                    // Only the first piece, trimmed, is bound as the reference; the branch without
                    // a colon binds the reference as given, untrimmed.
                    oFileParams[0] = oConn.GetINParameter("@Note_Ref_Id", Note_Ref_Id.Split(':').GetValue(0).ToString().Trim(), DbType.String);
                }
                else
                {
                    SQL_FULLPATH = "SELECT Note_Ref_ID,Document_Output_Path,DGT_ID,DGT_File_Extension,DGT_Generated_BY_Application";
                    SQL_FULLPATH = SQL_FULLPATH + " FROM " + PELRORIO_DBN.Instance().DOCGENDBName + "..DocGen_Tracking " + DB_Com_Methods.WNLC() + " ";
                    SQL_FULLPATH = SQL_FULLPATH + "where Note_Ref_ID =@Note_Ref_Id ";
                    SQL_FULLPATH = SQL_FULLPATH + " and DGT_ID =@Dgt_id ";
                    oFileParams[0] = oConn.GetINParameter("@Note_Ref_Id", Note_Ref_Id, DbType.String);
                }
                // A null DGT id is bound as an empty string rather than passed as null.
                oFileParams[1] = oConn.GetINParameter("@Dgt_id", Dgt_id ?? string.Empty, DbType.String);
                dt_fullpath = oConn.GetDataTable(SQL_FULLPATH.ToString(), oFileParams);
                if (dt_fullpath.Rows.Count > 0)
                {
                    string DGT_ID = string.Empty;
                    for (int i = 0; dt_fullpath.Rows.Count > i; i++)
                    {
                        DGT_ID = dt_fullpath.Rows[i]["DGT_ID"].ToString() + ",";

                    }

                    IDbDataParameter[] Lv_Params = new IDbDataParameter[DGT_ID.Length + 1];
                    string Vs_Aplha = string.Empty;

                    int i1 = 1;
                    foreach (string strconn in DGT_ID.Split(','))
                    {
                        Vs_Aplha = Vs_Aplha + "@P" + strconn + ",";
                        Lv_Params[i1] = oConn.GetINParameter("@P" + strconn, strconn, DbType.String);
                        i1++;
                    }
                    // The same colon-and-flag rule is applied again, so the image query reads from
                    // the same database as the first lookup.
                    if (Note_Ref_Id.Contains(":"))
                    {
                        string YN_flag = Note_Ref_Id.Split(':').GetValue(1).ToString();
                        if (YN_flag.Trim().ToUpper() == "Y"|| YN_flag.Trim().ToUpper() == "YES")
                        {
                            SQl_Image = "SELECT Note_Ref_ID,Document_Output_Path,DTI.DGT_ID,DTI.DGI_Image,DTI.DOC_Type";
                            SQl_Image = SQl_Image + " FROM " + PELRORIO_DBN.Instance().DOCGENDBName + "..DocGen_Tracking_Image as DTI , " + PELRORIO_DBN.Instance().DOCGENDBName + "..DocGen_Tracking as DT " + DB_Com_Methods.WNLC() + " ";
                        }
                        else
                        {
                            SQl_Image = "SELECT Note_Ref_ID,Document_Output_Path,DTI.DGT_ID,DTI.DGI_Image,DTI.DOC_Type";
                            SQl_Image = SQl_Image + " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..DocGen_Tracking_Image as DTI , " + PELRORIO_DBN.Instance().CommonDBName + "..DocGen_Tracking as DT " + DB_Com_Methods.WNLC() + " ";
                        }
                    }
                    else
                    {
                        SQl_Image = "SELECT Note_Ref_ID,Document_Output_Path,DTI.DGT_ID,DTI.DGI_Image,DTI.DOC_Type";
                        SQl_Image = SQl_Image + " FROM " + PELRORIO_DBN.Instance().DOCGENDBName + "..DocGen_Tracking_Image as DTI , " + PELRORIO_DBN.Instance().DOCGENDBName + "..DocGen_Tracking as DT " + DB_Com_Methods.WNLC() + " ";
                    }

                
                    // The trailing comma left by the placeholder loop is removed so that the IN
                    // list closes correctly.
                    if(Vs_Aplha.EndsWith(","))
                    {
                        Vs_Aplha = Vs_Aplha.Substring(0, Vs_Aplha.Length - 1);
                    }
                    // The join on DGT_ID adds Note_Ref_ID and Document_Output_Path from the
                    // tracking row to each image row.
                    SQl_Image = SQl_Image + " Where DTI.DGT_ID  IN (" + Vs_Aplha + ")  AND DTI.DGT_ID = DT.DGT_ID  ";
                    DataTable dt_Image = oConn.GetDataTable(SQl_Image.ToString(), Lv_Params);
                    return dt_Image;
                }
                else
                {
                    // Nothing matched: the accessor's transaction is rolled back and null is
                    // returned, so callers must test for null before reading rows.
                    oConn.RollBackTransaction(true);
                    return null;
                }
            }
            catch (Exception exp)
            {
                oConn.RollBackTransaction(true);
                oLogger.LogErrorMessage("Error in function 'DB_Get_File' " + exp.Message);
                throw new PelroRioServiceException(exp);
            }
            finally
            {
                // Only oConn is cleared here, because this method builds its SQL in local strings
                // instead of the shared builder.
                oConn = null;
            }
        }
        #endregion

        #region DB_Update_Schedule_Details
        /// <summary>
        /// Updates one Rule_Schedule row chosen by RS_Id. It sets the dates, active flag and
        /// remarks, the call price in RS_Misc1, the coupon rate in RS_Misc2, the frequency in
        /// RS_Misc3 and the two repayment amounts, then commits when the statement succeeds. A
        /// local SQL builder shadows the shared member, and with no finally block oConn is still
        /// set after the call.
        /// </summary>
        public bool DB_Update_Schedule_Details(string strRS_ID, string strscheduledate, string  I_strUser, string strdependentdate, string RS_ActiveYN, string strRemarks, string strPeriodStartdate, string strPeriodEnddate, string frequency, string couponrate, string callPrice, double PrincipleRepay, double CouponRepay)
        {
            StringBuilder SQL = null;
            IDbDataParameter[] oParams = new IDbDataParameter[13];
            bool success = false;
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule WITH (ROWLOCK) ");
                SQL.AppendLine(" SET RS_Schedule_PreDate=@strdependentdate, ");
                SQL.AppendLine(" RS_Schedule_Date=@strscheduledate, ");
                SQL.AppendLine(" RS_Accrual_StartDate=@strPeriodStartdate, ");
                SQL.AppendLine(" RS_Accrual_EndDate=@strPeriodEnddate, ");
                SQL.AppendLine(" RS_Active_YN=@RS_ActiveYN, ");
                SQL.AppendLine(" RS_Remarks=@strRemarks ");
                SQL.AppendLine(" ,RS_Misc1=@callPrice ");
                SQL.AppendLine(" ,RS_Misc3=@strFrequency ");
                SQL.AppendLine(" ,RS_Misc2=@strCouponRate ");
                SQL.AppendLine(" ,RS_Coupon_Payment=@CouponRepay ");
                SQL.AppendLine(" ,RS_Principle_Repayment=@PrincipleRepay ");
                SQL.AppendLine(" WHERE RS_Id=@strRS_ID");
                // Dates are bound as strings typed DbType.String, so the server converts them when
                // it stores them in the date columns.
                oParams[0] = oConn.GetINParameter("@strdependentdate", strdependentdate, DbType.String);
                oParams[1] = oConn.GetINParameter("@strscheduledate", strscheduledate, DbType.String);
                oParams[2] = oConn.GetINParameter("@strPeriodStartdate", strPeriodStartdate, DbType.String);
                oParams[3] = oConn.GetINParameter("@strPeriodEnddate", strPeriodEnddate, DbType.String);
                oParams[4] = oConn.GetINParameter("@RS_ActiveYN", RS_ActiveYN, DbType.String);
                oParams[5] = oConn.GetINParameter("@strRemarks", strRemarks, DbType.String);
                oParams[6] = oConn.GetINParameter("@strFrequency", frequency, DbType.String);
                oParams[7] = oConn.GetINParameter("@strCouponRate", couponrate, DbType.String);
                oParams[8] = oConn.GetINParameter("@strRS_ID", strRS_ID, DbType.String);
                oParams[9] = oConn.GetINParameter("@callPrice", callPrice, DbType.String);
                
                // The amounts are sent as their ToString text while typed DbType.Double; under a
                // culture that uses a dot as the decimal mark, 1500.25 is sent as "1500.25".
                oParams[10] = oConn.GetINParameter("@PrincipleRepay", PrincipleRepay.ToString(), DbType.Double);
                oParams[11] = oConn.GetINParameter("@CouponRepay", CouponRepay.ToString(), DbType.Double);
              
                // A false result returns false without a commit or a rollback; only success
                // reaches the commit.
                if (oConn.ExecuteSQL(SQL.ToString(), oParams))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    success = true;
                }
                else
                {
                    success = false;
                }
                return success;
            }
            catch (Exception exp)
            {
                // On an exception the accessor's transaction is rolled back before the error is
                // logged and wrapped.
                oConn.RollBackTransaction(true);
                oLogger.LogErrorMessage("Error in function 'DB_Update_Schedule_Details' " + exp.Message);
                throw new PelroRioServiceException(exp);
            }
        }
        #endregion

        #region DB_Delete_Data
        /// <summary>
        /// Deletes one rule from Rule_Master and then all of its Rule_Schedule rows, as a single
        /// batch inside a transaction. It commits when ExecuteSQL reports success and rolls back
        /// otherwise, so true is returned only after a commit.
        /// </summary>
        public bool DB_Delete_Data(string RM_id)
        {
            bool success = false;
            try
            {
                StringBuilder SQL = null;
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The transaction is opened before the batch so that both deletes are committed or
                // rolled back together.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                SQL.Append(" DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master  WITH(ROWLOCK) ");
                SQL.Append(" WHERE RM_ID = @RM_id");
                SQL.Append(" DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule  WITH(ROWLOCK) ");
                SQL.Append(" WHERE RS_RM_Id = @RM_id");
                IDbDataParameter[] oParams = new IDbDataParameter[2];
                oParams[0] = oConn.GetINParameter("@RM_id", RM_id, DbType.String);
                // Both statements share the one @RM_id parameter, so the master row and its
                // schedules are matched on the same value.
                if (oConn.ExecuteSQL(SQL.ToString(), oParams))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    success = true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    success = false;
                }
            }
            catch (Exception exp)
            {
                oConn.RollBackTransaction(true);
                oLogger.LogErrorMessage("Error in function 'DB_Delete_Data' " + exp.Message);
                throw new PelroRioServiceException(exp);
            }
            return success;
        }
        #endregion
    }
}
