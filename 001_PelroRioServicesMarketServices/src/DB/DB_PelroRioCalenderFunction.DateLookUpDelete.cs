/*
 * Copies holiday records into an audit log and deletes date lookup rows, all through the class's
 * shared oConn accessor and its sql and parameters fields. DB_Holiday_Import_AuditTrail copies the
 * current holidaycalendar row into HolidayCalendar_Log, with a sequence number counted per
 * holiday, inside its own transaction. DB_Delete_DateLookUp walks an array of
 * DC_InsetUpdateDateLookup items and turns each field into a string. For each item it writes a "D"
 * audit record through DB_Insert_Update_Date_Look_Up_AuditTrail and then deletes the matching
 * Date_LookUp row, one transaction per item. Both methods create oConn only when it is null, so
 * whichever runs first picks the database name the accessor is opened with.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;


using System.Linq;
using PelroRio.Services.MarketServices.DataContract;
using PelroRio.SVCLib.Core;
using static PelroRio.SVCLib.Core.DB.DB_Com_Methods;
using PelroRio.NDLib.Core.Com;
using Microsoft.VisualBasic.CompilerServices;

namespace PelroRio.Services.MarketServices.DB
{
    internal partial class DB_PelroRioCalenderFunction
    {
        //Database Audit Insert
        public bool DB_Holiday_Import_AuditTrail(string CurrentHostIPAddress, string UserID, string strServerDate, string ID, string StrIUDType, string Old_New_Flag)
        {
            // strSQLCheckCountFlag holds the MAX query text, and strCheckCountFlag ends up holding
            // the per-holiday sequence number written to the SequenceId column.
            string strSQLCheckCountFlag;
            string strCheckCountFlag;
            DataTable thisdt;
            string AuditID = "";
            try
            {
                // oConn is a field shared across the partial class; it is created here against the
                // definition database only if no earlier call left one open.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                strCheckCountFlag = "";
                // The transaction starts before the MAX read, so reading the last sequence and
                // inserting the new log row commit or roll back together.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                // The IUD type picks the letter written to Old_New_Flag: "D" gives "O", "I" gives
                // "N", "U" takes the caller's Old_New_Flag, and any other value leaves it as "".
                if (StrIUDType == "D")
                {
                    AuditID = "O";
                }
                else if (StrIUDType == "I")
                {
                    AuditID = "N";
                }
                else if (StrIUDType == "U")
                {
                    AuditID = Old_New_Flag;
                }
                // sql and parameters are class fields reused by other methods, so both are
                // replaced with new instances rather than appended to.
                sql = new StringBuilder();
                parameters = new List<IDbDataParameter>();
                sql.Append("");
                // MAX(sequenceID) over the rows for this HolidayCal_ID gives the last sequence
                // written for that holiday. It comes back as DBNull when the holiday has no log
                // rows yet.
                sql.Append(" SELECT MAX(sequenceID) as 'cnt' from " + PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar_Log " + DB_Com_Methods.WNLC() + " where HolidayCal_ID = " + "@ID" + " ");
                parameters.Add(oConn.GetINParameter("@ID", ID, DbType.String));
                strSQLCheckCountFlag = sql.ToString();
                thisdt = oConn.GetDataTable(strSQLCheckCountFlag, parameters.ToArray());
                if (thisdt.Rows.Count > 0)
                {
                    // A DBNull MAX prints as an empty string, so the sequence starts at "1". A MAX
                    // of 0 also gives "1", and any other MAX is incremented, for example 4 becomes
                    // "5". If the query returns no row at all, strCheckCountFlag stays "".
                    if (thisdt.Rows[0]["cnt"].ToString() != "")
                    {
                        if (Convert.ToInt64(thisdt.Rows[0]["cnt"]) == 0)
                        {
                            strCheckCountFlag = "1";
                        }
                        else
                        {
                            strCheckCountFlag = Convert.ToString(Convert.ToInt64(thisdt.Rows[0]["cnt"]) + 1);
                        }

                    }
                    else
                    {
                        strCheckCountFlag = "1";
                    }

                }


                string sequenceID;
                // GetNextValue supplies the key for the AuditID column of HolidayCalendar_Log.
                // This is separate from the per-holiday sequence computed above.
                sequenceID = DB_Com_Methods.GetNextValue(oConn, "HolidayCalendar_Log", "AuditID").ToString();
                sql = new StringBuilder();
                parameters = new List<IDbDataParameter>();
                sql.Append("");
                // Values map to columns as follows: @SequenceID fills the AuditID column, the
                // local AuditID letter fills Old_New_Flag, and @CountFlag fills SequenceId. The
                // five AuditMisc columns get empty strings.
                sql.Append(" INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar_Log " + DB_Com_Methods.WRLC() + " (AuditID,HolidayCal_ID, ");
                sql.Append(" HolidayCcy, HolidayDate, HolidayName, Misc, ");
                sql.Append(" HolidayType,IUDType , ");
                sql.Append(" AuditActionBy,AuditActionAt,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5,");
                sql.Append(" AuditIp, Old_New_Flag, SequenceId");
                sql.Append(" )  ");
                sql.Append(" Select  ");
                sql.Append(" @SequenceID, @ID, ");
                sql.Append(" HolidayCCy,Holidaydate, HolidayName , Misc,");
                sql.Append(" HolidayType,  @IUDType, ");
                sql.Append(" @UserID, @ActionAt ,'','','','','', ");
                sql.Append(" @HostIP,@AuditID,@CountFlag");
                // INSERT ... SELECT takes the holiday columns from the live holidaycalendar row
                // whose Id equals @ID. If no such row exists, the SELECT yields nothing to insert.
                sql.Append(" FROM  " + PELRORIO_DBN.Instance().DefinitionDBName + " ..holidaycalendar " + DB_Com_Methods.WNLC() + "  WHERE Id =@ID" + "");
                parameters.Add(oConn.GetINParameter("@ID", ID, DbType.String));
                parameters.Add(oConn.GetINParameter("@SequenceID", sequenceID, DbType.String));
                parameters.Add(oConn.GetINParameter("@IUDType", StrIUDType, DbType.String));
                parameters.Add(oConn.GetINParameter("@UserID", UserID, DbType.String));
                // The server date string goes through Strings.Format with a 12-hour "hh" pattern
                // and then Core_Date.PelroRioDateTime, and is bound as a string.
                parameters.Add(oConn.GetINParameter("@ActionAt", Core_Date.PelroRioDateTime(Strings.Format(strServerDate, "dd-MMM-yyyy hh:mm:ss")), DbType.String));
                parameters.Add(oConn.GetINParameter("@HostIP", CurrentHostIPAddress, DbType.String));
                parameters.Add(oConn.GetINParameter("@AuditID", AuditID, DbType.String));
                parameters.Add(oConn.GetINParameter("@CountFlag", strCheckCountFlag, DbType.String));
                if (oConn.ExecuteSQL(sql.ToString(), parameters.ToArray()))
                {
                    // The transaction is committed only when ExecuteSQL reports success; otherwise
                    // it is rolled back and false is returned.
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception rolls back the open transaction and is rethrown as a new Exception
                // carrying only the inner exception's text, so the original type and stack trace
                // are not kept.
                oConn.RollBackTransaction(true);
                throw new Exception(ex.InnerException.ToString());
            }
        }

        


        public bool DB_Delete_DateLookUp(string CurrentHostIPAddress, DC_InsetUpdateDateLookup[] structDB)
        {
            // normalretval is the method's result; it starts false, so an empty array returns
            // false.
            bool normalretval = false;

            string strSQLNormal = null;
            bool strInsertAuditTrail = false;
            string strPairType = null;
            string strPairCode = null;
            string strTransactionDate = null;
            string strTranscationDay = null;
            string strTenorCode = null;
            string strSpotDate = null;
            string strDepositeDate = null;
            string strFixingDate = null;
            string strMaturityDate = null;
            string strValueDays = null;
            string strEntityID = null;
            string strActiveYN = null;
            string strNegateYN = null;
            string strReverseYN = null;
            string strReversePair = "";
            string nDLID = "";
            string strUpdated_At = "";
            string strUpdatedBy = "";
            int i = 0;
            string strMisc3 = "";
            string strMisc4 = "";
            try
            {
                // The accessor is created against the common database only when oConn is null. The
                // Date_LookUp table name below is qualified with CommonDBName either way.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Each array element is handled on its own, with its own transaction, audit write
                // and delete.
                for (i = 0; i <= structDB.Length - 1; i++)
                {
                    // A DBNull DL_ID or Entity_ID becomes "0"; any other value is used as its
                    // string form.
                    if (!Information.IsDBNull(structDB[i].DL_ID))
                        nDLID = structDB[i].DL_ID.ToString();
                    else
                        nDLID = "0";
                    if (!Information.IsDBNull(structDB[i].Entity_ID))
                        strEntityID = structDB[i].Entity_ID.ToString();
                    else
                        strEntityID = "0";
                    // Each remaining field becomes "" when its string form is null or empty, so
                    // the WHERE clause below binds empty strings rather than NULLs.
                    if (string.IsNullOrEmpty(structDB[i].Pair_Type.ToString()))
                        strPairType = "";
                    else
                        strPairType = structDB[i].Pair_Type.ToString();
                    
                    if (string.IsNullOrEmpty(structDB[i].Pair_Code.ToString()))
                        strPairCode = "";
                    else
                        strPairCode = structDB[i].Pair_Code.ToString();
                    
                    if (string.IsNullOrEmpty(structDB[i].Transaction_Date.ToString()))
                        strTransactionDate = "";
                    else
                        strTransactionDate = structDB[i].Transaction_Date.ToString();
                    
                    // Transaction_Day is assigned only when non-empty; otherwise strTranscationDay
                    // keeps the value from an earlier element.
                    if (!string.IsNullOrEmpty(structDB[i].Transaction_Day.ToString()))
                        strTranscationDay = structDB[i].Transaction_Day.ToString();
                    
                    if (string.IsNullOrEmpty(structDB[i].Tenor_Code.ToString()))
                        strTenorCode = "";
                    else
                        strTenorCode = structDB[i].Tenor_Code.ToString();
                    
                    if (string.IsNullOrEmpty(structDB[i].Value_Days.ToString()))
                        strValueDays = "";
                    else
                        strValueDays = structDB[i].Value_Days.ToString();
                    
                    if (string.IsNullOrEmpty(structDB[i].Active_YN.ToString()))
                        strActiveYN = "";
                    else
                        strActiveYN = structDB[i].Active_YN.ToString();
                    
                    if (string.IsNullOrEmpty(structDB[i].Negate_YN.ToString()))
                        strNegateYN = "";
                    else
                        strNegateYN = structDB[i].Negate_YN.ToString();
                    
                    if (string.IsNullOrEmpty(structDB[i].Reverse_YN.ToString()))
                        strReverseYN = "";
                    else
                        strReverseYN = structDB[i].Reverse_YN.ToString();
                    
                    if (string.IsNullOrEmpty(structDB[i].Reverse_YN.ToString()))
                        strReverseYN = "";
                    else
                        strReverseYN = structDB[i].Reverse_YN.ToString();
                    // With Reverse_YN equal to "Y" in any case, an empty Reverse_Pair is derived
                    // from the pair code: trimmed "EUR - USD" gives left three "EUR" and right
                    // three "USD", so the result is "USD - EUR".
                    if (strReverseYN.ToUpper() == "Y")
                    {
                        if (string.IsNullOrEmpty(structDB[i].Reverse_Pair.ToString()))
                        {
                            // When the pair code is empty, strReversePair is not assigned here and
                            // keeps the value from an earlier element, or "" for the first one.
                            if (Strings.Len(strPairCode) > 0)
                            {
                                strMisc3 = Strings.Left(Strings.Trim(strPairCode), 3);
                                strReversePair = Strings.Right(Strings.Trim(strPairCode), 3) + " - " + strMisc3;
                            }
                        }
                        else
                        {
                            strReversePair = structDB[i].Reverse_Pair.ToString();
                        }
                    }
                    else
                    {
                        // When Reverse_YN is not "Y", the supplied Reverse_Pair is used as is,
                        // even if empty.
                        strReversePair = structDB[i].Reverse_Pair.ToString();
                    }
                    if (string.IsNullOrEmpty(structDB[i].Spot_Date.ToString()))
                        strSpotDate = "";
                    else
                        strSpotDate = structDB[i].Spot_Date.ToString();
                    
                    if (string.IsNullOrEmpty(structDB[i].Deposit_Date.ToString()))
                        strDepositeDate = "";
                    else
                        strDepositeDate = structDB[i].Deposit_Date.ToString();
                    
                    if (string.IsNullOrEmpty(structDB[i].Fixing_Date.ToString()))
                        strFixingDate = "";
                    else
                        strFixingDate = structDB[i].Fixing_Date.ToString();
                    
                    if (string.IsNullOrEmpty(structDB[i].Maturity_Date.ToString()))
                        strMaturityDate = "";
                    else
                        strMaturityDate = structDB[i].Maturity_Date.ToString();
                    
                    // Misc2 is passed to the audit call as strMisc4 but is not part of the
                    // delete's WHERE clause.
                    if (string.IsNullOrEmpty(structDB[i].Misc2.ToString()))
                        strMisc4 = "";
                    else
                        strMisc4 = structDB[i].Misc2.ToString();


                    // Updated_By and Updated_At are used only by the audit call.
                    if (string.IsNullOrEmpty(structDB[i].Updated_By.ToString()))
                        strUpdatedBy = "";
                    else
                        strUpdatedBy = structDB[i].Updated_By.ToString();


                    if (string.IsNullOrEmpty(structDB[i].Updated_At.ToString()))
                        strUpdated_At = "";
                    else
                        strUpdated_At = structDB[i].Updated_At.ToString();


                    // A transaction is opened for each element before the audit call and the
                    // delete run.
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                    strSQLNormal = "SLECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Date_LookUp ";
                    strSQLNormal = strSQLNormal + " INSERT INTO Date_LookUp";
                    strSQLNormal = "";
                    // The shared parameters field gets a new list for this element's delete.
                    parameters = new List<IDbDataParameter>();


                    // The delete matches on every listed column with plain equality. Because empty
                    // values are bound as "" and not NULL, a row whose column is NULL never
                    // matches.
                    strSQLNormal = " Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..Date_LookUp " + DB_Com_Methods.WRLC();
                    strSQLNormal = strSQLNormal + " WHERE ";
                    strSQLNormal = strSQLNormal + "  Pair_Type =@strPairType" ;
                    strSQLNormal = strSQLNormal + "  and " + "Pair_Code =@strPairCode" ;
                    strSQLNormal = strSQLNormal + "  AND";
                    // Date values are bound as strings and converted with convert(date, ...) on
                    // the server, so their text must be parseable there as a date.
                    strSQLNormal = strSQLNormal + "  Transaction_Date = convert(date,@strTransactionDate" + ")";
                    strSQLNormal = strSQLNormal + "  AND ";
                    strSQLNormal = strSQLNormal + "  Tenor_Code =@strTenorCode";
                    strSQLNormal = strSQLNormal + "  AND ";
                    strSQLNormal = strSQLNormal + "  Misc1 =@strMisc1";
                    strSQLNormal = strSQLNormal + "  and ";
                    // Strings.Trim is applied to the literal "@strEntityID", so the clause refers
                    // to the same parameter name bound below.
                    strSQLNormal = strSQLNormal + "  DL_Entity_ID = " + Strings.Trim("@strEntityID");
                    strSQLNormal = strSQLNormal + "  AND";
                    strSQLNormal = strSQLNormal + "  Active_YN =@strActiveYN";
                    strSQLNormal = strSQLNormal + "  AND ";
                    strSQLNormal = strSQLNormal + "  Negate_YN = @strNegateYN";
                    strSQLNormal = strSQLNormal + "  AND ";
                    strSQLNormal = strSQLNormal + "  Reverse_YN = @strReverseYN";
                    strSQLNormal = strSQLNormal + "  and ";
                    strSQLNormal = strSQLNormal + "  Reverse_Pair =@strReversePair";
                    strSQLNormal = strSQLNormal + "  AND";
                    strSQLNormal = strSQLNormal + "  Spot_Date = convert(date,@strSpotDate" + ")";
                    strSQLNormal = strSQLNormal + "  AND";
                    strSQLNormal = strSQLNormal + "  Deposit_Date = convert(date,@strDepositeDate" + ")";
                    strSQLNormal = strSQLNormal + "  AND";
                    strSQLNormal = strSQLNormal + "  Fixing_Date = convert(date,@strFixingDate" + ")";
                    strSQLNormal = strSQLNormal + "  AND";
                    strSQLNormal = strSQLNormal + "  Maturity_Date = convert(date,@strMaturityDate" + ")";
                    parameters.Add(oConn.GetINParameter("@strPairType", strPairType, DbType.String));
                    parameters.Add(oConn.GetINParameter("@strPairCode", strPairCode, DbType.String));
                    parameters.Add(oConn.GetINParameter("@strTransactionDate", strTransactionDate, DbType.String));
                    parameters.Add(oConn.GetINParameter("@strTenorCode", strTenorCode, DbType.String));
                    // The value from Value_Days is matched against the Misc1 column through the
                    // @strMisc1 parameter.
                    parameters.Add(oConn.GetINParameter("@strMisc1", strValueDays, DbType.String));
                    parameters.Add(oConn.GetINParameter("@strEntityID", strEntityID, DbType.String));
                    parameters.Add(oConn.GetINParameter("@strActiveYN", strActiveYN, DbType.String));
                    parameters.Add(oConn.GetINParameter("@strNegateYN", strNegateYN, DbType.String));
                    parameters.Add(oConn.GetINParameter("@strReverseYN", strReverseYN, DbType.String));
                    parameters.Add(oConn.GetINParameter("@strReversePair", strReversePair, DbType.String));
                    parameters.Add(oConn.GetINParameter("@strSpotDate", strSpotDate, DbType.String));
                    parameters.Add(oConn.GetINParameter("@strDepositeDate", strDepositeDate, DbType.String));
                    parameters.Add(oConn.GetINParameter("@strFixingDate", strFixingDate, DbType.String));
                    parameters.Add(oConn.GetINParameter("@strMaturityDate", strMaturityDate, DbType.String));
                    // The audit call below rebuilds the shared parameters field, so the delete keeps its own.
                    IDbDataParameter[] deleteParameters = parameters.ToArray();

                    //For insert into Audit Trail Table
                    if (DB_Insert_Update_Date_Look_Up_AuditTrail(nDLID ,
                                                                 strPairType,
                                                                 strPairCode,
                                                                 strTransactionDate, 
                                                                 strTenorCode,
                                                                 strValueDays,
                                                                 strMisc4,
                                                                 strEntityID,
                                                                 strActiveYN,
                                                                 strNegateYN, 
                                                                 strReverseYN, 
                                                                 strReversePair, 
                                                                 strSpotDate, 
                                                                 strDepositeDate, 
                                                                 strFixingDate, 
                                                                 strMaturityDate, 
                                                                 "D", 
                                                                 strUpdatedBy, 
                                                                 strUpdated_At, 
                                                                 CurrentHostIPAddress))
                    {
                        // The audit result is stored, but the delete below runs whatever that
                        // result is.
                        strInsertAuditTrail = true;
                    }
                    else
                    {
                        strInsertAuditTrail = false;
                    }
                    // For Delete From Main Table
                    if (oConn.ExecuteSQL(strSQLNormal, deleteParameters))
                    {
                        // The commit happens only when both the delete and the audit write
                        // succeeded. If the delete succeeded but the audit returned false, this
                        // block neither commits nor rolls back, and normalretval keeps its earlier
                        // value.
                        if (strInsertAuditTrail == true)
                        {
                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                            normalretval = true;
                        }
                    }
                    else
                    {
                        // A failed delete rolls back this element's transaction and sets the
                        // result to false, and the loop then continues with the next element.
                        oConn.RollBackTransaction(true);
                        normalretval = false;

                    }
                }
                // The result reflects the last element that either committed or failed to delete:
                // [ok, ok] gives true, [ok, fail] gives false, and [fail, ok] gives true.
                return normalretval;
            }
            catch (Exception ex)
            {
                normalretval = false;
                oConn.RollBackTransaction(true);
                // oConn is cleared after the rollback so that the next call creates a fresh
                // accessor. The exception is then rethrown with only the inner exception's text.
                oConn = null;
                throw new Exception(ex.InnerException.ToString());
            }
        }

       
    }
}
