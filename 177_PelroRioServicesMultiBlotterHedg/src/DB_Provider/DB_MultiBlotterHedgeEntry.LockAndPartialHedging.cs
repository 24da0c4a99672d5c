/*
 * Locks a note for hedging, reads existing locks and hedge prices, runs the partial-hedging
 * allocation procedure, and marks order records as lapsed. Each method gets an accessor from the
 * factory, stores it in the shared instance field ObjCon, builds SQL in the shared field strSQL,
 * and clears both fields in its finally block. Lock handling centres on LockStatus rows keyed by
 * ObjectCode and ObjectID: a row means the note is locked, and its LockedBy and LockedAt values
 * are reported back. Table names are built from configured database names using the "Db..Table"
 * form.
 */
using System;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.MultiBlotterHedgeEntry.DataContract;
namespace PelroRio.Services.MultiBlotterHedgeEntry.DB_Provider
{
    internal partial class DB_MultiBlotterHedgeEntry
    {
        #region  START : DB METHODS

        /// <summary>
        /// Returns a one-row table with three string columns describing the lock. I_strCallFrom
        /// picks the path. When it is null or empty, the method checks for a lock and inserts one
        /// if none exists. When it is "HEDGE", it only checks. For any other value it returns the
        /// row unfilled.
        /// </summary>
        public DataTable DB_Lock_Product_For_Hedging(LockProdFprHedging_Req objReq)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);//Common DB from config file
            IDbDataParameter[] objParam = new IDbDataParameter[1];
            LockProdFprHedging_Resp objRes = new LockProdFprHedging_Resp();
            objReq.blnCloseConn = true; //Telling to the DB Acces to close the connection
            DataTable objdtResult = null;
            DataTable objDt = new DataTable();

            // Columns added by name only are typed as string, so the flag travels as the text
            // "true" or "false" rather than as a bool.
            objDt.Columns.Add("I_blnProductAlreadyLocked");
            objDt.Columns.Add("I_strProductAlreadyLocked_By");
            objDt.Columns.Add("I_strProductAlreadyLocked_At");

            // The single row is created before any branch runs, so every return path can write to
            // row 0. The unknown-caller path returns it with all cells DBNull.
            objDt.Rows.Add();

