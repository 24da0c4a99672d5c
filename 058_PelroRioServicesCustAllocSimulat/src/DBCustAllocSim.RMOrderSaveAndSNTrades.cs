/*
 * Saves a relationship manager's booking order for a note as one note-order leg plus a set of
 * note-deal field rows. It also offers single-query lookups on the common database for notes,
 * products, trades, booking centres, hosts, lending ratios, account summaries and equity orders.
 * DB_UDTForRMOrderSave drives the flow: it reads the note master row, builds one LegDetails leg
 * and a field-name/value list, and generates ids on insert. It then runs UCP_InsertNoteOrders and,
 * only if that succeeds, UCP_InsertNoteDeals, and returns what DB_GetLastNoteDealId reports. Every
 * method reuses the instance fields objDBAcc, strSQL and oparam, assigning them on entry and
 * nulling some of them in finally, so calls on one instance must not overlap and no method can
 * rely on those fields surviving a call into another.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using System.Data.SqlClient;

using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;

using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.CustAllocSimulation
{
    internal partial class DBCustAllocSim
    {   
        // Its fields (oLogger, objDBAcc, strSQL, oparam) are declared in DBCustAllocSim.cs, the other half of the class.
        #region Public Methods

        /// Inserts the Booking Orders into Portal DB
        internal string DB_UDTForRMOrderSave(OrderBookNM orderBookNM)
        {
            // Returns the note deal id from DB_GetLastNoteDealId when both stored procedures
            // succeed. Returns string.Empty when id generation or either procedure reports
            // failure, and rethrows exceptions from lookups, conversions or the database. Both
            // tables are declared outside the try so the finally block can dispose them on every
            // exit path.
            DataTable drNoteMasters = null;
            DataTable drCountOfOrders = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                strSQL = new StringBuilder();

                // The note master row supplies the spot and strike prices below. The id must match
                // a row, since Rows[0] is read without a row-count check and an empty table throws
                // IndexOutOfRangeException.
                drNoteMasters = DB_Get_Note_Master_Details_Quick(orderBookNM.NoteMasterId);

                // The order is held as a one-element array so ToDataTable can turn it into the
                // table sent as @NoteOrders and @UDT_OrderData to the two stored procedures.
                LegDetails[] objLD = new LegDetails[1];
                objLD[0] = new LegDetails
                {
                    Book_Name = "",
                    BS_Direction = orderBookNM.Order_Type
                };
                objLD[0].Currency = orderBookNM.SETTLECCY;
                objLD[0].Customer_Name = orderBookNM.Customer_Name;
                // Client_Price, Client_Yield and Customer go through Convert. A value that is not
                // a number throws FormatException here, before anything is written to the
                // database.
                objLD[0].Customer_Price_NR = Convert.ToDouble(orderBookNM.Client_Price);

                objLD[0].Customer_Yield = Convert.ToDouble(orderBookNM.Client_Yield);
                objLD[0].CustomerID = Convert.ToInt32(orderBookNM.Customer);
                objLD[0].Deal_Customer_Type = "Customer";
                // QueueCode is matched case-sensitively. ADDON maps to "Add on", OPENPOOL and
                // TRNOPN both map to "Pool", and any other code leaves Deal_Type unassigned by
                // this method.
                if (orderBookNM.QueueCode == "ADDON")
                {
                    objLD[0].Deal_Type = "Add on";
                }
                else if (orderBookNM.QueueCode == "OPENPOOL")
                {
                    objLD[0].Deal_Type = "Pool";
                }
                else if (orderBookNM.QueueCode == "TRNOPN")
                {
                    objLD[0].Deal_Type = "Pool";
                }
                // Order_Status copies Deal_Type, so this line must come after the QueueCode chain.
                // The raw QueueCode is also sent separately as the deal_type field row.
                objLD[0].Order_Status = objLD[0].Deal_Type;
                // No_Of_Shares keeps only the whole part of the nominal after thousands separators
                // are stripped, truncating rather than rounding. For example, "1,250,000.75"
                // becomes "1250000.75", is cut at the dot to "1250000" and gives 1250000. "2,000"
                // takes the else branch and gives 2000.
                if (orderBookNM.Nominal_Amount.Contains("."))
                {
                    var s = orderBookNM.Nominal_Amount.Replace(",", "");
                    objLD[0].No_Of_Shares = Convert.ToInt64(s.Substring(0, s.IndexOf(".")));
                }
                else
                {
                    objLD[0].No_Of_Shares = Convert.ToInt64(orderBookNM.Nominal_Amount.Replace(",", ""));
                }

                // Nominal_Amount keeps the fraction, so the first example above is stored here as
                // 1250000.75 while No_Of_Shares holds 1250000.
                objLD[0].Nominal_Amount = Convert.ToDouble(orderBookNM.Nominal_Amount.Replace(",", ""));
                // Only an UPDATE carries the existing deal id on the leg. An insert leaves it
                // empty even after a new id is generated further down; that new id travels instead
                // as @NoteDealId to UCP_InsertNoteDeals.
                objLD[0].Note_Deal_Id = orderBookNM.InsertUpdate.ToUpper() == "UPDATE" ? orderBookNM.NoteDealId : string.Empty;
                objLD[0].Parent_Deal_ID = "";
                objLD[0].RM_Employee_ID = orderBookNM.RMId;
                objLD[0].RM_Name = orderBookNM.RMName;

                // Spot and strike are copied only when the column holds a value, so a DBNull
                // column leaves the property unassigned instead of failing the save.
                if (drNoteMasters.Rows[0]["Current_Spot"] != DBNull.Value)
                {
                    objLD[0].Spot_Price = Convert.ToDouble(drNoteMasters.Rows[0]["Current_Spot"].ToString().Trim());
                }

                if (drNoteMasters.Rows[0]["Strike_Price"] != DBNull.Value)
                {
                    objLD[0].Strike_Price = Convert.ToDouble(drNoteMasters.Rows[0]["Strike_Price"].ToString().Trim());
                }

                // InsertUpdate is compared upper-cased, so "insert" or "Insert" behave like
                // "INSERT". Every other value, including "UPDATE", takes the else branch that
                // reads the existing deal's reference.
                if (orderBookNM.InsertUpdate.ToUpper() == "INSERT")
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    strSQL = new StringBuilder();
                    // The new leg number is one past the highest Reference_Number already stored
                    // for this note master. With 1, 2 and 3 stored, the result is 4. With none
                    // stored, MAX yields NULL, ISNULL turns it into 0 and the result is 1. An
                    // aggregate without GROUP BY returns one row even when nothing matches.
                    strSQL.AppendLine(" SELECT ISNULL(Max(ISNULL(Convert(INTEGER, Reference_Number), 0)), 0) + 1 from ");
                    // The table is qualified with the common database name, so the query depends
                    // on PELRORIO_DBN pointing at the database that holds Note_Order_Rm.
                    strSQL.AppendLine(" ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Order_Rm ").Append(DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" Where Note_Master_ID = @NoteMasterID ");
                    oparam = new List<IDbDataParameter>();
                    // NoteMasterId is bound as a parameter. Only the database name and the WNLC
                    // text are concatenated into the statement.
                    oparam.Add(new SqlParameter("@NoteMasterID", orderBookNM.NoteMasterId));
                    drCountOfOrders = objDBAcc.GetDataTable(strSQL.ToString(), oparam.ToArray());
                    if (drCountOfOrders.Rows.Count > 0)
                    {
                        if (drCountOfOrders.Rows[0][0] != DBNull.Value)
                        {
                            // LegCount holds the text of the number, for example "4", and the same
                            // text is copied into every field row built below.
                            objLD[0].LegCount = drCountOfOrders.Rows[0][0].ToString();
                        }
                    }
                }
                else
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    strSQL = new StringBuilder();
                    // An update reuses the Deal_Reference_Number of the existing deal as its leg
                    // number, reading a NULL reference as 0. If no deal has that Note_Deal_Id, the
                    // table is empty and LegCount is not set here.
                    strSQL.AppendLine(" SELECT ISNULL(Deal_Reference_Number, 0) from ");
                    strSQL.AppendLine(" ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Deals ").Append(DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" Where Note_Deal_Id = @NoteDealId ");
                    oparam = new List<IDbDataParameter>();
                    oparam.Add(new SqlParameter("@NoteDealId", orderBookNM.NoteDealId));
                    drCountOfOrders = objDBAcc.GetDataTable(strSQL.ToString(), oparam.ToArray());
                    if (drCountOfOrders.Rows.Count > 0)
                    {
                        if (drCountOfOrders.Rows[0][0] != DBNull.Value)
                        {
                            objLD[0].LegCount = drCountOfOrders.Rows[0][0].ToString();
                        }
                    }
                }
                objLD[0].Book_ID = "";
                // Each row names one deal field and its value, and every row carries the same
                // CustomerID and LegCount. LegCount is read while the list is built, so the list
                // must follow both lookup branches above. Deal_Status is "New" for INSERT and
                // "Amend" otherwise. Misc16 and Misc17 each take the current time from Core_Date.
                // Building the list runs two further queries, through
                // DB_GetBookingCenterFromUserGroup and DB_GetHostnameFromLogin.
                List<DCNoteDeals> ucpDealData = new List<DCNoteDeals>
                {
new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "TRADE_DATE",
                        Field_Value = Core_Date.PelroRioDate(orderBookNM.Trade_Date),
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "Misc3",
                        Field_Value = DB_GetBookingCenterFromUserGroup("Dealer"),
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "Dealer_Price",
                        Field_Value = orderBookNM.IB_Price,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "Profit_Spread_PA",
                        Field_Value = orderBookNM.Upfront,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "deal_type",
                        Field_Value = orderBookNM.QueueCode,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "Customer_Remarks",
                        Field_Value = string.Empty,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "Created_By",
                        Field_Value = orderBookNM.LoginId,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "Referral_YN",
                        Field_Value = "N",
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "Customer_Cash_AC_Number",
                        Field_Value = orderBookNM.AccountNo,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "Customer_Cash_AC_Ccy",
                        Field_Value = orderBookNM.SETTLECCY,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "Customer_Sec_AC_Number",
                        Field_Value = orderBookNM.AccountNo,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "Customer_Credit_Cash_AC_Number",
                        Field_Value = orderBookNM.AccountNo,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "Misc12",
                        Field_Value = orderBookNM.BackDatedYN,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "BackDatedYN",
                        Field_Value = orderBookNM.BackDatedYN,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "ND_Portfolio_ID",
                        Field_Value = orderBookNM.InstructionId,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "Customer_Risk_profile",
                        Field_Value = orderBookNM.Portfolio,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "Remark",
                        Field_Value = orderBookNM.Remarks,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "Misc16",
                        Field_Value = Core_Date.PelroRioCurrentDateTime(),
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "Misc17",
                        Field_Value = Core_Date.PelroRioCurrentDateTime(),
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "TSM_Employee_Name",
                        Field_Value = DB_GetHostnameFromLogin(orderBookNM.LoginId),
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "USD_Equivalent_Amt",
                        Field_Value = "0",
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "Commission_PC",
                        Field_Value = orderBookNM.SalesChargePCT,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "Base_Ccy_Profit",
                        Field_Value = orderBookNM.VATPCT,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "Customer_Cash_AC_Type",
                        Field_Value = orderBookNM.AccountType,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "Customer_FD_NO",
                        Field_Value = orderBookNM.Portfolio,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "Freeze_Amount",
                        Field_Value = orderBookNM.FreezeAmount,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "ND_Main_RM_Margin_Amt_Base_Ccy",
                        Field_Value = orderBookNM.SalesCharge,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "Settlement_Amt",
                        Field_Value = orderBookNM.SettlementAmount,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "Deal_Status",
                        Field_Value = orderBookNM.InsertUpdate.ToUpper() == "INSERT" ? "New" : "Amend",
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "IPO_Order_Type",
                        Field_Value = orderBookNM.OrderPlacementMode,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "Lead_Generator_Name",
                        Field_Value = orderBookNM.PlacePhoneEmail,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "ND_New_Agg_Type",
                        Field_Value = orderBookNM.Segment,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "initial_MR_PCT",
                        Field_Value = orderBookNM.Units,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "ND_Referral_RM_Margin_Amt_Base_Ccy",
                        Field_Value = orderBookNM.VATAmount,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "Loan_Fee_PCT_Amt",
                        Field_Value = orderBookNM.LoanFeeAmount,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "funding_interest_rate",
                        Field_Value = orderBookNM.LoanInterestRate,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "Loan_Tenor",
                        Field_Value = orderBookNM.LoanTenor,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "Bank_Contribution",
                        Field_Value = orderBookNM.BankContribution,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "Client_Contribution",
                        Field_Value = orderBookNM.ClientContribution,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "Initial_Notional",
                        Field_Value = orderBookNM.LoanAmountActual,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "ccy2",
                        Field_Value = orderBookNM.LoanCurrency,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "Fee1_Ccy",
                        Field_Value = orderBookNM.LoanFeePerc,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "tax_Amount",
                        Field_Value = orderBookNM.LoanFeeVAT,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "ND_Format",
                        Field_Value = orderBookNM.LoanFeeYN,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "NDDone",
                        Field_Value = orderBookNM.LoanIntRateBenchmark,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "RM_Addon_Info",
                        Field_Value = orderBookNM.LoanRequestSpecialRateYN,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "Order_Category",
                        Field_Value = orderBookNM.LoanFeeMethod,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "C_Best_AccNo",
                        Field_Value = orderBookNM.SuitabilityTokenCount.ToString(),
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "ND_Structure",
                        Field_Value = orderBookNM.LoanRolloverYN,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "ND_contract_Number",
                        Field_Value = orderBookNM.UnRegisteredNumber,
                        LegCount = objLD[0].LegCount
                    },
                    new DCNoteDeals
                    {
CustomerID = orderBookNM.Customer,
                        Field_Name = "Shariah_Compliant",
                        Field_Value = orderBookNM.BankingType,
                        LegCount = objLD[0].LegCount
                    }
                };
                // The two lookups run while building the list set objDBAcc and oparam to null in
                // their finally blocks. A new accessor is therefore taken here, before the id
                // generation and the stored procedure calls.
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // ROId stays 0 on every path other than INSERT and is sent unchanged as @ROID in
                // that case.
                long ROId = 0;
                if (orderBookNM.InsertUpdate.ToUpper() == "INSERT")
                {
                    oparam = new List<IDbDataParameter>();
                    // Each call asks UCP_GenerateTransactionNumbers for one number of the given
                    // product type. The number comes back through the output parameter, which is
                    // the third item added and is read as oparam[2] after execution.
                    oparam.Add(objDBAcc.GetINParameter("@PRODUCTTYPE", "TRNNORM", DbType.String));
                    oparam.Add(objDBAcc.GetIntParameter("@CountOfRecords", 1));
                    oparam.Add(objDBAcc.GetOUTParameter("@TransactionNumber", 500, DbType.String));
                    if (!objDBAcc.ExecuteStoredProc("UCP_GenerateTransactionNumbers", oparam.ToArray()))
                    {
                        oLogger.LogErrorMessage("Error in executing UCP_GenerateTransactionNumbers stored procedure for fetching ROId. Aborting further process.");
                        return string.Empty;
                    }
                    else
                    {
                        // The RO id is accepted only when the output is present and numeric. A
                        // null or non-numeric value logs an error and returns string.Empty before
                        // any order row is written.
                        if (oparam[2].Value != null && Microsoft.VisualBasic.Information.IsNumeric(oparam[2].Value))
                        {
                            oLogger.LogInformationMessage("RO Id generated: " + oparam[2].Value.ToString());
                            ROId = Convert.ToInt32(oparam[2].Value);
                        }
                        else
                        {
                            oLogger.LogErrorMessage("Cannot fetch RO Id. Aborting further process.");
                            return string.Empty;
                        }
                    }

                    // A second number, of product type ELN, becomes the note deal id.
                    oparam = new List<IDbDataParameter>();
                    oparam.Add(objDBAcc.GetINParameter("@PRODUCTTYPE", "ELN", DbType.String));
                    oparam.Add(objDBAcc.GetIntParameter("@CountOfRecords", 1));
                    oparam.Add(objDBAcc.GetOUTParameter("@TransactionNumber", 500, DbType.String));
                    if (!objDBAcc.ExecuteStoredProc("UCP_GenerateTransactionNumbers", oparam.ToArray()))
                    {
                        oLogger.LogErrorMessage("Error in executing UCP_GenerateTransactionNumbers stored procedure for fetching note deal id. Aborting further process.");
                        return string.Empty;
                    }
                    else
                    {
                        // Unlike the RO id, this output is checked only for null, so any non-null
                        // text is taken as the deal id.
                        if (oparam[2].Value != null)
                        {
                            oLogger.LogInformationMessage("NoteDeal Id generated: " + oparam[2].Value.ToString());
                            // The id is written back into orderBookNM.NoteDealId, so the caller's
                            // object carries the generated id after this method returns.
                            orderBookNM.NoteDealId = oparam[2].Value.ToString();
                        }
                        else
                        {
                            oLogger.LogErrorMessage("Cannot fetch NoteDealId. Aborting further process.");
                            return string.Empty;
                        }
                    }
                }
                oparam = new List<IDbDataParameter>();
                // UCP_InsertNoteOrders receives the leg table, note master id, insert/update mode,
                // user and RO id. If it reports failure, the method logs and returns string.Empty,
                // and no deal fields are written.
                oparam.Add(new SqlParameter("@NoteOrders", objLD.ToDataTable<LegDetails>()));
                oparam.Add(new SqlParameter("@NoteMasterID", orderBookNM.NoteMasterId));
                oparam.Add(new SqlParameter("@InsertUpdate", orderBookNM.InsertUpdate));
                oparam.Add(new SqlParameter("@CreatedBy", orderBookNM.LoginId));
                oparam.Add(new SqlParameter("@ROID", ROId));

                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                if (objDBAcc.ExecuteStoredProc("UCP_InsertNoteOrders", oparam.ToArray()))
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    // UCP_InsertNoteDeals gets the same leg table plus the field rows.
                    // @InsertUpdate is fixed to "UPDATE" whatever the caller asked for.
                    // @NoteDealId is the generated id on insert and the string "0" otherwise.
                    oparam = new List<IDbDataParameter>();
                    oparam.Add(new SqlParameter("@UDT_OrderData", objLD.ToDataTable<LegDetails>()));
                    oparam.Add(new SqlParameter("@UDT_UCPDealData", ucpDealData.ToDataTable()));
                    oparam.Add(new SqlParameter("@NoteMasterId", orderBookNM.NoteMasterId));
                    oparam.Add(new SqlParameter("@InsertUpdate", "UPDATE"));
                    oparam.Add(new SqlParameter("@UCPMode", string.Empty));
                    oparam.Add(new SqlParameter("@createdBy", orderBookNM.LoginId));
                    oparam.Add(new SqlParameter("@NoteDealId", orderBookNM.InsertUpdate.ToUpper() == "INSERT" ? orderBookNM.NoteDealId : "0"));

                    if (objDBAcc.ExecuteStoredProc("UCP_InsertNoteDeals", oparam.ToArray()))
                    {
                        // The result is read only after both procedures have run. NoteMasterId
                        // must parse as an Int64, or Convert.ToInt64 throws at this point.
                        return DB_GetLastNoteDealId(Convert.ToInt64(orderBookNM.NoteMasterId));
                    }
                    oLogger.LogErrorMessage("Error in executing UCP_InsertNoteDeals stored procedure. Aborting further process.");
                    return string.Empty;
                }
                else
                {
                    oLogger.LogErrorMessage("Error in executing UCP_InsertNoteOrders stored procedure. Aborting further process.");
                    return string.Empty;
                }
            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                // Disposes the two tables on every exit, including the early string.Empty returns
                // and rethrown exceptions, and drops the accessor and builder references.
                if (drNoteMasters != null)
                    drNoteMasters.Dispose();
                if (drCountOfOrders != null)
                    drCountOfOrders.Dispose();
                objDBAcc = null;
                strSQL = null;
            }
        }

        /// Gets the quick details of note master based on Note Master Id
        internal DataTable DB_Get_Note_Master_Details_Quick(string I_strNoteMasterID)
        {
            try
            {
                // Returns every column of the matching Note_Master row, read WITH(NOLOCK) from the
                // table qualified by the common database name, so the read does not wait on locks
                // and can see uncommitted changes. An id with no match gives an empty table. The
                // caller owns the returned table and disposes it, as DB_UDTForRMOrderSave does.
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                strSQL.AppendLine(" Select NM.* ");
                strSQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master NM With(NOLOCK) ");
                strSQL.AppendLine(" where note_master_Id =@I_strNoteMasterID ");

                oparam = new List<IDbDataParameter>();
                // The id is bound as a string parameter, so any text is accepted here and matching
                // is left to the database.
                oparam.Add(objDBAcc.GetINParameter("@I_strNoteMasterID", I_strNoteMasterID,
                    DbType.String));
                return objDBAcc.GetDataTable(strSQL.ToString(), oparam.ToArray());

            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                // These fields are nulled as soon as this method returns, which is why
                // DB_UDTForRMOrderSave assigns a new accessor and builder before its own
                // leg-number query.
                strSQL = null;
                objDBAcc = null;
            }
        }

        /// Gets the securities lists based on the asset type
        internal DataTable DB_GetSecuritiesList(string TypeAsset)
        {
            try
            {
                // Lists note products for one asset type by running USPGetNotesProductList.
                // TypeAsset is bound as given, without trimming or gFixSQLString.
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oparam = new List<IDbDataParameter>();
                oparam.Add(objDBAcc.GetINParameter("@TypeAsset", TypeAsset, DbType.String));

                // The result table comes straight from the stored procedure, with whatever columns
                // it returns.
                return objDBAcc.GetDataTableFromStProc("USPGetNotesProductList", oparam.ToArray());
            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
            }
        }

        /// Gets the trade details
        internal DataTable DB_GetTradeDetails(string TradeId)
        {
            try
            {
                strSQL = new StringBuilder();
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oparam = new List<IDbDataParameter>();
                // The trade id is trimmed and passed through Core_String.gFixSQLString before
                // binding. A null TradeId therefore throws NullReferenceException at Trim, before
                // any database call.
                oparam.Add(objDBAcc.GetINParameter("@TradeId", Core_String.gFixSQLString(TradeId.Trim()), DbType.String));
                return objDBAcc.GetDataTableFromStProc("USPGetTradeDetails", oparam.ToArray());

            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
                oparam = null;
            }
        }

        /// <summary>
        /// Cancels a trade through USPCancelSNTrade and returns the procedure call's success flag.
        /// The id and remark go through Core_String.gFixSQLString but, unlike the lookups that
        /// follow, are not trimmed first.
        /// </summary>
        internal bool DB_CancelSNTrade(string tradeId, string remark)
        {
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oparam = new List<IDbDataParameter>();
                oparam.Add(objDBAcc.GetINParameter("@TradeId", Core_String.gFixSQLString(tradeId), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@Remark", Core_String.gFixSQLString(remark), DbType.String));

                return objDBAcc.ExecuteStoredProc("USPCancelSNTrade", oparam.ToArray());

            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
                oparam = null;
            }

        }

        /// <summary>
        /// Returns what the scalar SQL function GetBookingCenterFromUserGroup gives for a trimmed
        /// user group. DB_UDTForRMOrderSave calls it with "Dealer" to fill the Misc3 field row. A
        /// null group throws at Trim.
        /// </summary>
        internal string DB_GetBookingCenterFromUserGroup(string UserGroup)
        {
            try
            {
                strSQL = new StringBuilder();
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oparam = new List<IDbDataParameter>();
                oparam.Add(objDBAcc.GetINParameter("@UserGroup", Core_String.gFixSQLString(UserGroup.Trim()), DbType.String));
                strSQL.AppendLine("SELECT [dbo].[GetBookingCenterFromUserGroup] (@UserGroup)");
                // The statement selects the function result directly, so ExecuteStringScalar gets
                // back a single value, with string.Empty passed as its last argument.
                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), string.Empty);
            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
                oparam = null;
            }
        }

        /// <summary>
        /// Returns what the scalar function Get_HostnameFromLogin gives for the trimmed login.
        /// DB_UDTForRMOrderSave stores it in the TSM_Employee_Name field row. A null LoginId throws
        /// NullReferenceException at Trim.
        /// </summary>
        internal string DB_GetHostnameFromLogin(string LoginId)
        {
            try
            {
                strSQL = new StringBuilder();
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oparam = new List<IDbDataParameter>();
                oparam.Add(objDBAcc.GetINParameter("@LoginID", Core_String.gFixSQLString(LoginId.Trim()), DbType.String));
                strSQL.AppendLine("SELECT [dbo].[Get_HostnameFromLogin] (@LoginID)");
                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), string.Empty);
            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
                oparam = null;
            }
        }

        /// <summary>
        /// Returns what the scalar function GetLastNoteDealId gives for a note master.
        /// DB_UDTForRMOrderSave hands this value back as its own result once both stored procedures
        /// succeed.
        /// </summary>
        internal string DB_GetLastNoteDealId(Int64 NoteMasterId)
        {
            try
            {
                strSQL = new StringBuilder();
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oparam = new List<IDbDataParameter>();
                // The Int64 id is bound through GetDoubleParameter rather than as a string, unlike
                // the other ids in this class.
                oparam.Add(objDBAcc.GetDoubleParameter("@NoteMasterId", NoteMasterId));
                strSQL.AppendLine("SELECT [dbo].[GetLastNoteDealId] (@NoteMasterId)");
                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), string.Empty);
            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
                oparam = null;
            }
        }

        internal double DB_GetSNLTV(long CustomerId, string Ticker, string ColType, string Currency)
        {
            try
            {
                strSQL = new StringBuilder();
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oparam = new List<IDbDataParameter>();
                oparam.Add(objDBAcc.GetINParameter("@Customer_ID", CustomerId.ToString(), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@SecurityCode", Ticker, DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@ColType", ColType, DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@Customer_Grp", CustomerId.ToString(), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@Security_Grp", string.Empty, DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@Currency", Currency, DbType.String));
                strSQL.AppendLine("SELECT * from [dbo].[Collateral_LendingRatio_Priority] (@Customer_ID, @SecurityCode, @ColType, @Customer_Grp, @Security_Grp, @Currency)");
                // ExecuteStringScalar returns the function's result as text, with string.Empty
                // passed as its last argument.
                var result = objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), string.Empty);
                // A null or empty result yields 0. Otherwise the text is parsed, so "0.65" returns
                // 0.65, while text that is not a number throws FormatException.
                if (string.IsNullOrEmpty(result))
                {
                    return 0;
                }

                return Convert.ToDouble(result);
            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
                oparam = null;
            }
        }

        /// Gets the Portfolio Account Summary Details
        internal DataTable DB_GetAccountSummaryDetails(string CIFId)
        {
            try
            {
                // Runs USPGetAccountSummaryDetails for one CIF id, bound as given, and returns the
                // procedure's result table. The finally block nulls strSQL and objDBAcc but leaves
                // oparam assigned.
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oparam = new List<IDbDataParameter>();
                oparam.Add(objDBAcc.GetINParameter("@CIFId", CIFId, DbType.String));
                return objDBAcc.GetDataTableFromStProc("USPGetAccountSummaryDetails", oparam.ToArray());
            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
            }
        }

        /// Gets the Equities Order Details
        internal DataTable DB_GetEquitiesOrderDetails(string LadderId)
        {
            try
            {
                // Runs USPGetEquitiesOrderDetails for one ladder id, bound as given, and returns
                // the procedure's result table. As in the account summary lookup, only strSQL and
                // objDBAcc are nulled afterwards.
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oparam = new List<IDbDataParameter>();
                oparam.Add(objDBAcc.GetINParameter("@LadderId", LadderId, DbType.String));
                return objDBAcc.GetDataTableFromStProc("USPGetEquitiesOrderDetails", oparam.ToArray());
            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
            }
        }
    }
}
#endregion       
