/*
 * Reconciles deals parsed from external trade files against deals booked in the common database
 * and records one remark row per deal. DB_CheckDeals and DB_CheckDeals_GMP look up each parsed
 * deal with the DealExists query methods and compare its fields with the stored row, using
 * Get_ISIN and Get_Currency for values kept on Note_master. They collect the matched deal ids into
 * a quoted comma list, which DB_DealsInNoteDealsCSV uses to find today's booked deals that the
 * file left out. The combined rows get Status and Reconcilled_with columns and go to
 * usp_Insert_Recon_State through DB_SetReconStatus. Each query opens its own accessor on the
 * common database, and DB_ReadConfig reads switches from Config_Settings.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Service.Deal_Import.DBProvider
{
    /// <summary>
    /// Database side of the deal reconciliation. It holds no state apart from the logger, and each
    /// method builds a fresh accessor from PELRORIO_DB_FACTORY.
    /// </summary>
    public class DB_DealImportServices
    {
        /// <summary>
        /// Shared by every method for progress and error messages. Only the constructor sets it, so
        /// a null logger passed in makes the first log call fail.
        /// </summary>
        Logger oLogger = null;
        /// <summary>
        /// Keeps the caller's logger. Nothing else is set up, and connections are opened per query
        /// later.
        /// </summary>
        public DB_DealImportServices(Logger oLog)
        {
            oLogger = oLog;
        }

        /// <summary>
        /// Reconciles the parsed file against booked deals. Each ticket is looked up by
        /// PelroRio_DealID in note_deals. If that finds nothing, it is looked up by Ticket_No in
        /// note_deals_log. Deals booked today that no ticket matched are then added as extras.
        /// Statuses are stored through DB_SetReconStatus. The result is returned as a table, or
        /// null when the first output slot is empty.
        /// </summary>
        internal DataTable DB_CheckDeals(DataContract.DC_ParsedFile[] ObjparseFile)
        {
            // Starts with one slot per parsed deal. Deals found in note_deals write into these
            // slots without growing the array, while the log, not-found and extra paths grow it by
            // one before writing. Count, not a, is the next slot to write.
            DataContract.DC_OutputFile[] OutputArray = new DataContract.DC_OutputFile[ObjparseFile.Length];
            // Builds a quoted, comma-separated list of every matched Note_Deal_Id with single
            // quotes doubled. For example, matches D1 and D2 give 'D1','D2'. The list is later
            // spliced into a NOT IN clause, so these deals are not reported again as extras.
            string ExistingDeals = "";
            // Count can fall behind a, because a matched deal produces no output row when
            // ReconCheckAllFields is not YES.
            int Count = 0, a, b;
            DataTable dtFulldata, ExtraDeals;
            try
            {
                oLogger.LogInformationMessage("Inside DB_CheckDeals");


                for (a = 0; a < ObjparseFile.Length; a++)
                {

                    // PelroRio_DealID is matched against Note_Deal_Id. Only the first returned row
                    // is used below.
                    dtFulldata = DB_DealExistsInNoteDeals(ObjparseFile[a].PelroRio_DealID);
                    if (dtFulldata.Rows.Count > 0)
                    {
                        // The first id goes in without a leading comma, so the list never starts
                        // with a separator.
                        if (ExistingDeals == "")
                        {
                            ExistingDeals = ExistingDeals + "'" + dtFulldata.Rows[0]["Note_Deal_Id"].ToString().Replace("'", "''") + "'";
                        }
                        else
                        {
                            ExistingDeals = ExistingDeals + ",'" + dtFulldata.Rows[0]["Note_Deal_Id"].ToString().Replace("'", "''") + "'";
                        }
                        // Re-read from Config_Settings on every ticket. When the value is not YES,
                        // the deal is still added to ExistingDeals, which keeps it out of the
                        // extras, but it gets no output row.
                        if (DB_ReadConfig("ReconCheckAllFields").ToUpper() == "YES")
                        {
                            OutputArray[Count] = new DataContract.DC_OutputFile();
                            OutputArray[Count].Deal_ID = dtFulldata.Rows[0]["Note_Deal_Id"].ToString();
                            OutputArray[Count].Bloomberg_ID = ObjparseFile[a].Ticket_No;
                            // Every remark for a found deal starts with this text, and each failed
                            // check appends a sentence. The status step later looks for the word
                            // Mismatch in the combined text.
                            OutputArray[Count].Remarks = "Deal exists in XMS. ";
                            // The security currency comes from Note_master via Get_Currency, not
                            // from note_deals, and both sides are upper-cased.
                            if (ObjparseFile[a].Security_Ccy.ToUpper() != (Get_Currency(dtFulldata.Rows[0]["Note_Deal_Id"].ToString())).ToUpper())
                            {
                                OutputArray[Count].Remarks += "Mismatch in Currency. ";
                            }
                            // The file uses B/S while BS_Direction holds BUY/SELL. Trace: Side B
                            // with direction SELL passes the outer test, and B differs from SELL,
                            // so a mismatch is added. With direction B the inner test finds them
                            // equal and adds nothing. A side other than B or S never passes the
                            // outer test and is never flagged.
                            if ((ObjparseFile[a].Side.ToUpper() == "B" && dtFulldata.Rows[0]["BS_Direction"].ToString().ToUpper() != "BUY") || (ObjparseFile[a].Side.ToUpper() == "S" && dtFulldata.Rows[0]["BS_Direction"].ToString().ToUpper() != "SELL"))
                            {
                                if (ObjparseFile[a].Side.ToUpper() != dtFulldata.Rows[0]["BS_Direction"].ToString().ToUpper())
                                {
                                    OutputArray[Count].Remarks += "Mismatch in Side. ";
                                }

                            }
                            // The ISIN is resolved through note_deals to Note_master by Get_ISIN,
                            // and the comparison ignores case.
                            if (ObjparseFile[a].ISIN.ToUpper() != (Get_ISIN(dtFulldata.Rows[0]["Note_Deal_Id"].ToString())).ToUpper())
                            {
                                OutputArray[Count].Remarks += "Mismatch in ISIN. ";
                            }
                            // Compared as doubles, so 1000 and 1000.00 match. A value that is not
                            // numeric throws, and the whole run ends in the catch below.
                            if (Convert.ToDouble(ObjparseFile[a].Trade_Amt) != Convert.ToDouble(dtFulldata.Rows[0]["Nominal_Amt"]))
                            {
                                OutputArray[Count].Remarks += "Mismatch in Nominal. ";
                            }
                            // When both prices are present they are compared as numbers. Otherwise
                            // they are compared as strings, so two empty values match and one
                            // empty value is a mismatch. A DBNull Misc17 converts to an empty
                            // string.
                            if (!string.IsNullOrEmpty(ObjparseFile[a].Price) && !string.IsNullOrEmpty(dtFulldata.Rows[0]["Misc17"].ToString()))
                            {
                                if (Convert.ToDouble(ObjparseFile[a].Price) != Convert.ToDouble(dtFulldata.Rows[0]["Misc17"].ToString()))
                                    OutputArray[Count].Remarks += "Mismatch in Price. ";
                            }
                            else if (ObjparseFile[a].Price != dtFulldata.Rows[0]["Misc17"].ToString())
                            {
                                OutputArray[Count].Remarks += "Mismatch in Price. ";
                            }

                            // The file date must be the eight-digit yyyyMMdd form of the stored
                            // Trade_Date to count as equal.
                            if (ObjparseFile[a].Trade_Date.ToUpper() != Convert.ToDateTime(dtFulldata.Rows[0]["Trade_Date"]).ToString("yyyyMMdd"))
                            {
                                OutputArray[Count].Remarks += "Mismatch in Trade Date. ";
                            }
                            // Same yyyyMMdd rule as the trade date, applied to Settlement_Date.
                            if (ObjparseFile[a].Settlement_Date.ToUpper() != Convert.ToDateTime(dtFulldata.Rows[0]["Settlement_Date"]).ToString("yyyyMMdd"))
                            {
                                OutputArray[Count].Remarks += "Mismatch in Settlement Date. ";
                            }

                            // Only the file value is upper-cased, and Note_Ccy is compared as
                            // stored.
                            if (ObjparseFile[a].SettlementCCY.ToUpper() != dtFulldata.Rows[0]["Note_Ccy"].ToString())
                            {
                                OutputArray[Count].Remarks += "Mismatch in Settlement Currency. ";
                            }
                            // The interbank price is checked against Dealer_Price with the same
                            // numeric-or-string rule as Price.
                            if (!string.IsNullOrEmpty(ObjparseFile[a].InterBankPrice) && !string.IsNullOrEmpty(dtFulldata.Rows[0]["Dealer_Price"].ToString()))
                            {
                                if (Convert.ToDouble(ObjparseFile[a].InterBankPrice) != Convert.ToDouble(dtFulldata.Rows[0]["Dealer_Price"].ToString()))
                                    OutputArray[Count].Remarks += "Mismatch in Interbank Price. ";
                            }
                            else if (ObjparseFile[a].InterBankPrice != dtFulldata.Rows[0]["Dealer_Price"].ToString())
                            {
                                OutputArray[Count].Remarks += "Mismatch in Interbank Price. ";
                            }
                            // Moves to the next slot only after a full row has been written.
                            Count++;
                        }
                    }
                    else
                    {
                        //deal not exists in NoteDeals
                        // run code to check in NoteDeals_log 
                        dtFulldata = DB_DealExistsInNoteDealsLog(ObjparseFile[a].Ticket_No);
                        // The fallback matches Ticket_No against NDL_Fill_Reference_No for rows
                        // flagged 'O', and reads the NDL_-prefixed column names.
                        if (dtFulldata.Rows.Count > 0)
                        {
                            // The log deal id joins the same exclusion list, so the extras query
                            // does not report it again.
                            if (ExistingDeals == "")
                            {
                                ExistingDeals = ExistingDeals + "'" + dtFulldata.Rows[0]["NDL_Note_Deal_Id"].ToString().Replace("'", "''") + "'";
                            }
                            else
                            {
                                ExistingDeals = ExistingDeals + ",'" + dtFulldata.Rows[0]["NDL_Note_Deal_Id"].ToString().Replace("'", "''") + "'";
                            }
                            // The same config gate as above: without YES, the deal is excluded
                            // from the extras but gets no output row.
                            if (DB_ReadConfig("ReconCheckAllFields").ToUpper() == "YES")
                            {
                                // Grows the array by one before writing, because this path can run
                                // past the slots sized from the input.
                                Array.Resize(ref OutputArray, OutputArray.Length + 1);
                                OutputArray[Count] = new DataContract.DC_OutputFile();
                                OutputArray[Count].Deal_ID = dtFulldata.Rows[0]["NDL_Note_Deal_Id"].ToString();
                                OutputArray[Count].Bloomberg_ID = ObjparseFile[a].Ticket_No;
                                OutputArray[Count].Remarks = "Deal exists in XMS. ";
                                // Get_Currency and Get_ISIN resolve the id through note_deals, so
                                // the log deal id must also exist there. If it does not, their
                                // Rows[0] access throws.
                                if (ObjparseFile[a].Security_Ccy.ToUpper() != (Get_Currency(dtFulldata.Rows[0]["NDL_Note_Deal_Id"].ToString())).ToUpper())
                                {
                                    OutputArray[Count].Remarks += "Mismatch in Currency. ";
                                }
                                // Applies the same B/S versus BUY/SELL rule as the note_deals
                                // branch, using NDL_BS_Direction.
                                if ((ObjparseFile[a].Side.ToUpper() == "B" && dtFulldata.Rows[0]["NDL_BS_Direction"].ToString().ToUpper() != "BUY") || (ObjparseFile[a].Side.ToUpper() == "S" && dtFulldata.Rows[0]["NDL_BS_Direction"].ToString().ToUpper() != "SELL"))
                                {
                                    if (ObjparseFile[a].Side.ToUpper() != dtFulldata.Rows[0]["NDL_BS_Direction"].ToString().ToUpper())
                                    {
                                        OutputArray[Count].Remarks += "Mismatch in Side. ";
                                    }
                                }
                                if (ObjparseFile[a].ISIN.ToUpper() != (Get_ISIN(dtFulldata.Rows[0]["NDL_Note_Deal_Id"].ToString())).ToUpper())
                                {
                                    OutputArray[Count].Remarks += "Mismatch in ISIN. ";
                                }
                                // Compared as doubles against NDL_Nominal_Amt. Input that is not
                                // numeric throws into the catch.
                                if (Convert.ToDouble(ObjparseFile[a].Trade_Amt) != Convert.ToDouble(dtFulldata.Rows[0]["NDL_Nominal_Amt"]))
                                {
                                    OutputArray[Count].Remarks += "Mismatch in Nominal. ";
                                }
                                // Uses the same numeric-or-string rule as the note_deals branch,
                                // against NDL_Misc17.
                                if (!string.IsNullOrEmpty(ObjparseFile[a].Price) && !string.IsNullOrEmpty(dtFulldata.Rows[0]["NDL_Misc17"].ToString()))
                                {
                                    if (Convert.ToDouble(ObjparseFile[a].Price) != Convert.ToDouble(dtFulldata.Rows[0]["NDL_Misc17"].ToString()))
                                        OutputArray[Count].Remarks += "Mismatch in Price. ";
                                }
                                else if (ObjparseFile[a].Price != dtFulldata.Rows[0]["NDL_Misc17"].ToString())
                                {
                                    OutputArray[Count].Remarks += "Mismatch in Price. ";
                                }
                                // Both dates must equal the yyyyMMdd form of the NDL_ date
                                // columns.
                                if (ObjparseFile[a].Trade_Date.ToUpper() != Convert.ToDateTime(dtFulldata.Rows[0]["NDL_Trade_Date"]).ToString("yyyyMMdd"))
                                {
                                    OutputArray[Count].Remarks += "Mismatch in Trade Date. ";
                                }
                                if (ObjparseFile[a].Settlement_Date.ToUpper() != Convert.ToDateTime(dtFulldata.Rows[0]["NDL_Settlement_Date"]).ToString("yyyyMMdd"))
                                {
                                    OutputArray[Count].Remarks += "Mismatch in Settlement Date. ";
                                }
                                // Only the file value is upper-cased, and NDL_Note_Ccy is compared
                                // as stored.
                                if (ObjparseFile[a].SettlementCCY.ToUpper() != dtFulldata.Rows[0]["NDL_Note_Ccy"].ToString())
                                {
                                    OutputArray[Count].Remarks += "Mismatch in Settlement Currency. ";
                                }
                                // Interbank price against NDL_Dealer_Price, using the
                                // numeric-or-string rule.
                                if (!string.IsNullOrEmpty(ObjparseFile[a].InterBankPrice) && !string.IsNullOrEmpty(dtFulldata.Rows[0]["NDL_Dealer_Price"].ToString()))
                                {
                                    if (Convert.ToDouble(ObjparseFile[a].InterBankPrice) != Convert.ToDouble(dtFulldata.Rows[0]["NDL_Dealer_Price"].ToString()))
                                        OutputArray[Count].Remarks += "Mismatch in Interbank Price. ";
                                }
                                else if (ObjparseFile[a].InterBankPrice != dtFulldata.Rows[0]["NDL_Dealer_Price"].ToString())
                                {
                                    OutputArray[Count].Remarks += "Mismatch in Interbank Price. ";
                                }

                                // Advances Count only when ReconCheckAllFields allowed a row to be
                                // written.
                                Count++;
                            }
                        }
                        else
                        {
                            // A ticket found in neither table gets a row that carries only the
                            // ticket number, with Deal_ID left unset. It is not added to
                            // ExistingDeals.
                            Array.Resize(ref OutputArray, OutputArray.Length + 1);
                            OutputArray[Count] = new DataContract.DC_OutputFile();
                            OutputArray[Count].Bloomberg_ID = ObjparseFile[a].Ticket_No;
                            OutputArray[Count].Remarks = "Deal does not exist in XMS. ";
                            Count++;
                        }
                    }                    
                }

                // Every parsed ticket has been handled at this point, so ExistingDeals holds all
                // matched ids.
                oLogger.LogInformationMessage("File reading for SSOX done. Checking extra deals that does not exist in the file.");
                // An empty ExistingDeals sends the query down its branch without NOT IN, so every
                // qualifying deal booked today counts as an extra.
                ExtraDeals = DB_DealsInNoteDealsCSV(ExistingDeals);
                // Each extra deal gets a row with only Deal_ID and a remark, with no ticket
                // number.
                for (b = 0; b < ExtraDeals.Rows.Count; b++)
                {
                    Array.Resize(ref OutputArray, OutputArray.Length + 1);
                    OutputArray[Count] = new DataContract.DC_OutputFile();
                    OutputArray[Count].Deal_ID = ExtraDeals.Rows[b]["Note_Deal_Id"].ToString();
                    OutputArray[Count].Remarks = "Deal exists in XMS but not in TOMS. ";
                    Count++;
                }

                if (OutputArray[0] != null)
                {
                    DataTable DataForInsertion = new DataTable();
                    // Builds the table that is stored from the output array. Status and
                    // Reconcilled_with are added afterwards and do not appear in the table that is
                    // returned.
                    DataForInsertion = DataExtendedMethods.ToDataTable<DataContract.DC_OutputFile>(OutputArray);
                    DataForInsertion.Columns.Add(new DataColumn("Status", typeof(string)));
                    DataForInsertion.Columns.Add(new DataColumn("Reconcilled_with", typeof(string)));
                    // The loop bound comes from a fresh conversion of the same array, so it has
                    // the same row count as DataForInsertion.
                    for (int i = 0; i < OutputArray.ToDataTable<DataContract.DC_OutputFile>().Rows.Count; i++)
                    {
                        // Only remarks containing Mismatch give Mismatched. Rows for deals that
                        // are missing, or only in XMS, have no such word and are marked Matched.
                        if (!DataForInsertion.Rows[i]["Remarks"].ToString().Contains("Mismatch"))
                        {
                            DataForInsertion.Rows[i]["Status"] = "Matched";
                        }
                        else
                        {
                            DataForInsertion.Rows[i]["Status"] = "Mismatched";
                        }
                        // Read from Config_Settings once per row. A missing setting stores null in
                        // the column.
                        DataForInsertion.Rows[i]["Reconcilled_with"] = DB_ReadConfig("Reconcilled_with");
                    }
                    // DB_SetReconStatus logs and swallows its own errors, so the table is returned
                    // even when the insert fails.
                    DB_SetReconStatus(DataForInsertion);

                    // Converts the array again, so the caller gets the contract columns without
                    // Status and Reconcilled_with.
                    return OutputArray.ToDataTable<DataContract.DC_OutputFile>();
                }
                else
                {
                    return null;
                }                
            }
            catch (Exception ex)
            {
                // Logs only the message text, then rethrows, so the caller still sees the failure.
                oLogger.LogErrorMessage("Error occurred at DB_CheckDeals : " + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Same reconciliation flow for the GMP file. Deals are keyed by GID against
        /// Deal_Reference_Number, and there is no note_deals_log fallback. Extra checks cover RM
        /// name and cash account number. Reconcilled_with is fixed to GMP.
        /// </summary>
        internal DataTable DB_CheckDeals_GMP(DataContract.DC_ParsedFile_GMP[] ObjparseFile)
        {

            // Starts with a single slot, and every write first grows the array by one, so the
            // array stays one slot ahead of Count.
            DataContract.DC_OutputFile_GMP[] OutputArray = new DataContract.DC_OutputFile_GMP[1];
            string ExistingDeals = "";
            int Count = 0, a, b;
            DataTable dtFulldata, ExtraDeals;
            try
            {
                oLogger.LogInformationMessage("Inside DB_CheckDeals_GMP");


                for (a = 0; a < ObjparseFile.Length; a++)
                {

                    // GID is matched against Deal_Reference_Number. Only the first row returned is
                    // compared.
                    dtFulldata = DB_DealExistsInNoteDeals_GMP(ObjparseFile[a].GID);
                    if (dtFulldata.Rows.Count > 0)
                    {
                        // Builds the same quoted exclusion list as the SSOX path, with embedded
                        // quotes doubled.
                        if (ExistingDeals == "")
                        {
                            ExistingDeals = ExistingDeals + "'" + dtFulldata.Rows[0]["Note_Deal_Id"].ToString().Replace("'", "''") + "'";
                        }
                        else
                        {
                            ExistingDeals = ExistingDeals + ",'" + dtFulldata.Rows[0]["Note_Deal_Id"].ToString().Replace("'", "''") + "'";
                        }
                        // Without YES, a found deal is only excluded from the extras and gets no
                        // output row.
                        if (DB_ReadConfig("ReconCheckAllFields").ToUpper() == "YES")
                        {
                            Array.Resize(ref OutputArray, OutputArray.Length + 1);
                            OutputArray[Count] = new DataContract.DC_OutputFile_GMP();
                            OutputArray[Count].Deal_ID = dtFulldata.Rows[0]["Note_Deal_Id"].ToString();
                            OutputArray[Count].GID = ObjparseFile[a].GID;
                            OutputArray[Count].Remarks = "Deal exists in XMS. ";

                            // Unlike the SSOX path, the file dates are not upper-cased. They must
                            // equal the yyyyMMdd text exactly.
                            if (ObjparseFile[a].Trade_Date != Convert.ToDateTime(dtFulldata.Rows[0]["Trade_Date"]).ToString("yyyyMMdd"))
                            {
                                OutputArray[Count].Remarks += "Mismatch in Trade Date. ";
                            }
                            if (ObjparseFile[a].Settlement_Date != Convert.ToDateTime(dtFulldata.Rows[0]["Settlement_Date"]).ToString("yyyyMMdd"))
                            {
                                OutputArray[Count].Remarks += "Mismatch in Settlement Date. ";
                            }

                            // The currency is taken from Note_Ccy on note_deals, not from
                            // Note_master, and both sides are upper-cased.
                            if (ObjparseFile[a].Currency.ToUpper() != dtFulldata.Rows[0]["Note_Ccy"].ToString().ToUpper())
                            {
                                OutputArray[Count].Remarks += "Mismatch in Currency. ";
                            }
                            // The RM name comparison is case-insensitive and checks the whole
                            // string.
                            if (ObjparseFile[a].Rm_Name.ToUpper() != dtFulldata.Rows[0]["RM_Name"].ToString().ToUpper())
                            {
                                OutputArray[Count].Remarks += "Mismatch in RM Name. ";
                            }                            
                            // Applies the same B/S versus BUY/SELL rule as the SSOX path. A stored
                            // B or S equal to the file side also counts as a match.
                            if ((ObjparseFile[a].Side.ToUpper() == "B" && dtFulldata.Rows[0]["BS_Direction"].ToString().ToUpper() != "BUY") || (ObjparseFile[a].Side.ToUpper() == "S" && dtFulldata.Rows[0]["BS_Direction"].ToString().ToUpper() != "SELL"))
                            {
                                if (ObjparseFile[a].Side.ToUpper() != dtFulldata.Rows[0]["BS_Direction"].ToString().ToUpper())
                                {
                                    OutputArray[Count].Remarks += "Mismatch in Side. ";
                                }

                            }

                            // The account number is compared case-insensitively with
                            // Customer_Cash_AC_Number.
                            if (ObjparseFile[a].Account_No.ToUpper() != dtFulldata.Rows[0]["Customer_Cash_AC_Number"].ToString().ToUpper())
                            {
                                OutputArray[Count].Remarks += "Mismatch in Account No. ";
                            }
                            // Uses the numeric-or-string rule: both present means a double
                            // comparison, otherwise the strings are compared.
                            if (!string.IsNullOrEmpty(ObjparseFile[a].Client_Price) && !string.IsNullOrEmpty(dtFulldata.Rows[0]["Misc17"].ToString()))
                            {
                                if (Convert.ToDouble(ObjparseFile[a].Client_Price) != Convert.ToDouble(dtFulldata.Rows[0]["Misc17"].ToString()))
                                    OutputArray[Count].Remarks += "Mismatch in Client Price. ";
                            }
                            else if (ObjparseFile[a].Client_Price != dtFulldata.Rows[0]["Misc17"].ToString())
                            {
                                OutputArray[Count].Remarks += "Mismatch in Client Price. ";
                            }
                            // The ISIN is looked up through Note_master. A deal id missing from
                            // note_deals makes Get_ISIN throw.
                            if (ObjparseFile[a].ISIN.ToUpper() != (Get_ISIN(dtFulldata.Rows[0]["Note_Deal_Id"].ToString())).ToUpper())
                            {
                                OutputArray[Count].Remarks += "Mismatch in ISIN. ";
                            }
                            // Both notional values are parsed as doubles. Text that is not numeric
                            // throws into the catch.
                            if (Convert.ToDouble(ObjparseFile[a].Notional_Amount) != Convert.ToDouble(dtFulldata.Rows[0]["Nominal_Amt"].ToString()))
                            {
                                OutputArray[Count].Remarks += "Mismatch in Notional Amount. ";
                            }
                            // The file's interbank price is reported as Dealer Price when it
                            // differs from Dealer_Price.
                            if (!string.IsNullOrEmpty(ObjparseFile[a].Interbank_Price) && !string.IsNullOrEmpty(dtFulldata.Rows[0]["Dealer_Price"].ToString()))
                            {
                                if (Convert.ToDouble(ObjparseFile[a].Interbank_Price) != Convert.ToDouble(dtFulldata.Rows[0]["Dealer_Price"].ToString()))
                                    OutputArray[Count].Remarks += "Mismatch in Dealer Price. ";
                            }
                            else if (ObjparseFile[a].Interbank_Price != dtFulldata.Rows[0]["Dealer_Price"].ToString())
                            {
                                OutputArray[Count].Remarks += "Mismatch in Dealer Price. ";
                            }                            

                            Count++;
                        }

                    }
                    else
                    {
                        // A GID with no booked deal produces a row carrying only the GID. It is
                        // not added to the exclusion list.
                        Array.Resize(ref OutputArray, OutputArray.Length + 1);
                        OutputArray[Count] = new DataContract.DC_OutputFile_GMP();
                        OutputArray[Count].GID = ObjparseFile[a].GID;
                        OutputArray[Count].Remarks = "Deal does not exist in XMS. ";
                        Count++;
                    }
                }

                oLogger.LogInformationMessage("File reading for GMP done. Checking extra deals that does not exist in the file.");
                // Extras come from the same query as the SSOX path, including its SSOX order-type
                // filter.
                ExtraDeals = DB_DealsInNoteDealsCSV(ExistingDeals);
                for (b = 0; b < ExtraDeals.Rows.Count; b++)
                {
                    Array.Resize(ref OutputArray, OutputArray.Length + 1);
                    OutputArray[Count] = new DataContract.DC_OutputFile_GMP();
                    OutputArray[Count].Deal_ID = ExtraDeals.Rows[b]["Note_Deal_Id"].ToString();
                    OutputArray[Count].Remarks = "Deal exists in XMS but not in GMP. ";
                    Count++;
                }

                if (OutputArray[0] != null)
                {
                    DataTable DataForInsertion = new DataTable();
                    DataForInsertion = DataExtendedMethods.ToDataTable<DataContract.DC_OutputFile_GMP>(OutputArray);
                    DataForInsertion.Columns.Add(new DataColumn("Status", typeof(string)));
                    DataForInsertion.Columns.Add(new DataColumn("Reconcilled_with", typeof(string)));
                    // The loop bound is recomputed from the array, giving the same row count as
                    // DataForInsertion.
                    for (int i = 0; i < OutputArray.ToDataTable<DataContract.DC_OutputFile_GMP>().Rows.Count; i++)
                    {
                        // Unlike the SSOX path, Matched here requires Remarks to equal the empty
                        // string, rather than merely lacking the word Mismatch.
                        if (DataForInsertion.Rows[i]["Remarks"].Equals(""))
                        {
                            DataForInsertion.Rows[i]["Status"] = "Matched";
                        }
                        else
                        {
                            DataForInsertion.Rows[i]["Status"] = "Mismatched";
                        }
                        // The source label is fixed here, while the SSOX path reads it from
                        // Config_Settings.
                        DataForInsertion.Rows[i]["Reconcilled_with"] = "GMP";
                    }
                    DB_SetReconStatus(DataForInsertion);

                    // The returned table is rebuilt from the array without the two status columns.
                    return OutputArray.ToDataTable<DataContract.DC_OutputFile_GMP>();
                }
                else
                {
                    return null;
                }                                
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error occurred at DB_CheckDeals_GMP : " + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Looks up a booked deal by Note_Deal_Id with a bound parameter. It returns every matching
        /// row, possibly none, and callers read only the first row.
        /// </summary>
        internal DataTable DB_DealExistsInNoteDeals(string TicketId)
        {
            IFINIQDBAccess objDBFactory = null;
            string strQuery = null;
            DataTable dtCount = new DataTable("Dummy");
            IDbDataParameter[] param = new IDbDataParameter[1];
            try
            {
                objDBFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The selected columns cover every note_deals field that DB_CheckDeals compares.
                // NOLOCK reads do not wait on writers' locks.
                strQuery = "select External_Exec_Id, Note_Deal_Id, Note_Master_Id, Note_Ccy, BS_Direction, Nominal_Amt, Trade_Date, Settlement_Date, Misc17, RM_Name, ND_Portfolio_ID, Customer_Cash_AC_Number,"
                    + " Deal_Reference_Number,Dealer_Price, Misc12 from " + PELRORIO_DBN.Instance().CommonDBName + "..note_deals WITH(NOLOCK) where Note_Deal_Id =@TicketID";
                param[0] = objDBFactory.GetINParameter("@TicketID", TicketId, DbType.String);
                return objDBFactory.GetDataTable(strQuery.ToString(), param);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error occurred at DB_DealExistsInNoteDeals : " + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Finds a logged deal whose NDL_Fill_Reference_No equals the ticket, keeping only rows
        /// flagged 'O'. The NDL_ column names are the ones the log branch of DB_CheckDeals reads.
        /// </summary>
        internal DataTable DB_DealExistsInNoteDealsLog(string TicketId)
        {
            IFINIQDBAccess objDBFactory = null;
            string strQuery = null;
            DataTable dtCount = new DataTable("Dummy");
            IDbDataParameter[] param = new IDbDataParameter[1];
            try
            {
                objDBFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strQuery = "select NDL_External_Exec_Id, NDL_Note_Deal_Id, NDL_Note_Master_Id, NDL_Note_Ccy, NDL_BS_Direction, NDL_Nominal_Amt, NDL_Trade_Date, NDL_Settlement_Date, NDL_Misc17," +
                    " NDL_RM_Name, NDL_ND_Portfolio_ID, NDL_Customer_Cash_AC_Number,"
                    + " NDL_Deal_Reference_Number,NDL_Dealer_Price, NDL_Misc12 from " + PELRORIO_DBN.Instance().CommonDBName + "..note_deals_log with(nolock) "
                    + "where NDL_Fill_Reference_No = @TicketID and NDL_OldNewFlag = 'O'";
                param[0] = objDBFactory.GetINParameter("@TicketID", TicketId, DbType.String);
                return objDBFactory.GetDataTable(strQuery.ToString(), param);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error occurred at DB_DealExistsInNoteDealsLog : " + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Looks up booked deals whose Deal_Reference_Number equals the GID, returning the columns
        /// that DB_CheckDeals_GMP compares.
        /// </summary>
        internal DataTable DB_DealExistsInNoteDeals_GMP(string GID)
        {
            IFINIQDBAccess objDBFactory = null;
            string strQuery = null;
            DataTable dtCount = new DataTable("Dummy");
            IDbDataParameter[] param = new IDbDataParameter[1];
            try
            {
                objDBFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strQuery = "select External_Exec_Id, Note_Deal_Id, Note_Master_Id, Note_Ccy, BS_Direction, Nominal_Amt, Trade_Date, Settlement_Date, Misc17, RM_Name, ND_Portfolio_ID, Customer_Cash_AC_Number,"
                    + " Deal_Reference_Number,Dealer_Price from " + PELRORIO_DBN.Instance().CommonDBName + "..note_deals WITH(NOLOCK) where Deal_Reference_Number =@GID";
                param[0] = objDBFactory.GetINParameter("@GID", GID, DbType.String);
                return objDBFactory.GetDataTable(strQuery.ToString(), param);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error occurred at DB_DealExistsInNoteDeals_GMP : " + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Fetches the Fill_Reference_No of the deal's parent (its Parent_Deal_ID row) and returns
        /// true only if it equals Prev_Ticket_ID, ignoring case. It returns false when no parent
        /// row is found.
        /// </summary>
        internal Boolean CheckPrevTicketNo(string Note_Deal_ID, string Prev_Ticket_ID)
        {
            IFINIQDBAccess objDBFactory = null;
            string strQuery = null;
            DataTable dtCount = new DataTable("Dummy");
            IDbDataParameter[] param = new IDbDataParameter[1];
            try
            {
                objDBFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The subquery resolves the parent id first, and the outer query reads that
                // parent's fill reference.
                strQuery = "select Fill_Reference_No from " + PELRORIO_DBN.Instance().CommonDBName + "..note_deals WITH(NOLOCK) where Note_Deal_ID = (select Parent_Deal_ID  from " + PELRORIO_DBN.Instance().CommonDBName + "..note_deals WITH(NOLOCK) " +
                    "where note_deal_id = @NoteDealID)";
                param[0] = objDBFactory.GetINParameter("@NoteDealID", Note_Deal_ID, DbType.String);
                dtCount = objDBFactory.GetDataTable(strQuery.ToString(), param);

                if (dtCount.Rows.Count == 0)
                    return false;
                else
                {
                    // When several rows come back, only the first is checked.
                    if (Prev_Ticket_ID.ToUpper() == dtCount.Rows[0]["Fill_Reference_No"].ToString().ToUpper())
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error occurred at CheckPrevTicketNo : " + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Resolves an ISIN in two steps: deal id to note_master_id in note_deals, then the isin
        /// column in Note_master. DBNull comes back as an empty string.
        /// </summary>
        internal string Get_ISIN(string note_deal_ID)
        {
            IFINIQDBAccess objDBFactory = null;
            string SQLiseDetails = null;
            DataTable Result = new DataTable();
            IDbDataParameter[] param = new IDbDataParameter[1];
            try
            {

                objDBFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLiseDetails = "select isin from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_master WITH (NOLOCK) where note_master_id = "
                    + "(select note_master_id from " + PELRORIO_DBN.Instance().CommonDBName + "..note_deals with(nolock) where Note_Deal_Id = @NoteDealID)";
                param[0] = objDBFactory.GetINParameter("@NoteDealID", note_deal_ID, DbType.String);
                Result = objDBFactory.GetDataTable(SQLiseDetails, param);



                // No matching deal or master leaves the table empty. Rows[0] then throws, and the
                // error is logged and rethrown.
                return Result.Rows[0]["isin"].ToString();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error occurred at Get_ISIN : " + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Same two-step lookup as Get_ISIN, but returns the currency column of Note_master. An
        /// empty result throws on Rows[0].
        /// </summary>
        internal string Get_Currency(string note_deal_ID)
        {
            IFINIQDBAccess objDBFactory = null;
            string SQLiseDetails = null;
            DataTable Result = new DataTable();
            IDbDataParameter[] param = new IDbDataParameter[1];
            try
            {

                objDBFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLiseDetails = "select currency from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_master WITH (NOLOCK) where note_master_id = "
                    + "(select note_master_id from " + PELRORIO_DBN.Instance().CommonDBName + "..note_deals with(nolock) where Note_Deal_Id = @NoteDealID)";
                param[0] = objDBFactory.GetINParameter("@NoteDealID", note_deal_ID, DbType.String);
                Result = objDBFactory.GetDataTable(SQLiseDetails, param);



                // A DBNull currency converts to an empty string, which matches only an empty file
                // currency after upper-casing.
                return Result.Rows[0]["currency"].ToString();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error occurred at Get_Currency : " + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Returns every note_deals row whose Trade_Date equals the value from
        /// Core_Date.PelroRioCurrentDate. That value is placed in the SQL as a quoted literal with
        /// no parameter.
        /// </summary>
        internal DataTable DB_DealsInNoteDeals()
        {
            IFINIQDBAccess objDBFactory = null;
            string strQuery = null;
            DataTable dtCount = new DataTable("Dummy");
            try
            {
                objDBFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strQuery = "select External_Exec_Id, Note_Deal_Id,  Note_Master_Id, Note_Ccy, BS_Direction, Nominal_Amt, Trade_Date, Settlement_Date, Deal_Reference_Number from " + PELRORIO_DBN.Instance().CommonDBName + "..note_deals WITH(NOLOCK) where Trade_Date ='" + Core_Date.PelroRioCurrentDate() + "'";
                return objDBFactory.GetDataTable(strQuery.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error occurred at DB_DealsInNoteDeals : " + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Returns today's counterparty deals whose linked order row has CptyOrderType SSOX, minus
        /// the ids in Dealscsv. The list is inserted verbatim, so each id must already be quoted
        /// with embedded quotes doubled, as the callers do.
        /// </summary>
        internal DataTable DB_DealsInNoteDealsCSV(string Dealscsv)
        {
            IFINIQDBAccess objDBFactory = null;
            DataTable dtCount = new DataTable("Dummy");
            IDbDataParameter[] param = new IDbDataParameter[1];

            StringBuilder strQuery = new StringBuilder();
            try
            {
                objDBFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // An empty list takes the branch without NOT IN, because SQL Server rejects an
                // empty NOT IN ().
                if (Dealscsv == "")
                {
                    strQuery.AppendLine("select External_Exec_Id, Note_Deal_Id,  nd.Note_Master_Id, Note_Ccy, nd.BS_Direction, Nominal_Amt, nd.Trade_Date, Settlement_Date, Deal_Reference_Number ");
                    // Although this is an outer join, the WHERE test on norm.CptyOrderType removes
                    // deals that have no matching order row.
                    strQuery.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + ".. note_deals nd  WITH(NOLOCK) left outer join " + PELRORIO_DBN.Instance().CommonDBName + ".. note_order_rm norm on nd.parent_ro_id = norm.RO_Id ");
                    strQuery.Append("where nd.Trade_Date ='").Append(Core_Date.PelroRioCurrentDate()).Append("' and nd.Deal_Customer_Type = 'Counterparty' and norm.CptyOrderType = 'SSOX'");
                }
                else
                {
                    strQuery.AppendLine("select External_Exec_Id, Note_Deal_Id,  nd.Note_Master_Id, Note_Ccy, nd.BS_Direction, Nominal_Amt, nd.Trade_Date, Settlement_Date, Deal_Reference_Number ");
                    strQuery.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + ".. note_deals nd  WITH(NOLOCK) left outer join " + PELRORIO_DBN.Instance().CommonDBName + ".. note_order_rm norm on nd.parent_ro_id = norm.RO_Id ");
                    // This branch is identical to the empty-list query except for the trailing NOT
                    // IN filter built from Dealscsv.
                    strQuery.Append("where nd.Trade_Date ='").Append(Core_Date.PelroRioCurrentDate()).Append("' and nd.Deal_Customer_Type = 'Counterparty' and norm.CptyOrderType = 'SSOX' and note_deal_id not in (")
                        .Append(Dealscsv)
                    .Append(")");
                }
                return objDBFactory.GetDataTable(strQuery.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error occurred at DB_DealsInNoteDealsCSV : " + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Returns Default_Value of the first Config_Settings row with this setting_name, or null
        /// when none exists. A DBNull value comes back as an empty string.
        /// </summary>
        public string DB_ReadConfig(string setting_name)
        {
            IFINIQDBAccess objDBFactory;
            DataTable dtConfigSettings = null;

            try
            {
                objDBFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] param = new IDbDataParameter[1];

                StringBuilder strQuery = new StringBuilder();

                strQuery.AppendLine(" SELECT Default_Value ");
                strQuery.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Config_Settings with (nolock) ");
                strQuery.AppendLine("WHERE setting_name=  @setting_name");

                param[0] = objDBFactory.GetINParameter("@setting_name", setting_name, DbType.String);

                // The setting name is bound as a parameter rather than concatenated into the SQL.
                dtConfigSettings = objDBFactory.GetDataTable(strQuery.ToString(), param);

                if (dtConfigSettings.Rows.Count > 0)
                {
                    return dtConfigSettings.Rows[0]["Default_Value"].ToString();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while DB_ReadConfig : " + ex.GetBaseException().Message);
                throw ex;
            }
            finally
            {
                objDBFactory = null;
                // The return value has already been copied out as a string before finally runs, so
                // disposing the table here does not affect what the caller gets.
                if (dtConfigSettings != null)
                {
                    dtConfigSettings.Dispose();
                }
            }
        }
       
        /// <summary>
        /// Sends the whole status table to usp_Insert_Recon_State as a single parameter. Errors are
        /// logged and not rethrown, so a failed insert never stops the reconciliation result from
        /// being returned.
        /// </summary>
        internal void DB_SetReconStatus(DataTable dt)
        {
            try
            {
                //call store proc to insert the ssox/gmp output
                IFINIQDBAccess objDBFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);                
                SqlParameter[] param = {
                    new SqlParameter("@dataForInsertion", dt)
                };
                // The success message is written only when ExecuteStoredProc returns true. A false
                // result leaves no log entry.
                if (objDBFactory.ExecuteStoredProc("usp_Insert_Recon_State", param))
                {
                    oLogger.LogInformationMessage("Recon Status added to DB");                    
                }
            }
            catch (Exception oExe)
            {
                // Logs the innermost exception's message, which is usually the database error
                // itself.
                oLogger.LogErrorMessage("Error while adding Recon status to DB : " + oExe.GetBaseException().Message);
            }
            finally
            {

            }
        }
    }
}
