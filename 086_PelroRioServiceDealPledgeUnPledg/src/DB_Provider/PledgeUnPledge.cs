/*
 * Reads and changes the pledge, suspension and certificate state of tranche note deals in the
 * common database, using parameterised SQL built in a StringBuilder. Each method gets its own
 * accessor from the factory, puts its query text in the shared SQL field, and clears both fields
 * in its finally block. Calls on one instance therefore must not overlap. The pledge and unpledge
 * writes run as a chain inside one transaction: the deal row, the pledge-detail row and an
 * audit-log row are written in that order. Any step that returns false rolls the transaction back
 * and ends the chain. Every database error reaches the caller as a plain Exception that carries
 * only the original message.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Service.Deal_PledgeUnPledge.DataContract;
using System.Net;



namespace PelroRio.Service.Deal_PledgeUnPledge.DB_Provider
{
    internal class PledgeUnPledge
    {
        /// <summary>
        /// Holds the query text being built by whichever method is running; each method replaces it
        /// at the start and sets it to null in finally, so it never carries text from one call to
        /// the next.
        /// </summary>
        StringBuilder SQL;
        /// <summary>
        /// Accessor for the current call only. It is fetched again at the top of each method and
        /// dropped in finally, so a transaction begun on it cannot outlive the method that began
        /// it.
        /// </summary>
        IFINIQDBAccess ObjCon = null;

        /// <summary>
        /// Returns the header data for one tranche deal: customer, product, nominal amount,
        /// relationship manager, pledge remark and note-master investment fields. If the deal is
        /// not a tranche deal or has no matching misc, customer or note-master row, the inner joins
        /// yield an empty table.
        /// </summary>
        internal DataTable DB_Get_Pledge_Details(string DealNo)
        {
            // The accessor is created before the try, so a factory failure is thrown directly and
            // is not rewrapped by the catch below.
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] DBParams = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                // The column list matches the one in DB_Get_Suspend_Details. Only the source of
                // Pledge_Remarks differs, so callers can read both results the same way.
                SQL.AppendLine(" SELECT  ND.Customer_Name,ND.Note_Product_Name,ND.Nominal_Amt,ND.RM_Id,ND.RM_Name, ND.Pledge_Remarks, ");
                SQL.AppendLine("  NM.Minimum_Investment_Amount,NM.PerUnit_Equivalent_Amount,NM.Certificate_YN");
                // The four tables are listed with commas and joined in the WHERE clause, so this
                // acts as an inner join. Each table name is prefixed with its database name and
                // followed by the DB_Com_Methods.WNLC() text.
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Deals ND ").Append(DB_Com_Methods.WNLC());
                SQL.Append(" , ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Deals_Misc NDM ").Append(DB_Com_Methods.WNLC());
                SQL.Append(" , ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..Customerdetails CD ").Append(DB_Com_Methods.WNLC());
                SQL.Append(" , ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master NM ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE ND.Customer_Id = CD.CustomerID ");
                // Restricts the result to tranche deals. A deal number that exists with any other
                // flag value returns no rows.
                SQL.AppendLine(" AND ND.Tranche_YN_Flag = 'Y' ");
                SQL.AppendLine(" and ND.Note_Deal_Id = NDM.Note_Deal_Id  ");
                SQL.AppendLine(" AND ND.Note_Master_Id = NM.Note_Master_Id ");
                SQL.AppendLine(" And ND.Note_Deal_Id=@DealNo");
                SQL.AppendLine(" order by ND.Note_Deal_Id");

                // The deal number is bound as a string parameter rather than spliced into the SQL
                // text.
                DBParams[0] = ObjCon.GetINParameter("@DealNo", DealNo, DbType.String);

                return ObjCon.GetDataTable(SQL.ToString(), DBParams);

            }
            catch (Exception ex)
            {
                // Rethrowing as a new Exception keeps only the message text; the original
                // exception type and stack trace are not passed on to the caller.
                throw new Exception(ex.Message);
            }
            finally
            {
                // Runs on both success and failure, so the next call on this instance starts with
                // empty fields.
                ObjCon = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Same query as DB_Get_Pledge_Details, but the remark column comes from the
        /// suspend/release remark. That lets the suspend screen reuse the pledge result shape.
        /// </summary>
        internal DataTable DB_Get_Suspend_Details(string DealNo)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] DBParams = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                // The alias renames suspend_Release_remark to Pledge_Remarks, so code reading the
                // result by column name works unchanged.
                SQL.AppendLine(" SELECT  ND.Customer_Name,ND.Note_Product_Name,ND.Nominal_Amt,ND.RM_Id,ND.RM_Name, ND.suspend_Release_remark Pledge_Remarks, ");
                SQL.AppendLine("  NM.Minimum_Investment_Amount,NM.PerUnit_Equivalent_Amount,NM.Certificate_YN");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Deals ND ").Append(DB_Com_Methods.WNLC());
                SQL.Append(" , ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Deals_Misc NDM ").Append(DB_Com_Methods.WNLC());
                SQL.Append(" , ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..Customerdetails CD ").Append(DB_Com_Methods.WNLC());
                SQL.Append(" , ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master NM ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE ND.Customer_Id = CD.CustomerID ");
                SQL.AppendLine(" AND ND.Tranche_YN_Flag = 'Y' ");
                SQL.AppendLine(" and ND.Note_Deal_Id = NDM.Note_Deal_Id  ");
                SQL.AppendLine(" AND ND.Note_Master_Id = NM.Note_Master_Id ");
                SQL.AppendLine(" And ND.Note_Deal_Id=@DealNo");
                SQL.AppendLine(" order by ND.Note_Deal_Id");

                DBParams[0] = ObjCon.GetINParameter("@DealNo", DealNo, DbType.String);

                return ObjCon.GetDataTable(SQL.ToString(), DBParams);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
                SQL = null;
            }
        }


        /// <summary>
        /// Lists the certificates recorded against a deal. Only active certificates are returned,
        /// and with no ORDER BY the row order is whatever the database produces.
        /// </summary>
        internal DataTable DB_Get_Certificate_Details(string DealNo)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] DBParams = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                SQL.AppendLine(" SELECT  Cert_Id,Cert_No,Cert_PrintNo,Cert_Amt ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Tranche_Certificate_Master ").Append(DB_Com_Methods.WNLC());
                // Inactive certificates are left out, so a deal whose certificates are all
                // inactive returns an empty table.
                SQL.AppendLine(" WHERE Cert_DealId =@DealNo AND Cert_ActiveYN='Y' ");

                DBParams[0] = ObjCon.GetINParameter("@DealNo", DealNo, DbType.String);

                return ObjCon.GetDataTable(SQL.ToString(), DBParams);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Pledges a deal, or only updates its remarks when the mode is UPDREM. It returns true
        /// only when every statement in the chosen path succeeded and the transaction was
        /// committed; it returns false after a rollback when any statement reports failure.
        /// </summary>
        internal bool DB_DealPledge(DealPledge_Req DealPledge_Req)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] DBParams = new IDbDataParameter[4];

            DataTable dt = new DataTable();
            StringBuilder SQL1;

            try
            {
                // The transaction starts before the mode check, so every branch below must end in
                // a commit or a rollback; each one does.
                ObjCon.BeginTransaction();
                // The mode is compared after upper-casing and trimming, so " updrem " also selects
                // this path. A null mode throws here, which the catch turns into a rollback and a
                // rethrow.
                if (DealPledge_Req.strPledgeMode.ToUpper().Trim() == "UPDREM")
                {
                    SQL = new StringBuilder();
                    SQL.AppendLine(" UPDATE ");
                    SQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Deals  With(Rowlock)");
                    SQL.AppendLine(" SET ");
                    SQL.AppendLine(" Pledge_Remarks =@strRemark ");
                    SQL.AppendLine(" WHERE Note_Deal_Id =@DealNo ");

                    DBParams[0] = ObjCon.GetINParameter("@strRemark", DealPledge_Req.strRemark, DbType.String);
                    DBParams[1] = ObjCon.GetINParameter("@DealNo", DealPledge_Req.DealNo, DbType.String);
                    // Remark update chain: Note_Deals first, then tranche_pledge_details, then the
                    // log table. Every row for the deal in each table gets the same remark text.
                    if (ObjCon.ExecuteSQL(SQL.ToString(), DBParams))
                    {
                        SQL1 = new StringBuilder();
                        // Shrinks the four-slot array to the two parameters this statement uses,
                        // keeping the first two slots, which are then overwritten.
                        Array.Resize(ref DBParams, 2);

                        SQL1.AppendLine(" UPDATE ");
                        SQL1.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..tranche_pledge_details  With(Rowlock)");
                        SQL1.AppendLine(" SET ");
                        SQL1.AppendLine(" PD_Loan_Remark= @strRemark ");
                        SQL1.AppendLine(" WHERE PD_Deal_ID =@DealNo ");

                        DBParams[0] = ObjCon.GetINParameter("@strRemark", DealPledge_Req.strRemark, DbType.String);
                        DBParams[1] = ObjCon.GetINParameter("@DealNo", DealPledge_Req.DealNo, DbType.String);
                        if (ObjCon.ExecuteSQL(SQL1.ToString(), DBParams))
                        {
                            // SQL is reused for the third statement, while SQL1 held the second;
                            // both builders are nulled in finally.
                            SQL = new StringBuilder();
                            Array.Resize(ref DBParams, 2);

                            SQL.AppendLine(" UPDATE ");
                            SQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Tranche_pledge_details_log  With(Rowlock)");
                            SQL.AppendLine(" SET ");
                            SQL.AppendLine(" PD_Loan_Remark= @strRemark ");
                            SQL.AppendLine(" WHERE PD_Deal_ID =@DealNo ");

                            DBParams[0] = ObjCon.GetINParameter("@strRemark", DealPledge_Req.strRemark, DbType.String);
                            DBParams[1] = ObjCon.GetINParameter("@DealNo", DealPledge_Req.DealNo, DbType.String);
                            if (ObjCon.ExecuteSQL(SQL.ToString(), DBParams))
                            {
                                // Commit happens only after all three updates report success.
                                ObjCon.CommitTransaction();
                                return true;
                            }
                            else
                            {
                                ObjCon.RollBackTransaction();
                                return false;
                            }
                        }
                        else
                        {
                            ObjCon.RollBackTransaction();
                            return false;
                        }
                    }
                    else
                    {
                        ObjCon.RollBackTransaction();
                        return false;
                    }

                }
                else
                {
                    // Pledge path: mark the deal collateralised, then update or insert its
                    // pledge-detail row, then append an audit-log copy of that row.
                    SQL1 = new StringBuilder();
                    SQL = new StringBuilder();
                    SQL.AppendLine(" UPDATE ");
                    SQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Deals  With(Rowlock)");
                    // Sets Collateralised_YN to 'Y' and records who pledged and when, using the
                    // request's user and date rather than the server clock.
                    SQL.AppendLine(" SET Collateralised_YN= 'Y', Collateralised_At=@strDate, Collateralised_By=@strUser, ");
                    SQL.AppendLine(" Pledge_Remarks =@strRemark ");
                    SQL.AppendLine(" WHERE Note_Deal_Id =@DealNo ");

                    // The date is bound through GetDateParameter, while the other values are bound
                    // as strings.
                    DBParams[0] = ObjCon.GetDateParameter("@strDate", DealPledge_Req.strDate);
                    DBParams[1] = ObjCon.GetINParameter("@strUser", DealPledge_Req.strUser, DbType.String);
                    DBParams[2] = ObjCon.GetINParameter("@strRemark", DealPledge_Req.strRemark, DbType.String);
                    DBParams[3] = ObjCon.GetINParameter("@DealNo", DealPledge_Req.DealNo, DbType.String);
                    if (ObjCon.ExecuteSQL(SQL.ToString(), DBParams))
                    {

                        SQL = new StringBuilder();
                        // The array is cut to one slot for the lookup, then grown back to five for
                        // the write that follows.
                        Array.Resize(ref DBParams, 1);

                        SQL.AppendLine(" SELECT  PD_Loan_Remark, Misc1 ");
                        SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Tranche_Pledge_Details ").Append(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" WHERE PD_Deal_Id =@DealNo ");

                        DBParams[0] = ObjCon.GetINParameter("@DealNo", DealPledge_Req.DealNo, DbType.String);
                        // The lookup runs on the same accessor inside the open transaction, so it
                        // reads the detail table as this transaction sees it.
                        dt = ObjCon.GetDataTable(SQL.ToString(), DBParams);
                        // A deal that already has a pledge-detail row, for example from an earlier
                        // pledge and unpledge, has that row reused. A deal with no row gets a new
                        // one inserted.
                        if (dt.Rows.Count > 0)
                        {
                            Array.Resize(ref DBParams, 5);

                            SQL1.AppendLine(" UPDATE ");
                            SQL1.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..tranche_pledge_details  With(Rowlock)");
                            // Re-pledging clears the unpledged user and time on the existing row,
                            // so the row shows only the current pledge. The loan account number is
                            // stored in Misc1.
                            SQL1.AppendLine(" SET PD_UNPLEDGED_BY=NULL , PD_UNPLEDGED_At=NULL , PD_Pledged_By =@strUser, ");
                            SQL1.AppendLine(" PD_Pledged_At =@strDate, PD_Loan_Remark= @strRemark , Misc1=@strLoanAccNo");
                            SQL1.AppendLine(" WHERE PD_Deal_ID =@DealNo ");
                        }
                        else
                        {
                            Array.Resize(ref DBParams, 5);
                            SQL1.AppendLine(" INSERT INTO ");
                            // The insert fills only the deal, pledge time, pledger, remark and
                            // Misc1. Columns not listed, such as the unpledged pair, are left to
                            // the table's defaults.
                            SQL1.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..tranche_pledge_details ").Append("(PD_Deal_ID,  PD_Pledged_At, PD_Pledged_By,PD_Loan_Remark,Misc1)");
                            SQL1.AppendLine(" values(@DealNo, @strDate, @strUser, @strRemark, @strLoanAccNo) ");


                        }
                        // The same five parameters serve both the UPDATE and the INSERT text,
                        // because both use the same parameter names.
                        DBParams[0] = ObjCon.GetINParameter("@strUser", DealPledge_Req.strUser, DbType.String);
                        DBParams[1] = ObjCon.GetDateParameter("@strDate", DealPledge_Req.strDate);
                        DBParams[2] = ObjCon.GetINParameter("@strRemark", DealPledge_Req.strRemark, DbType.String);
                        DBParams[3] = ObjCon.GetINParameter("@strLoanAccNo", DealPledge_Req.strLoanAccNo, DbType.String);
                        DBParams[4] = ObjCon.GetINParameter("@DealNo", DealPledge_Req.DealNo, DbType.String);
                        // The log row is written only if the detail write succeeded, so a log
                        // entry always follows a detail row that exists.
                        if (ObjCon.ExecuteSQL(SQL1.ToString(), DBParams))
                        {
                            SQL = new StringBuilder();
                            // Four parameters are needed: user, date, deal number and audit IP.
                            Array.Resize(ref DBParams, 4);

                            SQL.AppendLine(" INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Tranche_pledge_details_log ");
                            SQL.AppendLine(" (Pd_Pledge_ID,PD_Deal_ID,PD_Borrower_Name,PD_Loan_Type,PD_Loan_Amount,PD_Loan_Reason,PD_Loan_Remark");
                            SQL.AppendLine(" ,PD_PLEDGED_AT,PD_PLEDGED_BY,PD_UNPLEDGED_AT,PD_UNPLEDGED_BY ");
                            SQL.AppendLine(" ,IUDType,Old_New_Flag,Audit_Action_By,Audit_Action_At,Sequence_Id,Audit_Ip)");
                            // Copies one detail row for the deal into the log, adding audit
                            // columns. If several detail rows exist for the deal, TOP 1 with no
                            // ORDER BY logs just one of them.
                            SQL.AppendLine("  SELECT TOP 1");
                            SQL.AppendLine("  pd_Pledge_ID, PD_Deal_ID, PD_Borrower_Name, PD_Loan_Type, PD_Loan_Amount, PD_Loan_Reason, PD_Loan_Remark");
                            // The constant pair 'P','N' fills IUDType and Old_New_Flag for a
                            // pledge entry; DB_Deal_UnPledge writes 'N','O' instead.
                            SQL.AppendLine(" ,PD_PLEDGED_AT, PD_PLEDGED_BY, PD_UNPLEDGED_AT, PD_UNPLEDGED_BY, 'P','N'");
                            SQL.AppendLine(" ,@strUser, @strDate ");
                            // Sequence_Id is per deal. If the log already holds sequences 1, 2 and
                            // 3 for this deal, MAX is 3 and the new row gets 4; if the deal has no
                            // log rows, MAX is NULL and the row gets 1.
                            SQL.AppendLine(" ,(SELECT SEQ_ID = CASE WHEN MAX(Sequence_Id) IS NULL THEN '1' ELSE MAX(Sequence_Id) + 1 END");
                            SQL.AppendLine(" FROM").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Tranche_pledge_details_Log ");
                            SQL.AppendLine(" WHERE PD_Deal_ID =@DealNo )");
                            // The audit IP is the first IPv4 address of the machine running this
                            // code, not of the end user.
                            string strAuditIp = GetSystemIP();
                            SQL.AppendLine(" ,@strAuditIp");
                            SQL.AppendLine(" FROM").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Tranche_pledge_details ");
                            SQL.AppendLine(" WHERE PD_Deal_ID =@DealNo");

                            DBParams[0] = ObjCon.GetINParameter("@strUser", DealPledge_Req.strUser, DbType.String);
                            DBParams[1] = ObjCon.GetDateParameter("@strDate", DealPledge_Req.strDate);
                            DBParams[2] = ObjCon.GetINParameter("@DealNo", DealPledge_Req.DealNo, DbType.String);
                            DBParams[3] = ObjCon.GetINParameter("@strAuditIp", strAuditIp, DbType.String);
                            if (ObjCon.ExecuteSQL(SQL.ToString(), DBParams))
                            {
                                ObjCon.CommitTransaction();
                                return true;
                            }
                            else
                            {
                                ObjCon.RollBackTransaction();
                                return false;
                            }
                        }
                        else
                        {
                            ObjCon.RollBackTransaction();
                            return false;
                        }
                    }
                    else
                    {
                        ObjCon.RollBackTransaction();
                        return false;
                    }

                }


            }
            catch (Exception ex)
            {
                // The rollback is attempted inside its own try so that a failing rollback does not
                // replace the original error, which is rethrown below.
                try
                {
                    ObjCon.RollBackTransaction();
                }
                catch
                {
                }
                // Callers get the original message, for example a constraint error raised by one
                // of the statements above.
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
                SQL = null;
                SQL1 = null;
            }
        }


        /// <summary>
        /// Returns the product name, redemption amount, nominal amount and pledge remark of a deal
        /// for the unpledge screen. Unlike the pledge query there is no tranche filter and no join,
        /// so any deal number in Note_Deals returns a row.
        /// </summary>
        internal DataTable DB_Get_UnPledge_Details(string DealNo)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] DBParams = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                SQL.AppendLine(" SELECT ND.Note_Product_Name,ND.Redemption_Amt, ND.Nominal_Amt, ND.Pledge_Remarks ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Deals ND ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE Note_Deal_Id = @DealNo ");

                DBParams[0] = ObjCon.GetINParameter("@DealNo", DealNo, DbType.String);

                return ObjCon.GetDataTable(SQL.ToString(), DBParams);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
                SQL = null;
            }
        }


        /// <summary>
        /// Same as DB_Get_UnPledge_Details, but the remark comes from the suspend/release remark,
        /// aliased to Pledge_Remarks so the result has the same column names.
        /// </summary>
        internal DataTable DB_Get_UnSuspend_Details(string DealNo)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] DBParams = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                SQL.AppendLine(" SELECT ND.Note_Product_Name,ND.Redemption_Amt, ND.Nominal_Amt, ND.suspend_Release_remark Pledge_Remarks ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Deals ND ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE Note_Deal_Id = @DealNo ");

                DBParams[0] = ObjCon.GetINParameter("@DealNo", DealNo, DbType.String);

                return ObjCon.GetDataTable(SQL.ToString(), DBParams);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
                SQL = null;
            }
        }


        /// <summary>
        /// Unpledges a deal in one transaction: clear the collateral flag on the deal, stamp the
        /// open pledge-detail row as unpledged, then append an audit-log copy. It returns true only
        /// after all three succeed and the commit is made.
        /// </summary>
        internal bool DB_Deal_UnPledge(DealPledge_Req DealPledge_Req)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] DBParams = new IDbDataParameter[4];

            DataTable dt = new DataTable();
            StringBuilder SQL1;

            try
            {
                ObjCon.BeginTransaction();
                SQL1 = new StringBuilder();

                SQL = new StringBuilder();
                SQL.AppendLine(" UPDATE ");
                SQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Deals  With(Rowlock)");
                // Clears the collateral flag, user and time, and records the request's user and
                // date as the amendment.
                SQL.AppendLine(" SET Collateralised_YN = 'N',Collateralised_By = NULL,Collateralised_At = NULL, Amended_By=@Amended_By, Amended_At=@Amended_At, ");
                SQL.AppendLine(" Pledge_Remarks =@strRemark ");
                SQL.AppendLine(" WHERE Note_Deal_Id =@DealNo ");

                DBParams[0] = ObjCon.GetINParameter("@strRemark", DealPledge_Req.strRemark, DbType.String);
                DBParams[1] = ObjCon.GetINParameter("@DealNo", DealPledge_Req.DealNo, DbType.String);
                DBParams[2] = ObjCon.GetINParameter("@Amended_By", DealPledge_Req.strUser, DbType.String);
                DBParams[3] = ObjCon.GetDateParameter("@Amended_At", DealPledge_Req.strDate);
                if (ObjCon.ExecuteSQL(SQL.ToString(), DBParams))
                {
                    SQL = new StringBuilder();
                    // The array is already four slots; the call leaves its size unchanged and the
                    // slots are overwritten below.
                    Array.Resize(ref DBParams, 4);

                    SQL.AppendLine(" UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..tranche_pledge_details  With(Rowlock) ");
                    // Only rows not yet unpledged are matched, so running this twice does not
                    // overwrite the first unpledge's user and time.
                    SQL.AppendLine(" SET PD_UNPLEDGED_BY =@strUser, PD_UNPLEDGED_At =@strDate, PD_Loan_Remark=@strRemark");
                    // A row counts as open only when both unpledged columns are null; a row with
                    // either column set is left as it is.
                    SQL.AppendLine(" WHERE PD_Deal_ID =@DealNo AND PD_UNPLEDGED_BY is null and PD_UNPLEDGED_At is null");

                    DBParams[0] = ObjCon.GetINParameter("@strUser", DealPledge_Req.strUser, DbType.String);
                    DBParams[1] = ObjCon.GetDateParameter("@strDate", DealPledge_Req.strDate);
                    DBParams[2] = ObjCon.GetINParameter("@strRemark", DealPledge_Req.strRemark, DbType.String);
                    DBParams[3] = ObjCon.GetINParameter("@DealNo", DealPledge_Req.DealNo, DbType.String);
                    if (ObjCon.ExecuteSQL(SQL.ToString(), DBParams))
                    {
                        SQL = new StringBuilder();
                        Array.Resize(ref DBParams, 4);

                        SQL.AppendLine(" INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Tranche_pledge_details_log ");
                        SQL.AppendLine(" (Pd_Pledge_ID,PD_Deal_ID,PD_Borrower_Name,PD_Loan_Type,PD_Loan_Amount,PD_Loan_Reason,PD_Loan_Remark ");
                        SQL.AppendLine(" ,PD_PLEDGED_AT,PD_PLEDGED_BY,PD_UNPLEDGED_AT,PD_UNPLEDGED_BY");
                        SQL.AppendLine(" ,IUDType,Old_New_Flag,Audit_Action_By,Audit_Action_At,Sequence_Id,Audit_Ip)");
                        SQL.AppendLine(" SELECT TOP 1");
                        SQL.AppendLine(" pd_Pledge_ID, PD_Deal_ID, PD_Borrower_Name, PD_Loan_Type, PD_Loan_Amount, PD_Loan_Reason, PD_Loan_Remark");
                        // IUDType 'N' and Old_New_Flag 'O' mark this log entry as the unpledge
                        // record; the sequence number is worked out per deal, as in the pledge
                        // path.
                        SQL.AppendLine(" ,PD_PLEDGED_AT, PD_PLEDGED_BY, PD_UNPLEDGED_AT, PD_UNPLEDGED_BY, 'N','O'");
                        SQL.AppendLine(" ,@strUser, @strDate ");
                        SQL.AppendLine(" ,(SELECT SEQ_ID = CASE WHEN MAX(Sequence_Id) IS NULL THEN '1' ELSE MAX(Sequence_Id) + 1 END");
                        SQL.AppendLine(" FROM").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Tranche_pledge_details_Log ");
                        SQL.AppendLine(" WHERE PD_Deal_ID =@DealNo )");
                        // As in the pledge path, the audit IP is the first IPv4 address of the
                        // host running this code.
                        string strAuditIp = GetSystemIP();
                        SQL.AppendLine(" ,@strAuditIp");
                        SQL.AppendLine(" FROM").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Tranche_pledge_details ");
                        SQL.AppendLine(" WHERE PD_Deal_ID =@DealNo");

                        DBParams[0] = ObjCon.GetINParameter("@strUser", DealPledge_Req.strUser, DbType.String);
                        DBParams[1] = ObjCon.GetDateParameter("@strDate", DealPledge_Req.strDate);
                        DBParams[2] = ObjCon.GetINParameter("@DealNo", DealPledge_Req.DealNo, DbType.String);
                        DBParams[3] = ObjCon.GetINParameter("@strAuditIp", strAuditIp, DbType.String);
                        if (ObjCon.ExecuteSQL(SQL.ToString(), DBParams))
                        {
                            ObjCon.CommitTransaction();
                            return true;
                        }
                        else
                        {
                            ObjCon.RollBackTransaction();
                            return false;
                        }
                    }
                    else
                    {
                        ObjCon.RollBackTransaction();
                        return false;
                    }

                }
                else
                {
                    ObjCon.RollBackTransaction();
                    return false;
                }

            }
            catch (Exception ex)
            {
                try
                {
                    ObjCon.RollBackTransaction();
                }
                catch
                {
                }
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
                SQL = null;
            }
        }


        /// <summary>
        /// Marks a deal suspended and stores the user, reason and remark in one single-statement
        /// transaction.
        /// </summary>
        internal bool DB_DealSuspend(DealPledge_Req DealPledge_Req)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] DBParams = new IDbDataParameter[4];

            DataTable dt = new DataTable();

            try
            {
                ObjCon.BeginTransaction();

                SQL = new StringBuilder();
                SQL.AppendLine(" UPDATE ");
                SQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Deals With(Rowlock)");
                SQL.AppendLine(" SET ");
                SQL.AppendLine(" suspend_YN ='Y', ");
                // The suspend time comes from the database server clock; the request's strDate is
                // not used here.
                SQL.AppendLine(" suspend_at =getdate(), ");
                SQL.AppendLine(" Suspend_By =@User, ");
                SQL.AppendLine(" Suspend_Reason =@Reason, ");
                SQL.AppendLine(" suspend_Release_remark =@strRemark ");
                SQL.AppendLine(" WHERE Note_Deal_Id =@DealNo ");

                DBParams[0] = ObjCon.GetINParameter("@strRemark", DealPledge_Req.strRemark, DbType.String);
                DBParams[1] = ObjCon.GetINParameter("@DealNo", DealPledge_Req.DealNo, DbType.String);
                DBParams[2] = ObjCon.GetINParameter("@User", DealPledge_Req.strUser, DbType.String);
                // The suspend reason is taken from the request's strLoanAccNo field, so callers
                // must put the reason text there.
                DBParams[3] = ObjCon.GetINParameter("@Reason", DealPledge_Req.strLoanAccNo, DbType.String);
                if (ObjCon.ExecuteSQL(SQL.ToString(), DBParams))
                {
                    ObjCon.CommitTransaction();
                    return true;
                }
                else
                {
                    // If the update reports failure, the transaction is rolled back and false is
                    // returned.
                    ObjCon.RollBackTransaction();
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Lifts a suspension by setting suspend_YN to 'N'. The same suspend time, user, reason and
        /// remark columns are overwritten with the release details, so the earlier suspend details
        /// are not kept on the deal row.
        /// </summary>
        internal bool DB_DealUnSuspend(DealPledge_Req DealPledge_Req)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] DBParams = new IDbDataParameter[4];

            DataTable dt = new DataTable();

            try
            {
                ObjCon.BeginTransaction();

                SQL = new StringBuilder();
                SQL.AppendLine(" UPDATE ");
                SQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Deals With(Rowlock)");
                SQL.AppendLine(" SET ");
                // Like DB_DealSuspend, it uses the server clock and reads the reason from
                // strLoanAccNo.
                SQL.AppendLine(" suspend_YN ='N', ");
                SQL.AppendLine(" suspend_at =getdate(), ");
                SQL.AppendLine(" Suspend_By =@User, ");
                SQL.AppendLine(" Suspend_Reason =@Reason, ");
                SQL.AppendLine(" suspend_Release_remark =@strRemark ");
                SQL.AppendLine(" WHERE Note_Deal_Id =@DealNo ");

                DBParams[0] = ObjCon.GetINParameter("@strRemark", DealPledge_Req.strRemark, DbType.String);
                DBParams[1] = ObjCon.GetINParameter("@DealNo", DealPledge_Req.DealNo, DbType.String);
                DBParams[2] = ObjCon.GetINParameter("@User", DealPledge_Req.strUser, DbType.String);
                DBParams[3] = ObjCon.GetINParameter("@Reason", DealPledge_Req.strLoanAccNo, DbType.String);
                if (ObjCon.ExecuteSQL(SQL.ToString(), DBParams))
                {
                    ObjCon.CommitTransaction();
                    return true;
                }
                else
                {
                    ObjCon.RollBackTransaction();
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the first IPv4 address of the local host as text; the pledge and unpledge paths
        /// store it as the audit IP.
        /// </summary>
        internal string GetSystemIP()
        {
            try
            {
                // Passing an empty host name asks DNS for the local machine's own host entry.
                var myHost = Dns.GetHostEntry(string.Empty);
                // IPv6 addresses are filtered out, so only InterNetwork (IPv4) addresses remain.
                var ipV4 = Array.FindAll(myHost.AddressList, a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
                // If the host has no IPv4 address, the empty array makes this index throw; the
                // error comes back as a plain Exception, which inside the pledge path causes a
                // rollback.
                return ipV4[0].ToString();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Lists the active entities mapped to a login, sorted by entity name. Only mappings with
        /// Member_Type 'L' count.
        /// </summary>
        internal DataTable DB_Get_Entity_Details(string strLoginID)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] DBParams = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                SQL.AppendLine(" SELECT  EMM.Member_ID,EMM.Entity_ID,EM.Entity_Name, EM.Entity_Code,EM.Rateset_Name ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Member_Map EMM ").Append(DB_Com_Methods.WNLC()).Append(",");
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master EM ").Append(DB_Com_Methods.WNLC());
                // Entities whose ActiveYN is not 'Y' are left out even when the login is mapped to
                // them.
                SQL.AppendLine(" WHERE EMM.Member_Type = 'L' AND EMM.Member_ID =@strLoginID  AND EM.Entity_Id = EMM.Entity_Id AND EM.ActiveYN='Y' ORDER BY EM.Entity_Name");


                DBParams[0] = ObjCon.GetINParameter("@strLoginID", strLoginID, DbType.String);

                return ObjCon.GetDataTable(SQL.ToString(), DBParams);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
                SQL = null;
            }
        }


        /// <summary>
        /// Builds and runs the tranche deal search. DateType picks both the join direction and the
        /// date column to filter; customer, deal and entity filters are added only when given.
        /// </summary>
        internal DataTable DB_build_Tranche_Deals_sql(Tranche_DealsReq TrancheDealsReq)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            IDbDataParameter[] DBParams = new IDbDataParameter[5];
            try
            {
                SQL = new StringBuilder();
                SQL.AppendLine(" SELECT  DISTINCT ");
                // DISTINCT collapses duplicate rows that the pledge-detail subqueries can produce
                // when several detail rows share a deal's latest time.
                SQL.AppendLine(" NM.coupon_PAyment_YN,ND.Active_YNFlag,ND.remark,ND.Amended_By,ND.Collateralised_At,ND.Collateralised_By,ND.Collateralised_YN,ND.Deleted_At,ND.Deleted_By,ND.Amended_At,  ");
                SQL.AppendLine(" ND.Amended_By,ND.Parent_RO_Id,ND.Note_Type,ND.Acknowledged_At,ND.Acknowledged_By,ND.Deletion_Reason,ND.Customer_Id,ND.Active_YNFlag,");
                SQL.AppendLine(" ND.Tranche_YN_Flag,ND.Note_Master_Id,ND.Created_At,ND.Customer_Credit_Cash_AC_Number,ND.Customer_Payout_Cash_AC_Number,");
                SQL.AppendLine(" ND.Customer_Payout_Cash_AC_Type,ND.Customer_Credit_Cash_AC_Type,ND.Exchange,ND.TSM_Employee_ID,ND.TSM_Employee_Name,ND.RM_Id,ND.RM_Name, ");
                SQL.AppendLine(" NM.Open_Date,ND.Tenor_Days,ND.Fixing_Date,ND.Start_Date,ND.Nominal_Amt,ND.Note_Ccy,ND.Notes_AC_No,ND.Customer_Name,ND.Internal_Counterparty, ");
                SQL.AppendLine(" ND.Note_Product_Name,ND.Note_Deal_Id,ND.Note_Master_Id, ND.Prematured_YN_Flag,ND.Book_Name,ND.ND_Entity_id,ND.Pledge_Remarks, ");
                // The CIN columns join two customer fields with ' - '. Under SQL Server's default
                // null handling, a NULL on either side makes the whole value NULL.
                SQL.AppendLine(" NM.Maturity_Date as [Maturity_Date],NM.Coupon_Payment_YN,NDM.BLKUWD_verify,NM.CALLABLE_YN,NM.PerUnit_Equivalent_Amount,NM.Product_Type, NM.Certificate_YN, NM.Minimum_Investment_Amount, AD.LongName,AD.DecimalAmount,CD.ResidentYN,CD.SMS1,CD.SMS2,CD.SMS1+' - '+CD.CreditRating1 as 'CIN2',CD.SMS2+' - '+CD.CreditRating2 as 'CIN3',CD.ExternalKey+' - '+CD.ExternalId as 'CIN1',NM.PreHedged_YN,NM.Note_Master_Id, NM.Value_Date as [Issue_Date] ");
                SQL.AppendLine(" ,TPD.PD_UNPLEDGED_BY, TPD.PD_UNPLEDGED_AT, TPD.PD_PLEDGED_BY, TPD.PD_PLEDGED_AT ");

                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Deals ND ").Append(DB_Com_Methods.WNLC());
                // For "Unpledged Date" the deal table is right-joined to the pledge summary, which
                // is driven by unpledge rows. Every other type left-joins, so deals with no pledge
                // history still appear with null pledge columns.
                if (TrancheDealsReq.DateType == "Unpledged Date")
                    SQL.AppendLine(" RIGHT OUTER JOIN");
                else
                    SQL.AppendLine(" LEFT OUTER JOIN");

                SQL.AppendLine(" (Select A.PD_Deal_Id,");
                // For the pledged and unpledged types, the pledge columns come from A (latest
                // pledge) and the unpledge columns from B (latest unpledge). Other types pick the
                // most recent event with the CASE below.
                if (TrancheDealsReq.DateType == "Pledged Date")
                    SQL.AppendLine(" A.PD_PLEDGED_AT, A.PD_PLEDGED_By,B.PD_UNPLEDGED_AT,B.PD_UNPLEDGED_By");
                else if (TrancheDealsReq.DateType == "Unpledged Date")
                    SQL.AppendLine(" A.PD_PLEDGED_AT, A.PD_PLEDGED_By,B.PD_UNPLEDGED_AT,B.PD_UNPLEDGED_By ");
                else
                {
                    // Example: with A pledged at time 5 and B unpledged at time 3, the first CASE
                    // takes A's pledge (5 > 3). The third CASE is false (5 < 3 fails and A's time
                    // is not null), so the unpledge columns come from A's row. If B has no row,
                    // B's unpledged time is NULL and A wins both.
                    SQL.AppendLine(" Case When (A.PD_PLEDGED_AT>B.PD_UNPLEDGED_AT OR B.PD_UNPLEDGED_AT IS NULL) then A.PD_PLEDGED_AT else B.PD_PLEDGED_AT  END PD_PLEDGED_AT, ");
                    SQL.AppendLine(" Case When (A.PD_PLEDGED_AT>B.PD_UNPLEDGED_AT OR B.PD_UNPLEDGED_AT IS NULL) then A.PD_PLEDGED_By else B.PD_PLEDGED_By  END PD_PLEDGED_By,");
                    SQL.AppendLine(" Case When (A.PD_PLEDGED_AT<B.PD_UNPLEDGED_AT OR A.PD_PLEDGED_AT IS NULL) then B.PD_UNPLEDGED_AT else A.PD_UNPLEDGED_AT  END PD_UNPLEDGED_AT,");
                    SQL.AppendLine(" Case When (A.PD_PLEDGED_AT<B.PD_UNPLEDGED_AT OR A.PD_PLEDGED_AT IS NULL) then B.PD_UNPLEDGED_By else A.PD_UNPLEDGED_By  END PD_UNPLEDGED_By");
                }

                // Subquery A holds, for each deal, the detail rows whose pledge time equals that
                // deal's latest pledge time.
                SQL.AppendLine(" FROM (Select Distinct TPD2.PD_Deal_Id,TPD2.PD_PLEDGED_AT,TPD2.PD_PLEDGED_By,TPD2.PD_UNPLEDGED_AT,TPD2.PD_UNPLEDGED_BY ");
                SQL.AppendLine(" FROM (Select  PD_Deal_Id ,Max(PD_PLEDGED_AT) [PD_PLEDGED_AT]");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Tranche_Pledge_Details ").Append(DB_Com_Methods.WNLC()).Append(" Group By PD_Deal_Id) TPD1,");
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Tranche_Pledge_Details TPD2 ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where(TPD1.PD_Deal_Id = TPD2.PD_Deal_Id) AND TPD1.PD_PLEDGED_AT=TPD2.PD_PLEDGED_AT )A ");

                if (TrancheDealsReq.DateType == "Unpledged Date")
                    SQL.AppendLine(" RIGHT OUTER JOIN");
                else
                    SQL.AppendLine(" LEFT OUTER JOIN");

                // Subquery B does the same for the latest unpledge time. MAX ignores NULLs and the
                // equality never matches NULL, so a deal that was never unpledged has no row in B.
                SQL.AppendLine("(Select Distinct TPD2.PD_Deal_Id,TPD2.PD_PLEDGED_AT,TPD2.PD_PLEDGED_By,TPD2.PD_UNPLEDGED_AT,TPD2.PD_UNPLEDGED_BY ");
                SQL.AppendLine(" From (Select  PD_Deal_Id ,Max(PD_UNPLEDGED_AT) [PD_UNPLEDGED_AT]");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Tranche_Pledge_Details ").Append(DB_Com_Methods.WNLC()).Append("Group By PD_Deal_Id) TPD1,");
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Tranche_Pledge_Details TPD2 ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where(TPD1.PD_Deal_Id = TPD2.PD_Deal_Id) AND TPD1.PD_UNPLEDGED_AT=TPD2.PD_UNPLEDGED_AT)B ");

                if (TrancheDealsReq.DateType == "Unpledged Date")
                    SQL.AppendLine(" ON A.PD_Deal_Id = B.PD_Deal_Id)TPD");
                else
                    SQL.AppendLine(" ON A.PD_Deal_Id = B.PD_Deal_Id)TPD ");

                // Matches each deal to its pledge summary. The tables that follow are comma-listed
                // and joined in the WHERE clause.
                SQL.AppendLine(" ON ND.Note_Deal_Id=TPD.PD_Deal_Id");

                SQL.Append(",").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Deals_Misc NDM ").Append(DB_Com_Methods.WNLC()).Append(",");
                SQL.AppendLine(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef AD ").Append(DB_Com_Methods.WNLC()).Append(",");
                SQL.AppendLine(PELRORIO_DBN.Instance().CustomerDbName).Append("..Customerdetails CD ").Append(DB_Com_Methods.WNLC()).Append(",");
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master NM ").Append(DB_Com_Methods.WNLC());
                // "ALL" skips the date filter, and the date parameters are then left unset below.
                if (TrancheDealsReq.DateType != "ALL")
                {
                    // The convert to nvarchar(11) and back drops the time part, so a row stamped
                    // at any time on the to-date still matches. Any DateType not listed compares
                    // start_date directly with the raw parameter strings.
                    if (TrancheDealsReq.DateType == "Created Date")
                        SQL.AppendLine(" WHERE convert(smalldatetime,convert(nvarchar(11),ND.created_at)) between convert(smalldatetime,@strFromDt ) and convert(smalldatetime,@strToDt )");
                    else if (TrancheDealsReq.DateType == "Pledged Date")
                        SQL.AppendLine(" WHERE convert(smalldatetime,convert(nvarchar(11),TPD.PD_PLEDGED_AT)) between convert(smalldatetime,@strFromDt ) and convert(smalldatetime,@strToDt) ");
                    else if (TrancheDealsReq.DateType == "Unpledged Date")
                        SQL.AppendLine(" WHERE convert(smalldatetime,convert(nvarchar(11),TPD.PD_UNPLEDGED_AT)) between convert(smalldatetime,@strFromDt ) and convert(smalldatetime,@strToDt)");
                    else if (TrancheDealsReq.DateType == "Maturity Date")
                        SQL.AppendLine(" WHERE convert(smalldatetime,convert(nvarchar(11),ND.Maturity_Date)) between convert(smalldatetime,@strFromDt) and convert(smalldatetime,@strToDt)");
                    else if (TrancheDealsReq.DateType == "Deleted Date")
                        SQL.AppendLine(" WHERE convert(smalldatetime,convert(nvarchar(11),ND.Deleted_At)) between convert(smalldatetime,@strFromDt) and convert(smalldatetime,@strToDt )");
                    else
                        SQL.AppendLine(" WHERE ND.start_date between  @strFromDt  and  @strToDt ");

                }
                else
                {
                    // The always-true condition lets the clauses below all start with AND.
                    SQL.AppendLine(" WHERE 1=1 ");
                }
                // These join conditions apply in every branch, so a deal with no matching asset or
                // customer row is never returned.
                SQL.AppendLine(" AND ND.Asset_Code = AD.Code AND ND.Customer_Id = CD.CustomerID ");

                // Empty strings skip the filter; a null CustId or DealId throws here instead of
                // being ignored.
                if (TrancheDealsReq.CustId.Length > 0)
                {
                    SQL.AppendLine(" AND ND.Customer_Id =@CustId");
                }
                if (TrancheDealsReq.DealId.Length > 0)
                {
                    SQL.AppendLine(" AND ND.Note_Deal_Id =@DealId");
                }
                SQL.AppendLine(" AND ND.Tranche_YN_Flag = 'Y' and ND.Note_Deal_Id = NDM.Note_Deal_Id and ND.Active_YNFlag='Y' AND ND.Note_Master_Id = NM.Note_Master_Id");
                // The entity filter is skipped only when EntityId prints as an empty string.
                if (TrancheDealsReq.EntityId.ToString() != string.Empty)
                {
                    SQL.AppendLine(" AND ND.ND_Entity_ID =@EntityId");
                }
                // For the pledged and unpledged types, the extra condition drops deals with no
                // pledge summary, which the outer join would otherwise keep. These two types also
                // get no ORDER BY.
                if (TrancheDealsReq.DateType == "Pledged Date" || TrancheDealsReq.DateType == "Unpledged Date")
                {
                    SQL.AppendLine(" AND ND.Note_Deal_Id = TPD.PD_Deal_Id ");
                }
                else
                {
                    SQL.AppendLine(" order by ND.Note_Deal_Id");
                }

                // All three filter parameters are bound even when their clause was not added to
                // the SQL.
                DBParams[0] = ObjCon.GetINParameter("@CustId", TrancheDealsReq.CustId, DbType.String);
                DBParams[1] = ObjCon.GetINParameter("@DealId", TrancheDealsReq.DealId, DbType.String);
                // EntityId is narrowed to Int16, so a value above 32767 or one that cannot be
                // converted throws before the query runs.
                DBParams[2] = ObjCon.GetIntParameter("@EntityId", Convert.ToInt16(TrancheDealsReq.EntityId));
                // When DateType is "ALL", slots 3 and 4 stay null because the SQL has no date
                // placeholders.
                if (TrancheDealsReq.DateType != "ALL")
                {
                    DBParams[3] = ObjCon.GetINParameter("@strToDt", TrancheDealsReq.strToDt, DbType.String);
                    DBParams[4] = ObjCon.GetINParameter("@strFromDt", TrancheDealsReq.strFromDt, DbType.String);
                }

                // Returns the matching rows; with no filters met the table is empty.
                return ObjCon.GetDataTable(SQL.ToString(), DBParams);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
                SQL = null;
            }
        }


        /// <summary>
        /// Returns the loan remark and Misc1 of a deal's pledge-detail rows. The pledge path writes
        /// the loan account number into Misc1, so this shows the stored account. A deal with no row
        /// returns an empty table.
        /// </summary>
        internal DataTable DB_Get_Details(string DealNo)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] DBParams = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();

                SQL.AppendLine(" SELECT  PD_Loan_Remark, Misc1 ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Tranche_Pledge_Details ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE PD_Deal_Id =@DealNo ");

                DBParams[0] = ObjCon.GetINParameter("@DealNo", DealNo, DbType.String);

                return ObjCon.GetDataTable(SQL.ToString(), DBParams);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
                SQL = null;
            }
        }
    }
}
