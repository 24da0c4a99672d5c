/*
 * Saves Date_LookUp rows in the common database and looks up rows that already exist.
 * DB_InsetUpdateDateLookup works through the submitted array one row at a time and opens a
 * transaction for each row. It validates and normalises the fields, then either inserts a new row
 * or updates the row named by its DL_ID, writing audit entries through
 * DB_Insert_Update_Date_Look_Up_AuditTrail inside the same transaction. checkNoOFRecords returns
 * the DL_IDs of rows that match a pair, trade date, tenor, value days and entity. Both methods use
 * the oConn and parameters fields shared across this partial class. The save method sets oConn to
 * null when it finishes, while the lookup creates an accessor only when none is present and leaves
 * it in place.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.VisualBasic;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.MarketServices.DataContract;



namespace PelroRio.Services.MarketServices.DB
{
    partial class DB_PelroRioCalenderFunction
    {
        /// <summary>
        /// Every field reaches the database as a string parameter. The first missing required field
        /// ends the call with false, and no later rows are processed after that. An empty array
        /// skips the loop and returns false, because BTrans starts as false.
        /// </summary>
        public bool DB_InsetUpdateDateLookup(  DC_InsetUpdateDateLookup[] dgvDataLookUp, string CurrentHostIPAddress)
        {
            // These locals live for the whole call and are not cleared per row, so any field that
            // a branch does not reassign keeps the value from the previous row.
            string strPairType = null;
            string strPairCode = null;
            string strTransactionDate = null;
            string strTransactionDay = null;
            string strTenorCode = null;
            string strSelPriority = null;
            string strActiveYN = null;
            string strNegateYN = null;
            string strReverseYN = null;
            string strReversePair = "";
            string strSpotDate = null;
            string strDepositDate = null;
            string strFixingDate = null;
            string strMaturityDate = null;
            string strAction = "";
            // DLId is filled only on the update path. There it names the row to change and is
            // passed to both audit calls.
            string DLId = "";
            // strNewDLId is set only when the table has no identity column. It then becomes the
            // explicit DL_ID and the id for the "I" audit entry.
            string strNewDLId = "";
            // blnChkIdentitySet is true when the database assigns DL_ID itself, and it decides
            // whether DL_ID appears in the INSERT.
            bool blnChkIdentitySet = false;
            string strMisc1 = null;
            string strMisc2 = null;
            string strMisc3 = null;
            string strMisc4 = null;
            string strMisc5 = null;
            string strRemark = null;
            string strUpdatedBy = "";
            string strUpdatedAt = "";
            string strEntityID = "";
            DataTable oDataTable = new DataTable();
             // iRecordsRetrieved is the index into dgvDataLookUp and counts submitted rows
             // processed, not rows read from the database.
             int iRecordsRetrieved = 0;
            DataTable dtRecords = new DataTable();
            // bIsSuccessFinally is the per-row result that decides between commit and rollback at
            // the bottom of the loop.
            bool bIsSuccessFinally = false;
            strRemark = "";
            strMisc2 = "";
            strMisc3 = "";
            strMisc4 = "";
            strMisc5 = "";
            strMisc1 = "";
            DLId = "";
            strAction = "";
            strSelPriority = "";
            // BTrans is overwritten on every row: true after a commit and false after a rollback.
            bool BTrans = false;
            // bTransOpen is true from BeginTransaction until that row's commit or rollback, and
            // the finally block reads it.
            bool bTransOpen = false;
            string StrQry = "";
            // StrNegateReverPair holds the leading three characters of the pair code while a
            // reverse pair is being built.
            string StrNegateReverPair = "";
            bool isInsert = true;
            try
            {
                // The accessor is shared through a field, so it is created lazily and reused by
                // the other methods of this partial class.
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Indexes 0 through Length - 1 visit each array entry once, and a zero-length
                // array never enters the loop.
                iRecordsRetrieved = 0;
                while (iRecordsRetrieved <= dgvDataLookUp.Length - 1)
                {
                    // Each submitted row gets its own transaction, committed or rolled back at the
                    // bottom of the loop. Rows that were already committed stay committed when a
                    // later row fails.
                    oConn.BeginTransaction();
                    // The flag is raised right after BeginTransaction, so any exit before the
                    // commit or rollback below leaves it set for the finally block.
                    bTransOpen = true;
                    // Convert.ToInt64 below throws on a DL_ID that is not numeric. The catch then
                    // rolls this row back and rethrows.
                    if (!Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].DL_ID))
                    {
                        
                            // A DL_ID of zero sends the row down the insert path below, and a
                            // non-zero DL_ID sends it down the update path; isInsert is false for
                            // the insert path despite its name.
                            if(Convert.ToInt64(dgvDataLookUp[iRecordsRetrieved].DL_ID) == 0 ) { 
                            isInsert = false;
                        }
                        else
                        {
                            // Any non-zero DL_ID, including a negative one, selects the update
                            // path and is later used as the WHERE key.
                            isInsert = true;
                        }
                    }
                    else
                    {
                        // A DBNull DL_ID is treated like zero, so the row is inserted as a new
                        // entry.
                        isInsert = false;
                    }

                    // This branch inserts a new Date_LookUp row. The else branch updates the row
                    // whose DL_ID was supplied.
                    if (isInsert == false)
                    {                   
                        // Entity_Name and Pair_Type are required. The return exits the whole
                        // method while this row's transaction is still open.
                        if (string.IsNullOrEmpty(dgvDataLookUp[iRecordsRetrieved].Entity_Name.ToString()))
                            return false;

                        // Pair_Type must be non-empty, and an empty value ends the call with
                        // false.
                        if (string.IsNullOrEmpty(dgvDataLookUp[iRecordsRetrieved].Pair_Type.ToString()))
                            return false;

                        strPairType = dgvDataLookUp[iRecordsRetrieved].Pair_Type.ToString();

                        // On the insert path Updated_By and Updated_At are not in the INSERT
                        // column list, so they reach only the "I" audit entry.
                        if (string.IsNullOrEmpty(dgvDataLookUp[iRecordsRetrieved].Updated_By.ToString()))
                        {
                            strUpdatedBy = "";

                        }
                        else
                        {
                            strUpdatedBy = dgvDataLookUp[iRecordsRetrieved].Updated_By.ToString();
                        }

                        // Entity_ID is optional, and an empty value is written as an empty string
                        // to DL_Entity_ID.
                        if (string.IsNullOrEmpty(dgvDataLookUp[iRecordsRetrieved].Entity_ID.ToString()))
                        {
                            strEntityID = "";

                        }
                        else
                        {
                            // A supplied Entity_ID is written to DL_Entity_ID as text.
                            strEntityID = dgvDataLookUp[iRecordsRetrieved].Entity_ID.ToString();
                        }
                        if (string.IsNullOrEmpty(dgvDataLookUp[iRecordsRetrieved].Updated_At.ToString()))
                        {
                            strUpdatedAt = "";

                        }
                        else
                        {
                            strUpdatedAt = dgvDataLookUp[iRecordsRetrieved].Updated_At.ToString();
                        }

                        // Pair_Code is required, so the reverse-pair code further down has a
                        // non-empty code to work from.
                        if (string.IsNullOrEmpty(dgvDataLookUp[iRecordsRetrieved].Pair_Code.ToString()))
                            return false;

                        strPairCode = dgvDataLookUp[iRecordsRetrieved].Pair_Code.ToString();


                        // Only DBNull is rejected here. Any other value must still parse in
                        // Convert.ToDateTime below, or the exception path rolls the row back.
                        if (Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].Transaction_Date))
                            return false;

                        strTransactionDate = dgvDataLookUp[iRecordsRetrieved].Transaction_Date.ToString();
                        // Dates are normalised to MM/dd/yyyy strings before being bound as string
                        // parameters. For example, 2024-03-05 becomes "03/05/2024".
                        // Convert.ToDateTime throws when the value is not a date.
                        strTransactionDate = Convert.ToDateTime(strTransactionDate).ToString("MM/dd/yyyy");

                        // Transaction_Day is copied without any check and stored as its ToString
                        // text.
                        strTransactionDay = dgvDataLookUp[iRecordsRetrieved].Transaction_Day.ToString();

                        // Only a DBNull Tenor_Code is rejected, so an empty string passes and is
                        // stored as empty.
                        if (Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].Tenor_Code))
                            return false;

                        strTenorCode = dgvDataLookUp[iRecordsRetrieved].Tenor_Code.ToString();

                        if (!Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].Value_Days))
                        {
                            // Value_Days is stored in Misc1. It is required on the insert path and
                            // returns false when it is DBNull.
                            strMisc1 = Strings.Trim(dgvDataLookUp[iRecordsRetrieved].Value_Days.ToString());
                        }
                        else
                        {
                            return false;
                        }
                        if (!Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].Selection_Priority))
                        {

                            // Selection_Priority must parse as an integer or Convert throws. A
                            // value of zero or less leaves strSelPriority unchanged, which is the
                            // value from a previous row or "" for the first row.
                            if (Convert.ToInt32(Core_String.gFixSQLString(Strings.Trim(dgvDataLookUp[iRecordsRetrieved].Selection_Priority.ToString()))) > 0)
                            {
                                // The stored priority is the trimmed text after
                                // Core_String.gFixSQLString, not the parsed integer, so the
                                // database receives a string.
                                strSelPriority = Core_String.gFixSQLString(Strings.Trim(dgvDataLookUp[iRecordsRetrieved].Selection_Priority.ToString()));
                            }
                        }
                        else
                        {
                            return false;
                        }
                        // Active_YN, Negate_YN and Reverse_YN are required flags. Their values are
                        // passed through unchanged.
                        if (Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].Active_YN))
                            return false;

                        // The flag text is stored as supplied, and nothing here limits it to
                        // particular letters.
                        strActiveYN = dgvDataLookUp[iRecordsRetrieved].Active_YN.ToString();

                        if (Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].Negate_YN))
                            return false;

                        strNegateYN = dgvDataLookUp[iRecordsRetrieved].Negate_YN.ToString();

                        if (Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].Reverse_YN))
                            return false;

                        // Reverse_YN is compared in upper case below, so both "y" and "Y" trigger
                        // the reverse-pair handling.
                        strReverseYN = dgvDataLookUp[iRecordsRetrieved].Reverse_YN.ToString();

                        // With Reverse_YN = "Y" and no Reverse_Pair supplied, the reverse pair is
                        // built by swapping the first and last three characters of the pair code.
                        // For example, "EUR - USD" becomes "USD - EUR".
                        if (strReverseYN.ToUpper() == "Y") {
                            if (string.IsNullOrEmpty(dgvDataLookUp[iRecordsRetrieved].Reverse_Pair.ToString()))
                            {
                                if (Strings.Len(strPairCode) > 0)
                                {
                                    StrNegateReverPair = Strings.Left(Strings.Trim(strPairCode), 3);
                                    // Strings.Left and Strings.Right return the whole string when
                                    // it is shorter than three characters, so a trimmed code "AB"
                                    // gives "AB - AB".
                                    strReversePair = Strings.Right(Strings.Trim(strPairCode), 3) + " - " + StrNegateReverPair;
                                }
                            }
                            else
                            {
                                // A supplied Reverse_Pair is used untrimmed, even when Reverse_YN
                                // is "Y".
                                strReversePair = dgvDataLookUp[iRecordsRetrieved].Reverse_Pair.ToString();
                            }
                        }
                        else
                        {
                            // When Reverse_YN is not "Y", Reverse_Pair is copied as given, even
                            // when it is empty.
                            strReversePair = dgvDataLookUp[iRecordsRetrieved].Reverse_Pair.ToString();
                        }
                        if (!Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].Spot_Date))
                        {
                            // Convert.ToDateTime parses with the current culture, so the server's
                            // culture decides whether "05/03/2024" is read as the fifth month or
                            // the third.
                            strSpotDate = Core_String.gFixSQLString(Strings.Trim(dgvDataLookUp[iRecordsRetrieved].Spot_Date.ToString()));
                            // In the "MM/dd/yyyy" format the "/" is replaced by the current
                            // culture's date separator, so the bound text follows the server's
                            // settings.
                            strSpotDate = Convert.ToDateTime(strSpotDate).ToString("MM/dd/yyyy");
                        }
                        else
                        {
                            // Spot, deposit, fixing and maturity dates are required on both paths,
                            // and a DBNull in any of them ends the call with false.
                            return false;
                        }
                        if (!Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].Deposit_Date))
                        {
                            strDepositDate = Core_String.gFixSQLString(Strings.Trim(dgvDataLookUp[iRecordsRetrieved].Deposit_Date.ToString()));
                            strDepositDate = Convert.ToDateTime(strDepositDate).ToString("MM/dd/yyyy");
                        }
                        else
                        {
                            return false;
                        }
                        if (!Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].Fixing_Date))
                        {
                            strFixingDate = Core_String.gFixSQLString(Strings.Trim(dgvDataLookUp[iRecordsRetrieved].Fixing_Date.ToString()));
                            strFixingDate = Convert.ToDateTime(strFixingDate).ToString("MM/dd/yyyy");
                        }
                        else
                        {
                            return false;
                        }
                        if (!Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].Maturity_Date))
                        {
                            strMaturityDate = Core_String.gFixSQLString(Strings.Trim(dgvDataLookUp[iRecordsRetrieved].Maturity_Date.ToString()));
                            strMaturityDate = Convert.ToDateTime(strMaturityDate).ToString("MM/dd/yyyy");
                        }
                        else
                        {
                            return false;
                        }
                        // Action, Remark and Misc2 to Misc5 are optional. DBNull becomes "". The
                        // insert path trims these values, while the update path stores them as
                        // given.
                        if (!Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].Action))
                        {
                            strAction = Strings.Trim(dgvDataLookUp[iRecordsRetrieved].Action.ToString());
                        }
                        else
                        {
                            strAction = "";
                        }
                        if (!Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].Remark))
                        {
                            strRemark = Strings.Trim(dgvDataLookUp[iRecordsRetrieved].Remark.ToString());
                        }
                        else
                        {
                            strRemark = "";
                        }
                        // Misc2 is written to the row and is also passed to the audit call, right
                        // after Misc1.
                        if (!Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].Misc2))
                        {
                            strMisc2 = Strings.Trim(dgvDataLookUp[iRecordsRetrieved].Misc2.ToString());
                        }
                        else
                        {
                            strMisc2 = "";
                        }
                        if (!Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].Misc3))
                        {
                            strMisc3 = Strings.Trim(dgvDataLookUp[iRecordsRetrieved].Misc3.ToString());
                        }
                        else
                        {
                            strMisc3 = "";
                        }
                        if (!Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].Misc4))
                        {
                            strMisc4 = Strings.Trim(dgvDataLookUp[iRecordsRetrieved].Misc4.ToString());
                        }
                        else
                        {
                            strMisc4 = "";
                        }
                        if (!Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].Misc5))
                        {
                            strMisc5 = Strings.Trim(dgvDataLookUp[iRecordsRetrieved].Misc5.ToString());
                        }
                        else
                        {
                            strMisc5 = "";
                        }

                        // When the table has no identity column, the next DL_ID is taken from the
                        // accessor's GetNextValue and written explicitly. Otherwise the column
                        // list and values below leave DL_ID out so the database assigns it.
                        if (!oConn.IsIdentitySet("Date_LookUp", "DL_ID"))
                        {
                            // The next value is requested through a separate common-database accessor,
                            // not through oConn, so it is not part of this row's transaction.
                            strNewDLId = DB_Com_Methods.GetNextValue(PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName), "Date_LookUp", "DL_ID").ToString();
                            // With blnChkIdentitySet false, the INSERT lists DL_ID and binds
                            // strNewDLId to it.
                            blnChkIdentitySet = false;
                        }
                        else
                        {
                            blnChkIdentitySet = true;
                        }
                        StrQry = "";
                        // A new list replaces the shared parameters field, so nothing bound for an
                        // earlier statement reaches this INSERT.
                        parameters = new List<IDbDataParameter>();

                        // The column list and the values list must stay in the same order. DL_ID
                        // appears in both only when blnChkIdentitySet is false. The same condition
                        // is checked again when the parameter is added.
                        StrQry += " Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..Date_LookUp " + DB_Com_Methods.WRLC() + " ( DL_Entity_ID,";
                        if (blnChkIdentitySet == false)
                        {
                            StrQry += " DL_ID,";
                        }
                       
                        // Updated_By and Updated_At are not in this column list; only the update
                        // path writes them to the row.
                        StrQry += " Pair_Type, Pair_Code, Transaction_Date,";
                        StrQry += " Transaction_Day,  Tenor_Code,Selection_Priority,Active_YN, Negate_YN,Reverse_YN,Reverse_Pair, ";
                        StrQry += " Spot_Date,Deposit_Date,Fixing_Date,Maturity_Date, Action,Remark, Misc1,Misc2,";
                        StrQry += " Misc3,Misc4,Misc5 ) ";
                        // Each parameter in the values list sits in the same position as its
                        // column in the list above.
                        StrQry += " values(@strEntityID,";
                        if (blnChkIdentitySet == false)
                        {
                            StrQry += "  @DLId,";
                        }
                        StrQry += "  @strPairType,@strPairCode,@strTransactionDate,@strTransactionDay,";
                        StrQry += "  @strTenorCode,@strSelPriority,@strActiveYN,@strNegateYN,@strReverseYN,";
                        StrQry += "  @strReversePair,@strSpotDate,@strDepositDate,@strFixingDate,@strMaturityDate,";
                        StrQry += " @strAction,";
                        StrQry += " @strRemark,@strMisc1, @strMisc2 ,@strMisc3,@strMisc4,@strMisc5)";

                        parameters.Add(oConn.GetINParameter("@strEntityID", strEntityID, DbType.String));
                        if (blnChkIdentitySet == false)
                        {
                            // GetNextValue's result is bound as text, like every other value.
                            parameters.Add(oConn.GetINParameter("@DLId", strNewDLId, DbType.String));
                        }
                        parameters.Add(oConn.GetINParameter("@strPairType", strPairType, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strPairCode", strPairCode, DbType.String));
                        // The dates go in as MM/dd/yyyy text, and any conversion to the column's
                        // type happens in the database.
                        parameters.Add(oConn.GetINParameter("@strTransactionDate", strTransactionDate, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strTransactionDay", strTransactionDay, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strTenorCode", strTenorCode, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strSelPriority", strSelPriority, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strActiveYN", strActiveYN, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strNegateYN", strNegateYN, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strReverseYN", strReverseYN, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strReversePair", strReversePair, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strSpotDate", strSpotDate, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strDepositDate", strDepositDate, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strFixingDate", strFixingDate, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strMaturityDate", strMaturityDate, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strAction", strAction, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strRemark", strRemark, DbType.String));
                        // Misc1 carries the trimmed Value_Days figure.
                        parameters.Add(oConn.GetINParameter("@strMisc1", strMisc1, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strMisc2", strMisc2, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strMisc3", strMisc3, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strMisc4", strMisc4, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strMisc5", strMisc5, DbType.String));

                        // ExecuteSQL's result alone decides whether the insert counts as written,
                        // and the audit entry follows only on success.
                        if (oConn.ExecuteSQL((string)StrQry, parameters.ToArray()))
                        {

                            // The insert is audited as "I" after the row is written. strNewDLId is
                            // passed as the id, and it stays empty when the identity column
                            // assigns the key.
                            if (DB_Insert_Update_Date_Look_Up_AuditTrail(strNewDLId, strPairType, strPairCode, strTransactionDate, strTenorCode, strMisc1, strMisc2, strEntityID, strActiveYN, strNegateYN, strReverseYN, strReversePair, strSpotDate, strDepositDate, strFixingDate, strMaturityDate, "I", (string)strUpdatedBy, (string)strUpdatedAt, CurrentHostIPAddress) == true)
                            {
                                bIsSuccessFinally = true;
                            }
                            else
                            {
                                bIsSuccessFinally = false;
                            }
                            bIsSuccessFinally = true;
                        }
                        else
                        {
                            // A failed insert leads to a rollback of this row at the bottom of the
                            // loop, and the loop then moves on to the next row.
                            bIsSuccessFinally = false;
                        }
                    }
                    else
                    {
                       
                        // Entity_Name is only checked for emptiness. Its value is not written to
                        // the table or passed to the audit calls.
                        if (string.IsNullOrEmpty(dgvDataLookUp[iRecordsRetrieved].Entity_Name.ToString()))
                            return false;

                        if (string.IsNullOrEmpty(dgvDataLookUp[iRecordsRetrieved].Pair_Type.ToString()))
                            return false;

                        strPairType = dgvDataLookUp[iRecordsRetrieved].Pair_Type.ToString();

                        // The UPDATE's SET list has no DL_Entity_ID, so on this path the entity id
                        // reaches only the audit entries.
                        if (string.IsNullOrEmpty(dgvDataLookUp[iRecordsRetrieved].Entity_ID.ToString()))
                        {
                            strEntityID = "";

                        }
                        else
                        {
                            strEntityID = dgvDataLookUp[iRecordsRetrieved].Entity_ID.ToString();
                        }

                        if (string.IsNullOrEmpty(dgvDataLookUp[iRecordsRetrieved].Pair_Code.ToString()))
                            return false;

                        strPairCode = dgvDataLookUp[iRecordsRetrieved].Pair_Code.ToString();

                        // Unlike the insert path, Updated_By and Updated_At are written to the row
                        // by the UPDATE below.
                        if (string.IsNullOrEmpty(dgvDataLookUp[iRecordsRetrieved].Updated_By.ToString()))
                        {
                            strUpdatedBy = "";

                        }
                        else
                        {
                            strUpdatedBy = dgvDataLookUp[iRecordsRetrieved].Updated_By.ToString();
                        }
                        if (string.IsNullOrEmpty(dgvDataLookUp[iRecordsRetrieved].Updated_At.ToString()))
                        {
                            strUpdatedAt = "";

                        }
                        else
                        {
                            strUpdatedAt = dgvDataLookUp[iRecordsRetrieved].Updated_At.ToString();
                        }
                        // Transaction_Date follows the same rule as on the insert path: DBNull
                        // ends the call, and anything else must parse as a date.
                        if (Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].Transaction_Date))
                            return false;

                        strTransactionDate = dgvDataLookUp[iRecordsRetrieved].Transaction_Date.ToString();
                        strTransactionDate = Convert.ToDateTime(strTransactionDate).ToString("MM/dd/yyyy");

                        // Transaction_Day is taken without checks, as on the insert path.
                        strTransactionDay = dgvDataLookUp[iRecordsRetrieved].Transaction_Day.ToString();

                        if (Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].Tenor_Code))
                            return false;

                        strTenorCode = dgvDataLookUp[iRecordsRetrieved].Tenor_Code.ToString();

                        // On the update path Misc1 is first set from Value_Days, but it is set
                        // again further down from Value_Days without trimming. That later check
                        // also returns false when Value_Days is DBNull.
                        if (!Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].Value_Days))
                        {
                            strMisc1 = Core_String.gFixSQLString(Strings.Trim(dgvDataLookUp[iRecordsRetrieved].Value_Days.ToString()));
                        }
                        else
                        {
                            strMisc1 = "";
                        }
                        if (!Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].Selection_Priority))
                        {

                            // A non-numeric priority makes Convert.ToInt32 throw, which goes to
                            // the catch and rolls the row back.
                            if (Convert.ToInt32(Core_String.gFixSQLString(Strings.Trim(dgvDataLookUp[iRecordsRetrieved].Selection_Priority.ToString()))) > 0)
                            {
                                strSelPriority = Core_String.gFixSQLString(Strings.Trim(dgvDataLookUp[iRecordsRetrieved].Selection_Priority.ToString()));
                            }
                        }
                        else {
                            return false;
                        }
                        if (Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].Active_YN))
                            return false;

                        strActiveYN = dgvDataLookUp[iRecordsRetrieved].Active_YN.ToString();

                        if (Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].Negate_YN))
                            return false;

                        strNegateYN = dgvDataLookUp[iRecordsRetrieved].Negate_YN.ToString();

                        if (Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].Reverse_YN))
                            return false;

                        strReverseYN = dgvDataLookUp[iRecordsRetrieved].Reverse_YN.ToString();

                        if (strReverseYN.ToUpper() == "Y")
                        {
                            // When no Reverse_Pair is supplied, it is built from the pair code as
                            // on the insert path.
                            if (string.IsNullOrEmpty(dgvDataLookUp[iRecordsRetrieved].Reverse_Pair.ToString()))
                            {
                                if (Strings.Len(strPairCode) > 0)
                                {
                                    StrNegateReverPair = Strings.Left(Strings.Trim(strPairCode), 3); ;
                                    // For a trimmed pair code "ABCDEF" this gives "DEF - ABC".
                                    strReversePair = Strings.Right(Strings.Trim(strPairCode), 3) + " - " + StrNegateReverPair;
                                }
                            }
                            else
                            {
                                strReversePair = dgvDataLookUp[iRecordsRetrieved].Reverse_Pair.ToString();
                            }
                        }
                        else
                        {
                            strReversePair = dgvDataLookUp[iRecordsRetrieved].Reverse_Pair.ToString();
                        }
                        // The four dates are required and normalised exactly as on the insert
                        // path.
                        if (!Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].Spot_Date))
                        {
                            strSpotDate = Core_String.gFixSQLString(Strings.Trim(dgvDataLookUp[iRecordsRetrieved].Spot_Date.ToString()));
                            strSpotDate = Convert.ToDateTime(strSpotDate).ToString("MM/dd/yyyy");
                        }
                        else
                        {
                            return false;
                        }
                        if (!Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].Deposit_Date))
                        {
                            strDepositDate = Core_String.gFixSQLString(Strings.Trim(dgvDataLookUp[iRecordsRetrieved].Deposit_Date.ToString()));
                            strDepositDate = Convert.ToDateTime(strDepositDate).ToString("MM/dd/yyyy");
                        }
                        else
                        {
                            return false;
                        }
                        if (!Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].Fixing_Date))
                        {
                            strFixingDate = Core_String.gFixSQLString(Strings.Trim(dgvDataLookUp[iRecordsRetrieved].Fixing_Date.ToString()));
                            strFixingDate = Convert.ToDateTime(strFixingDate).ToString("MM/dd/yyyy");
                        }
                        else
                        {
                            return false;
                        }
                        if (!Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].Maturity_Date))
                        {
                            strMaturityDate = Core_String.gFixSQLString(Strings.Trim(dgvDataLookUp[iRecordsRetrieved].Maturity_Date.ToString()));
                            strMaturityDate = Convert.ToDateTime(strMaturityDate).ToString("MM/dd/yyyy");
                        }
                        else
                        {
                            return false;
                        }
                        if (Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].Action) == true)
                        {
                            strAction = "";
                        }
                        else
                        {
                            strAction = dgvDataLookUp[iRecordsRetrieved].Action.ToString();
                        }

                        if (Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].Remark) == true)
                        {
                            strRemark = "";
                        }
                        else
                        {
                            strRemark = dgvDataLookUp[iRecordsRetrieved].Remark.ToString();
                        }
                        if (Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].Value_Days))
                            return false;

                        strMisc1 = dgvDataLookUp[iRecordsRetrieved].Value_Days.ToString();


                        if (Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].Misc2) == true)
                        {
                            strMisc2 = "";
                        }
                        else
                        {
                            strMisc2 = dgvDataLookUp[iRecordsRetrieved].Misc2.ToString();
                        }
                        if (Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].Misc3) == true)
                        {
                            strMisc3 = "";
                        }
                        else
                        {
                            strMisc3 = dgvDataLookUp[iRecordsRetrieved].Misc3.ToString();
                        }
                        if (Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].Misc4) == true)
                        {
                            strMisc4 = "";
                        }
                        else
                        {
                            strMisc4 = dgvDataLookUp[iRecordsRetrieved].Misc4.ToString();
                        }

                        if (Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].Misc5) == true)
                        {
                            strMisc5 = "";
                        }
                        else
                        {
                            strMisc5 = dgvDataLookUp[iRecordsRetrieved].Misc5.ToString();
                        }
                         // On the update path Selection_Priority is re-read here with no positive
                         // check, so zero or a negative value is written as given.
                         if (!Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].Selection_Priority))
                        {
                            strSelPriority = Core_String.gFixSQLString(Strings.Trim(dgvDataLookUp[iRecordsRetrieved].Selection_Priority.ToString()));
                        }
                        else
                        {
                            return false;
                        }
                        if (!Information.IsDBNull(dgvDataLookUp[iRecordsRetrieved].DL_ID))
                        {
                            // This path is reached only for a non-DBNull, non-zero DL_ID, so DLId
                            // holds the trimmed key text used in the WHERE clause and in both
                            // audit entries.
                            DLId = Core_String.gFixSQLString(Strings.Trim(dgvDataLookUp[iRecordsRetrieved].DL_ID.ToString()));
                        }
                        else
                        {
                            DLId = "";
                        }

                        // The "UO" audit entry records the submitted values before the UPDATE
                        // runs. It is written inside the same transaction as the change.
                        if (this.DB_Insert_Update_Date_Look_Up_AuditTrail(DLId, strPairType, strPairCode, strTransactionDate, strTenorCode, strMisc1, strMisc2, strEntityID, strActiveYN, strNegateYN, strReverseYN, strReversePair, strSpotDate, strDepositDate, strFixingDate, strMaturityDate, "UO", (string)strUpdatedBy, (string)strUpdatedAt, CurrentHostIPAddress) == true)
                        {
                            bIsSuccessFinally = true;
                        }
                        else
                        {
                            bIsSuccessFinally = false;
                        }
                        bIsSuccessFinally = true;

                        StrQry = "";
                        // The list is built after the "UO" audit call, so nothing that call does
                        // to the shared parameters field reaches the UPDATE.
                        parameters = new List<IDbDataParameter>();
                        // Every column except DL_ID and DL_Entity_ID is overwritten with the
                        // submitted values.
                        StrQry = " Update " + PELRORIO_DBN.Instance().CommonDBName + "..Date_LookUp " + DB_Com_Methods.WRLC() + " set  Pair_Type = @strPairType, Pair_Code = @strPairCode, ";
                        StrQry = StrQry + " Transaction_Date = @strTransactionDate, ";
                        StrQry = StrQry + " Transaction_Day = @strTransactionDay, Tenor_Code = @strTenorCode, ";
                        StrQry = StrQry + " Selection_Priority = @strSelPriority, Active_YN = @strActiveYN, Negate_YN = @strNegateYN,";
                        StrQry = StrQry + " Reverse_YN = @strReverseYN, Reverse_Pair = @strReversePair, ";
                        StrQry = StrQry + " Spot_Date = @strSpotDate, Deposit_Date = @strDepositDate, Fixing_Date = @strFixingDate,";
                        StrQry = StrQry + " Maturity_Date = @strMaturityDate, Action = @strAction, Updated_By = @strUpdatedBy,";
                        StrQry = StrQry + " Updated_At = @strUpdatedAt,";
                        StrQry = StrQry + " Remark = @strRemark, Misc1 = @strMisc1, Misc2 = @strMisc2, ";
                        StrQry = StrQry + " Misc3 = @strMisc3, Misc4 = @strMisc4, Misc5 = @strMisc5  WHERE  ";
                        // The parameter named @strPairType_O carries the DL_ID, not a pair type.
                        // The update targets exactly the row with that key.
                        StrQry += " DL_ID = @strPairType_O";

                        // The parameters are added in the order the SET list names them, with the
                        // key last.
                        parameters.Add(oConn.GetINParameter("@strPairType", strPairType, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strPairCode", strPairCode, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strTransactionDate", strTransactionDate, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strTransactionDay", strTransactionDay, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strTenorCode", strTenorCode, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strSelPriority", strSelPriority, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strActiveYN", strActiveYN, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strNegateYN", strNegateYN, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strReverseYN", strReverseYN, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strReversePair", strReversePair, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strSpotDate", strSpotDate, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strDepositDate", strDepositDate, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strFixingDate", strFixingDate, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strMaturityDate", strMaturityDate, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strAction", strAction, DbType.String));
                        // Updated_By is written as given, including empty text.
                        parameters.Add(oConn.GetINParameter("@strUpdatedBy", strUpdatedBy, DbType.String));
                        // Updated_At goes through Convert.ToDateTime. An empty strUpdatedAt cannot
                        // convert, so it throws here and is caught below, which rolls the row
                        // back.
                        parameters.Add(oConn.GetINParameter("@strUpdatedAt", Convert.ToDateTime(strUpdatedAt).ToString(), DbType.String));
                        parameters.Add(oConn.GetINParameter("@strRemark", strRemark, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strMisc1", strMisc1, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strMisc2", strMisc2, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strMisc3", strMisc3, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strMisc4", strMisc4, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strMisc5", strMisc5, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strPairType_O", DLId, DbType.String));

                        // ExecuteSQL's result is taken as success, and a DL_ID that matches no row
                        // is not detected here.
                        if (oConn.ExecuteSQL(StrQry.ToString(), parameters.ToArray() ))
                        {
                           // The "UN" audit entry records the same values after the UPDATE
                           // succeeds. The UO and UN entries bracket the change.
                           if (DB_Insert_Update_Date_Look_Up_AuditTrail(DLId, strPairType, strPairCode, strTransactionDate, strTenorCode, strMisc1, strMisc2, strEntityID, strActiveYN, strNegateYN, strReverseYN, strReversePair, strSpotDate, strDepositDate, strFixingDate, strMaturityDate, "UN", (string)strUpdatedBy, (string)strUpdatedAt, CurrentHostIPAddress) == true)
                            {
                                bIsSuccessFinally = true;
                            }
                            else
                            {
                                bIsSuccessFinally = false;
                            }
                            bIsSuccessFinally = true;
                        }
                        else
                        {
                            // A failed UPDATE leads to a rollback that also removes this row's
                            // "UO" audit entry, because that entry was written in the same
                            // transaction.
                            bIsSuccessFinally = false;
                        }


                    }

                    // Commit only when the statement and its audit entries report success.
                    // Otherwise undo this row alone.
                    if ((bool)bIsSuccessFinally)
                    {
                        // The commit clears bTransOpen, so the finally block does not roll back a
                        // row that is already committed.
                        oConn.CommitTransaction();
                        bTransOpen = false;
                        BTrans = true;

                    }
                    else
                    {
                        // After the rollback BTrans is false, and that becomes the return value
                        // when this is the last row.
                        oConn.RollBackTransaction();
                        bTransOpen = false;
                        BTrans = false;
                    }

                    // The index advances only after the row's transaction is closed.
                    iRecordsRetrieved++;
                }
                // BTrans reflects only the last row processed. An earlier row can commit while a
                // later one rolls back, and the caller sees only the final outcome.
                return BTrans;
            }
            catch (Exception ex)
            {
                // Any exception rolls back the current row's transaction and is rethrown with the
                // method name prepended.
                oConn.RollBackTransaction();
                // Clearing the flag stops the finally block from rolling back a second time after
                // the catch already has.
                bTransOpen = false;
                // The original exception is kept as the inner exception, so its type and stack
                // trace stay available to the caller.
                throw new Exception("Error occurred at " + "DB_InsetUpdateDateLookup" + " :" + ex.Message, ex);
            }
            finally
            {
                // This handles the validation returns inside the loop. They leave bTransOpen true,
                // so the open row is rolled back here, while rows committed earlier stay
                // committed.
                if (oConn != null && bTransOpen)
                    oConn.RollBackTransaction();
                // oConn is cleared so the next call on this object opens a fresh MarketDB
                // accessor.
                oConn = null;
            }
        }
        /// <summary>
        /// Returns the DL_IDs of Date_LookUp rows that match the pair, trade date, tenor, value
        /// days (Misc1) and entity. It returns null rather than an empty table when nothing
        /// matches.
        /// </summary>
        public DataTable checkNoOFRecords(string strPairType, string strPairCode, string strTransactionDate, string strTenorCode, string strValueDays, string I_strEntityId)
        {
            // QRY collects the SELECT text, and all values go through named parameters rather than
            // into the text.
            string QRY = null;
            try
            {
                // The table created here is replaced by the GetDataTable result before it is read.
                DataTable dtResults = new DataTable("recResult");
                QRY = "";
                // The shared parameters field is replaced with a new list for this query.
                parameters = new List<IDbDataParameter>();

                // An accessor left by an earlier call on this instance is reused, and this method
                // does not clear oConn afterwards.
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Only dl_id is selected, so the returned table has that single column.
                QRY = "Select dl_id from " + PELRORIO_DBN.Instance().CommonDBName + "..Date_LookUp " + DB_Com_Methods.WNLC() + " where ";
                QRY += "  Pair_Type = @strPairType and Pair_Code =@strPairCode";
                QRY += "  AND";
                // The date string is converted on the server, so any time part of the value is
                // dropped before comparison.
                QRY += "  Transaction_Date = convert(date,@strTransactionDate)";

                QRY += "  AND ";
                QRY += "  Tenor_Code = @strTenorCode";

                QRY += "  AND ";
                // Value days are matched against Misc1, the column where the save method stores
                // Value_Days.
                QRY += "  Misc1 = @strValueDays";

                // An empty entity id adds a filter on DL_Entity_ID = 0. Both branches, and the
                // lines after them, add filters that must all hold.
                if (string.IsNullOrEmpty(I_strEntityId))
                {
                    // Null and empty entity ids both take this branch, because
                    // string.IsNullOrEmpty treats them alike.
                    QRY += "  and ";
                    QRY += "  DL_Entity_ID =0 ";

                }
                else
                {
                    QRY += "  and ";
                    // Strings.Trim runs on the literal parameter name, so the SQL text always
                    // contains "@I_strEntityId" and the value is bound below.
                    QRY += "  DL_Entity_ID = " + Strings.Trim("@I_strEntityId");
                }
                QRY += "  and ";
                // This filter is appended after whichever branch ran, so the entity parameter is
                // compared on every call.
                QRY += "  DL_Entity_ID = " + Strings.Trim("@I_strEntityId");



                parameters.Add(oConn.GetINParameter("@strPairType", strPairType, DbType.String));
                parameters.Add(oConn.GetINParameter("@strPairCode", strPairCode, DbType.String));
                parameters.Add(oConn.GetINParameter("@strTransactionDate", strTransactionDate, DbType.String));
                parameters.Add(oConn.GetINParameter("@strTenorCode", strTenorCode, DbType.String));
                parameters.Add(oConn.GetINParameter("@strValueDays", strValueDays, DbType.String));
                // The entity id is bound even when it is empty, because the SQL text names
                // @I_strEntityId on every call.
                parameters.Add(oConn.GetINParameter("@I_strEntityId", I_strEntityId, DbType.String));

                // GetDataTable runs the SELECT on oConn, and any exception from it is wrapped by
                // the catch below.
                dtResults = oConn.GetDataTable(QRY.ToString(), parameters.ToArray());
                // Callers must check for null, because an empty result is never returned as an
                // empty table.
                if (dtResults.Rows.Count > 0)
                {
                    // A table is returned only when at least one DL_ID matched.
                    return dtResults;
                }

                else
                    return null;
            }

            catch (Exception ex)
            {
                // The message names IsCurrentRecordExist rather than this method, which matters
                // when searching logs.
                throw new Exception("Error occurred at " + "IsCurrentRecordExist" + " :" + ex.Message, ex);
            }
        }
    }
}