            try
            {
                strSQL = new StringBuilder();
                if (string.IsNullOrEmpty(objReq.I_strCallFrom))//Called from MBHE page
                {
                    // The lookup is by ObjectCode and ObjectID only, so a lock held under the same
                    // code and ID by any user or lock type counts as already locked.
                    strSQL.AppendLine(" Select * from " + PELRORIO_DBN.Instance().DCDDBName + "..LockStatus " + DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" Where ObjectCode = @ObjectCode");
                    strSQL.AppendLine(" AND ObjectID = @ObjectID");
                    objParam = new IDbDataParameter[2];
                    objParam[0] = ObjCon.GetINParameter("@ObjectCode", objReq.I_strObjectType.Trim(), DbType.String);
                    // I_lngNote_Master_ID is trimmed here, so it must be a non-null string. A null
                    // value throws and is wrapped by the catch block.
                    objParam[1] = ObjCon.GetINParameter("@ObjectID", Convert.ToString(objReq.I_lngNote_Master_ID.Trim()), DbType.String);
                    objdtResult = ObjCon.GetDataTable(strSQL.ToString(), objParam);
                    // Only the first matching row is read. With duplicate lock rows, the others
                    // are ignored.
                    if (objdtResult.Rows.Count > 0)
                    {
                        objRes.I_blnProductAlreadyLocked = "true";
                        // A DBNull column converts to "" through ToString. IsNullOrEmpty therefore
                        // maps both a NULL and an empty LockedBy to "".
                        if (string.IsNullOrEmpty(objdtResult.Rows[0]["LockedBy"].ToString()))
                        {
                            objRes.I_strProductAlreadyLocked_By = "";
                        }
                        else
                        {
                            // Both branches store the stored LockedBy value, so the result is the
                            // same whether or not the holder is the requesting user.
                            if (objdtResult.Rows[0]["LockedBy"].ToString() == objReq.UserID)
                            {
                                objRes.I_strProductAlreadyLocked_By = objdtResult.Rows[0]["LockedBy"].ToString();
                            }
                            else
                            {
                                objRes.I_strProductAlreadyLocked_By = objdtResult.Rows[0]["LockedBy"].ToString();
                            }
                        }
                        if (string.IsNullOrEmpty(objdtResult.Rows[0]["LockedAt"].ToString()))
                        {
                            objRes.I_strProductAlreadyLocked_At = "";
                        }
                        else
                        {
                            objRes.I_strProductAlreadyLocked_At = objdtResult.Rows[0]["LockedAt"].ToString();
                        }
                        objDt.Rows[0]["I_blnProductAlreadyLocked"] = objRes.I_blnProductAlreadyLocked;
                        objDt.Rows[0]["I_strProductAlreadyLocked_By"] = objRes.I_strProductAlreadyLocked_By;
                        objDt.Rows[0]["I_strProductAlreadyLocked_At"] = objRes.I_strProductAlreadyLocked_At;

                        return objDt;
                    }
                    else
                    {
                        // No lock row exists, so the caller is told the note was not already
                        // locked, and a new lock is written for the requesting user.
                        objRes.I_blnProductAlreadyLocked = "false";
                        objRes.I_strProductAlreadyLocked_By = "";
                        objRes.I_strProductAlreadyLocked_At = "";

                        strSQL = null;
                        strSQL = new StringBuilder();
                        strSQL.AppendLine(" Insert into " + PELRORIO_DBN.Instance().DCDDBName + "..LockStatus ");
                        // If LockStatus.ID is an identity column, the database assigns it and ID
                        // is left out of the column list. Otherwise the next ID comes from
                        // GetNextValue and is written into the SQL as a literal before the
                        // parameter placeholders. The column list and the value list must stay in
                        // the same order.
                        if (ObjCon.IsIdentitySet("LockStatus", "ID"))
                        {
                            strSQL.AppendLine(" (ObjectType, ObjectCode, ObjectID, LockedAt, LockedBy, LockedIP, LockType, Misc1, Misc2, Misc3) Values (");
                        }
                        else
                        {
                            strSQL.AppendLine("(ID, ObjectType, ObjectCode, ObjectID, LockedAt, LockedBy, LockedIP, LockType, Misc1, Misc2, Misc3) Values (");
                            strSQL.AppendLine(GetNextValue("LockStatus", "ID").ToString() + ",");
                        }
                        strSQL.AppendLine("@ObjectType,");
                        strSQL.AppendLine("@ObjectCode,");
                        strSQL.AppendLine("@ObjectID,");
                        strSQL.AppendLine("@LockedAt,");
                        strSQL.AppendLine("@LockedBy,");
                        strSQL.AppendLine("@LockedIP,");
                        // LockType is fixed to 'TRNHEDGE' and the three Misc columns are stored as
                        // NULL.
                        strSQL.AppendLine("'TRNHEDGE',NULL, NULL, NULL)");
                        objParam = new IDbDataParameter[6];
                        objParam[0] = ObjCon.GetINParameter("@ObjectType", objReq.I_strObjectType.Trim(), DbType.String);
                        // ObjectCode receives the untrimmed object type, while ObjectType and the
                        // earlier lookup use the trimmed value. The lookup therefore matches only
                        // when I_strObjectType has no surrounding spaces.
                        objParam[1] = ObjCon.GetINParameter("@ObjectCode", objReq.I_strObjectType, DbType.String);
                        objParam[2] = ObjCon.GetINParameter("@ObjectID", Convert.ToString(objReq.I_lngNote_Master_ID), DbType.String);
                        objParam[3] = ObjCon.GetINParameter("@LockedAt", Convert.ToString(objReq.Global_Server_Date) ?? "", DbType.String);
                        objParam[4] = ObjCon.GetINParameter("@LockedBy", Convert.ToString(objReq.UserID) ?? "", DbType.String);
                        objParam[5] = ObjCon.GetINParameter("@LockedIP", Convert.ToString(objReq.CurrentHostIPAddress) ?? "", DbType.String);
                        // Both outcomes write the same not-locked values. The returned row reads
                        // "false", "" and "" whether ExecuteSQL reports success or not.
                        if (ObjCon.ExecuteSQL(strSQL.ToString(), objParam))
                        {
                            objDt.Rows[0]["I_blnProductAlreadyLocked"] = objRes.I_blnProductAlreadyLocked;
                            objDt.Rows[0]["I_strProductAlreadyLocked_By"] = objRes.I_strProductAlreadyLocked_By;
                            objDt.Rows[0]["I_strProductAlreadyLocked_At"] = objRes.I_strProductAlreadyLocked_At;
                        }
                        else
                        {
                            objDt.Rows[0]["I_blnProductAlreadyLocked"] = objRes.I_blnProductAlreadyLocked;
                            objDt.Rows[0]["I_strProductAlreadyLocked_By"] = objRes.I_strProductAlreadyLocked_By;
                            objDt.Rows[0]["I_strProductAlreadyLocked_At"] = objRes.I_strProductAlreadyLocked_At;

                        }

                        return objDt;
                    }
                }
                else if (objReq.I_strCallFrom == "HEDGE")
                {
                    // The HEDGE path runs the same lookup but never inserts a lock. It reports on
                    // an existing lock only.
                    strSQL.AppendLine(" Select * from " + PELRORIO_DBN.Instance().DCDDBName + "..LockStatus " + DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" Where ObjectCode = @ObjectCode");
                    strSQL.AppendLine(" AND ObjectID = @ObjectID");
                    objParam = new IDbDataParameter[2];
                    // Here a null object type or ID is replaced with "" instead of being trimmed,
                    // so null input searches for empty keys instead of throwing.
                    objParam[0] = ObjCon.GetINParameter("@ObjectCode", objReq.I_strObjectType ?? "", DbType.String);
                    objParam[1] = ObjCon.GetINParameter("@ObjectID", Convert.ToString(objReq.I_lngNote_Master_ID) ?? "", DbType.String);
                    objdtResult = ObjCon.GetDataTable(strSQL.ToString(), objParam);
                    if (objdtResult.Rows.Count > 0)
                    {
                        objRes.I_blnProductAlreadyLocked = "true";
                        if (string.IsNullOrEmpty(objdtResult.Rows[0]["LockedBy"].ToString()))
                        {

                            objRes.I_strProductAlreadyLocked_By = "";
                        }
                        else
                        {
                            objRes.I_strProductAlreadyLocked_By = objdtResult.Rows[0]["LockedBy"].ToString();
                        }
                        if (string.IsNullOrEmpty(objdtResult.Rows[0]["LockedAt"].ToString()))
                        {
                            objRes.I_strProductAlreadyLocked_At = "";
                        }
                        else
                        {
                            objRes.I_strProductAlreadyLocked_At = objdtResult.Rows[0]["LockedAt"].ToString();
                        }
                    }
                    // When no row was found, these cells take whatever values the newly
                    // constructed response object holds, since none were assigned on that path.
                    objDt.Rows[0]["I_blnProductAlreadyLocked"] = objRes.I_blnProductAlreadyLocked;
                    objDt.Rows[0]["I_strProductAlreadyLocked_By"] = objRes.I_strProductAlreadyLocked_By;
                    objDt.Rows[0]["I_strProductAlreadyLocked_At"] = objRes.I_strProductAlreadyLocked_At;
                    return objDt;
                }
                else
                {//Else Extra Just Return the Empty DataTable
                    // The row added at the start is returned with DBNull in every column, which
                    // lets callers tell an unrecognised caller apart from the "true"/"false"
                    // cases.
                    return objDt;
                }
            }
            catch (Exception ex)
            {
                // Every failure reaches the caller wrapped in PelroRioServiceException.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Clearing the shared fields means the next call must create its own accessor and
                // builder. A method that skipped this setup would find ObjCon null.
                ObjCon = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the raw LockStatus rows for the given object code and note ID, with every
        /// column. An empty table means no lock is recorded. Unlike DB_Lock_Product_For_Hedging,
        /// this never creates a lock.
        /// </summary>
        public DataTable Chk_DB_LockProduct(string Note_Master_Id, string ObjCode)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);//Common DB from config file
            IDbDataParameter[] objParam = new IDbDataParameter[2];
            try
            {
                strSQL = new StringBuilder();
                strSQL.Append(" select * ");
                // Both values are bound as parameters, so the note ID is compared as a string
                // against ObjectID, matching how the insert above stores it.
                strSQL.Append(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..LockStatus " + DB_Com_Methods.WNLC() + " where  ObjectCode =@ObjCode ");
                strSQL.Append(" And ObjectID =@Note_Master_Id ");
                objParam[0] = ObjCon.GetINParameter("@ObjCode", ObjCode, DbType.String);
                objParam[1] = ObjCon.GetINParameter("@Note_Master_Id", Note_Master_Id, DbType.String);
                return ObjCon.GetDataTable(strSQL.ToString(), objParam);

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// USP_SP_OrderAllocation
        /// </summary>
        /// <param name="objReq"></param>
        /// <returns></returns>
        public DataTable DB_Partial_Hedging(PartialHedging_Details_Req objReq)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);//Common DB from config file
            // The array holds 21 slots: 20 input parameters followed by one output parameter.
            // Adding a parameter to the procedure call means resizing the array and keeping index
            // 20 for @O_errOut, or moving it.
            IDbDataParameter[] objParam = new IDbDataParameter[20 + 1];
            try
            {
                objParam[0] = ObjCon.GetINParameter("@Note_Master_ID", objReq.I_Note_Master_ID, DbType.String);
                objParam[1] = ObjCon.GetINParameter("@PO_ID", objReq.I_PO_ID, DbType.String);
                // OrderEntryBy is always "N" and ProductUnderlyingType is always "Basket" from
                // this caller. The request supplies only the note, order IDs, fill details,
                // allocation method and update flag.
                objParam[2] = ObjCon.GetINParameter("@OrderEntryBy", "N", DbType.String);
                objParam[3] = ObjCon.GetINParameter("@filled", objReq.I_filled, DbType.String);
                objParam[4] = ObjCon.GetINParameter("@filled_By", objReq.UserID.ToString(), DbType.String);
                objParam[5] = ObjCon.GetINParameter("@AllocationMethod", objReq.I_AllocationMethod, DbType.String);
                objParam[6] = ObjCon.GetINParameter("@UpdateYN", objReq.I_UpdateYN, DbType.String);
                objParam[7] = ObjCon.GetINParameter("@ProductUnderlyingType", "Basket", DbType.String);
                // PerUnitEquivalentAmount is the only value sent as a Double. Every other input
                // goes as a string, including the user ID converted with ToString.
                objParam[8] = ObjCon.GetINParameter("@PerUnitEquivalentAmount", objReq.PerUnitEquivalentAmount, DbType.Double);
                objParam[9] = ObjCon.GetINParameter("@RO_ID", objReq.I_RO_ID, DbType.String);
                // MISC1 to MISC10 are all sent as empty strings, so the procedure receives ""
                // rather than NULL for each.
                objParam[10] = ObjCon.GetINParameter("@MISC1", "", DbType.String);
                objParam[11] = ObjCon.GetINParameter("@MISC2", "", DbType.String);
                objParam[12] = ObjCon.GetINParameter("@MISC3", "", DbType.String);
                objParam[13] = ObjCon.GetINParameter("@MISC4", "", DbType.String);
                objParam[14] = ObjCon.GetINParameter("@MISC5", "", DbType.String);
                objParam[15] = ObjCon.GetINParameter("@MISC6", "", DbType.String);
                objParam[16] = ObjCon.GetINParameter("@MISC7", "", DbType.String);
                objParam[17] = ObjCon.GetINParameter("@MISC8", "", DbType.String);
                objParam[18] = ObjCon.GetINParameter("@MISC9", "", DbType.String);
                objParam[19] = ObjCon.GetINParameter("@MISC10", "", DbType.String);
                // The output parameter starts at 0. Its value after the call is not read here; the
                // caller gets only the table the procedure returns.
                objParam[20] = ObjCon.GetOUTParameter("@O_errOut", Convert.ToInt32("0"), DbType.Int32);

                return ObjCon.GetDataTableFromStProc("USP_SP_OrderAllocation", objParam);

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Marks Note_Order_RM rows as lapsed and returns the result of ExecuteSQL. The argument is
        /// matched against RO_Id, not against a note master column, despite the parameter name.
        /// </summary>
        public bool DB_Update_NoteOrderRMDataOrder(string Note_Master_Id)
        {

            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);//Common DB from config file
            IDbDataParameter[] objParam = new IDbDataParameter[1];
            try
            {

                strSQL = new StringBuilder();
                // The accessor is opened for the DCD database name, but the table is addressed
                // through the common database name, so the statement reaches across databases by
                // its qualified name.
                strSQL.Append(" update " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Order_RM " + DB_Com_Methods.WRLC());
                // Order_Status_Flag is overwritten with a fixed 16-character pattern and
                // Filled_Status becomes 'LAPSED'. Every row with the given RO_Id is affected.
                strSQL.Append(" set Order_Status_Flag ='YYYYYYYNNNNNNNNN', Filled_Status = 'LAPSED' where  RO_Id =@Note_Master_Id");
                objParam[0] = ObjCon.GetINParameter("@Note_Master_Id", Note_Master_Id, DbType.String);
                if (ObjCon.ExecuteSQL(strSQL.ToString(), objParam))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Lapses an order across three tables for one note master ID. It updates Note_Order_RM,
        /// then Note_Order_Product, then resets Verify_YN_Flag to 'N' on note_Master.
        /// </summary>
        public bool DB_Update_NoteOrderRMDataByNoteMasterId(string Note_Master_Id)
        {

            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);//Common DB from config file
            IDbDataParameter[] objParam = new IDbDataParameter[1];


            // These builders are typed as dynamic, so their Append and ToString calls are bound at
            // run time. A misspelled member would fail only when executed.
            dynamic sbNote_Order_Product = new StringBuilder();
            dynamic sbnote_Master = new StringBuilder();

            try
            {

                strSQL = new StringBuilder();
                strSQL.Append(" update " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Order_RM  ");
                strSQL.Append(DB_Com_Methods.WRLC());
                strSQL.Append(" set Order_Status_Flag ='YYYYYYYNNNNNNNNN', Filled_Status = 'LAPSED' where  Note_Master_ID =@Note_Master_Id");

                sbNote_Order_Product.Append("update " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Order_Product ");
                sbNote_Order_Product.Append(DB_Com_Methods.WRLC());
                sbNote_Order_Product.Append("set  Filled_Status='LAPSED' where Note_Master_Id=@Note_Master_Id");

                sbnote_Master.Append("update " + PELRORIO_DBN.Instance().CommonDBName + "..note_Master ");
                sbnote_Master.Append(DB_Com_Methods.WRLC());
                sbnote_Master.Append(" set  Verify_YN_Flag='N' where Note_Master_Id=@Note_Master_Id");

                objParam[0] = ObjCon.GetINParameter("@Note_Master_Id", Note_Master_Id, DbType.String);
                // The second and third updates run only when the first ExecuteSQL returns true. If
                // the first returns false, nothing else is touched and the method returns false.
                if (ObjCon.ExecuteSQL(strSQL.ToString(), objParam))
                {
                    // The array already has length 1, so the resize leaves it unchanged. A fresh
                    // parameter object is created for each statement rather than reusing the
                    // previous one.
                    Array.Resize(ref objParam, 1);
                    objParam[0] = ObjCon.GetINParameter("@Note_Master_Id", Note_Master_Id, DbType.String);
                    // The results of this update and the next are not checked. The method returns
                    // true once the first update succeeds, even if these two change no rows or
                    // report failure.
                    ObjCon.ExecuteSQL(sbNote_Order_Product.ToString(), objParam);
                    Array.Resize(ref objParam, 1);
                    objParam[0] = ObjCon.GetINParameter("@Note_Master_Id", Note_Master_Id, DbType.String);
                    ObjCon.ExecuteSQL(sbnote_Master.ToString(), objParam);
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the ask and bid prices and yields recorded in Note_MTM_Price for one note. An
        /// empty table means no mark-to-market price is stored; several rows are possible if the
        /// note has more than one entry.
        /// </summary>
        public DataTable Chk_DB_HedgePrice(string Note_Master_Id)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);//Common DB from config file
            IDbDataParameter[] objParam = new IDbDataParameter[1];
            try
            {
                strSQL = new StringBuilder();
                strSQL.Append(" select NMP_Ask_Price, NMP_Bid_Price,NMP_Ask_Yield,NMP_Bid_Yield  ");
                // The filter uses NMP_note_master_id with the note ID bound as a string parameter,
                // the same way the other lookups in this class bind their IDs.
                strSQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_MTM_Price  " + DB_Com_Methods.WNLC() + " where  NMP_note_master_id  =@Note_Master_Id");
                objParam[0] = ObjCon.GetINParameter("@Note_Master_Id", Note_Master_Id, DbType.String);
                return ObjCon.GetDataTable(strSQL.ToString(), objParam);

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null;
                strSQL = null;
            }
        }
        #endregion
    }
}
