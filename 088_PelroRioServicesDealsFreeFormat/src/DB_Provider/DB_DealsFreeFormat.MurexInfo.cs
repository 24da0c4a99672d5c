/*
 * Loads one deal, or the grouped child deals of a parent deal, from the database and maps the
 * result onto a positional export record held in the class's OriginalValue array.
 * Read_MurexInfo_From_Database first confirms the deal exists, then runs a detail query into a
 * caller-supplied DataTable. Assign_MultiEntryRecData_To_MXStructure copies the first row of that
 * table into an MXCaptureDataContract, formatting dates and defaulting nulls.
 * Assign_MultiEntryStructureData_To_OriginalValue then reads the contract and writes each POS_MX_
 * slot, deciding call or put, quantities, rounding and premium. The three depend on class members
 * SQL, OriginalValue and strEnableBarrierOption, and any failure is rethrown as a FaultException
 * carrying only the base exception's message.
 */
using System;
using System.Data;
using System.Text;
using System.ServiceModel;

using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

using PelroRio.NDLib.Core.Com;

using PelroRio.Services.DealsFreeFormat.DataContract;


namespace PelroRio.Services.DealsFreeFormat.DB_Provider
{
    public partial class DB_DealsFreeFormat
    {
        /// <summary>
        /// Returns true only when both the existence query and the detail query return rows.
        /// Return_Murex_RecData is replaced only after the existence check passes; on an early
        /// false it keeps whatever the caller passed in. oConn lets a caller reuse its own
        /// accessor; when it is null a new accessor on the common database is created.
        /// </summary>
        public bool Read_MurexInfo_From_Database(String OptionId_BlockNumber, bool I_blnIsMultiEntry, ref DataTable Return_Murex_RecData, ConfigsDataContract oConfigsDataContract, IFINIQDBAccess oConn = null)
        {
            bool blnLocalConnection = false;
            IFINIQDBAccess objConn;
            // A null id becomes an empty string. Single quotes are doubled because the id is
            // spliced into SQL string literals, so an id of A'B is sent as A''B.
            string strOptionId = (OptionId_BlockNumber ?? "").Replace("'", "''");
            try
            {
                // SQL is a class-level builder shared by the methods of this class, so it is reset
                // here and again before the detail query.
                SQL = new StringBuilder();

                // blnLocalConnection records who owns the accessor, so the finally block clears
                // only a locally created one and never touches the caller's.
                if (oConn != null)
                {
                    objConn = oConn;
                    blnLocalConnection = false;
                }
                else
                {
                    objConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    blnLocalConnection = true;
                }
                bool blnDealExists = false;
                DataTable dtResultDeals = new DataTable();

                // For a multi-entry deal the id is a parent number, so existence means at least
                // one DealsMisc row points to it. Otherwise the id must match a row in Deals
                // directly.
                if (I_blnIsMultiEntry == true)
                {
                    SQL.Append("SELECT OptionId FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsMisc WITH (NOLOCK) WHERE Parent_Deal_Num='").Append(strOptionId).Append("'");
                }
                else
                {
                    SQL.Append("SELECT OptionId FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Deals WITH (NOLOCK) WHERE OptionId='").Append(strOptionId).Append("'");
                }

                // When nothing matches, the method returns false here without assigning
                // Return_Murex_RecData.
                if (objConn.GetDataTable(SQL.ToString()).Rows.Count > 0)
                {
                    blnDealExists = true;
                }
                else
                {
                    blnDealExists = false;
					return blnDealExists;
                }

                // The multi-entry query is built from the inside out. The innermost SELECT (D2)
                // groups the parent's child deals and collapses each group to one row. Each later
                // layer wraps the previous one as a derived table and adds columns: DecimalRate
                // from CrossDef, the deposit currency's and USD's DecimalAmount from AssetDef,
                // CustomerType, and finally lock information.
                if (I_blnIsMultiEntry == true)
                {
                    SQL = new StringBuilder();

                    SQL.Append(" Select D1.*, LockStatus.LockedBy, LockStatus.LockedAt From (Select D5.*, CD.CustomerType");
                    SQL.Append(" From (Select D4.*, Convert(INT, ASD.DecimalAmount) as USDDecimalAmount ");
                    SQL.Append(" From (Select D3.*, Convert(INT, ASD.DecimalAmount) as DepoDecimalAmount ");
                    SQL.Append(" From (Select D2.*, CONVERT(INT, ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..CrossDef.DecimalRate) as DecimalRate");
                    SQL.Append(" From (Select min(D.OptionId) OptionId, ");
                    SQL.Append(" min(D.OptionDate) OptionDate,min(D.OptionValueDate) OptionValueDate,min(D.CustomerId) CustomerId,");
                    SQL.Append(" min(D.Customer) Customer,");
                    SQL.Append(" D.OptionMaturity,");
                    SQL.Append(" D.CurrencyPairMnemonic,");
                    SQL.Append(" min(D.DepositCurrency) DepositCurrency,");
                    SQL.Append(" min(D.AlternateCurrency) AlternateCurrency,");
                    // Amount columns are converted to float and summed across the group. Most
                    // other columns take min, so they are meaningful only when the children agree
                    // on them.
                    SQL.Append(" sum(convert(float, D.OptionNotional)) OptionNotional,");
                    SQL.Append(" min(D.MktYield) MktYield,");
                    SQL.Append(" min(D.MktPremium) MktPremium,");
                    SQL.Append(" min(D.MaturityDays) MaturityDays,");
                    SQL.Append(" min(D.MMSpread) MMSpread,");
                    SQL.Append(" min(D.OptionEnhancedYield) OptionEnhancedYield,");
                    SQL.Append(" min(DM.GoodOrderSpotRate) GoodOrderSpotRate,");
                    SQL.Append(" min(DM.OptionFixingDate) OptionFixingDate,");
                    SQL.Append(" min(DM.GoodOrderStrikeRate) GoodOrderStrikeRate,");
                    SQL.Append(" min(DM.GoodOrderLabel) GoodOrderLabel,");
                    SQL.Append(" sum(convert(float,DM.Repayment1)) Repayment1,");
                    SQL.Append(" sum(convert(float,DM.InterestAtMat)) InterestAtMat,");
                    SQL.Append(" min(DM.OriginalVol) OriginalVol,");
                    // PremAmount is the group's total InterestAtMat minus its total
                    // MMInterestAmount1. For example, three children with InterestAtMat 100, 200,
                    // 300 and MMInterestAmount1 50 each give 600 - 150 = 450.
                    SQL.Append(" sum(CONVERT(float, DM.InterestAtMat)) - sum(CONVERT(float, DM.MMInterestAmount1)) AS PremAmount,");
                    SQL.Append(" min(DM.Business_Unit) Business_Unit,");
                    SQL.Append(" min(DM.Reference_Number) Reference_Number,");
                    SQL.Append(" min(DM.Remarks) as Remarks,");
                    SQL.Append(" min(DM.Misc1) Misc1,");
                    SQL.Append(" min(DM.Misc3) Misc3,");
                    SQL.Append(" sum(convert(float,DM.Misc4)) Misc4,");
                    SQL.Append(" min(DM.Misc5) Misc5,");
                    SQL.Append(" min(PS.ExtKey_OPT_WithInternal_At) ExtKey_OPT_WithInternal_At,");
                    SQL.Append(" min(DealerName) DealerName,");
                    SQL.Append(" sum(CONVERT(float, OptionPremiumAmount1)) OptionPremiumAmount1,");
                    SQL.Append(" sum(CONVERT(float, TotalMarginAmount)) TotalMarginAmount,");
                    SQL.Append(" min(GoodOrderYN) GoodOrderYN,");
                    SQL.Append(" MIN(Parent_Deal_Num) Parent_Deal_Num,");
                    SQL.Append(" sum(convert(float,DM.Repayment2)) Repayment2");
                    // The after-tax non-rounded columns are selected only when the flag is exactly
                    // "Y". Assign_MultiEntryRecData_To_MXStructure reads
                    // Repayment2_AfterTax_NonRounded under the same test, so both calls must see
                    // the same setting or the column lookup fails.
                    if (oConfigsDataContract.UseNonRoundedRepaymentInOptionExport == "Y")
                    {
                        SQL.Append(" ,sum(convert(float,Repayment1_AfterTax_NonRounded)) Repayment1_AfterTax_NonRounded");
                        SQL.Append(" ,sum(convert(float,Repayment2_AfterTax_NonRounded)) Repayment2_AfterTax_NonRounded");
                    }
                    SQL.Append(" From ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Deals AS D WITH(NOLOCK), ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsMisc AS DM WITH(NOLOCK), ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Processing_Status AS PS WITH(NOLOCK)");
                    SQL.Append(" where D.OptionId = DM.OptionId and");
                    // Children whose Misc5 is 'Split', whose OptionActivationFlag is '1', or whose
                    // Processing_Status already has ExtKey_OPT_WithInternal_At are left out. Only
                    // rows marked MULTIENTRY, in any letter case, are kept.
                    SQL.Append(" DM.Misc5 <> 'Split' and");
                    SQL.Append(" D.OptionId = PS.Deal_Num and");
                    SQL.Append(" DM.OptionId = PS.Deal_Num and");
                    SQL.Append(" D.OptionActivationFlag <> '1' and");
                    SQL.Append(" Upper(DM.Misc5) = 'MULTIENTRY' and");
                    SQL.Append(" PS.ExtKey_OPT_WithInternal_At IS NULL and");
                    SQL.Append(" Parent_Deal_Num='").Append(strOptionId).Append("'");
                    // Children that share OptionDate, CurrencyPairMnemonic, OptionMaturity,
                    // GoodOrderStrikeRate and Business_Unit become one row. For example, two
                    // children that differ only in notional yield one row with the summed
                    // notional, while a different maturity yields a second row.
                    SQL.Append(" group by OptionDate, CurrencyPairMnemonic, OptionMaturity, GoodOrderStrikeRate, Business_Unit) AS D2");
                    SQL.Append(" Left Outer Join ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..CrossDef  WITH(NOLOCK) on D2.GoodOrderLabel = ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..CrossDef.Code) as D3");
                    SQL.Append(" Left Outer Join ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef as ASD WITH(NOLOCK) on D3.DepositCurrency = ASD.Code) as D4");
                    // AssetDef is joined twice under the same alias in separate derived tables.
                    // The first match uses the deposit currency and feeds DepoDecimalAmount; the
                    // second uses the fixed code USD and feeds USDDecimalAmount.
                    SQL.Append(" Left Outer Join ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef as ASD WITH(NOLOCK) on ASD.Code='USD') as D5");
                    SQL.Append(" Left Outer Join ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails as CD WITH(NOLOCK) on D5.CustomerId = CD.CustomerId) as D1");
                    // LockStatus carries no database prefix, so it resolves against the accessor's
                    // current database. The outer join leaves LockedBy and LockedAt null for deals
                    // without a 'DCD' lock row.
                    SQL.Append(" Left Outer Join LockStatus WITH(NOLOCK) on D1.OptionId = LockStatus.ObjectID and");
                    SQL.Append(" LockStatus.ObjectCode = 'DCD'");
                    // Ordering casts OptionId to bigint, so "10" sorts after "9". This requires
                    // every grouped OptionId to be numeric text.
                    SQL.Append(" order by CAST(D1.OptionId as bigint)");
                }
                else
                {
                    // A single deal returns every column of its Deals and DealsMisc rows, matched
                    // on OptionId.
                    SQL = new StringBuilder();
                    SQL.Append("SELECT D.*, DM.* ");
                    // Only the first character of the trimmed, upper-cased setting is tested, so
                    // "yes" and " y" both enable it. An empty setting makes Substring throw, which
                    // surfaces as a FaultException.
                    if (oConfigsDataContract.ReplaceAmendmentReasonInMurexString.Trim().ToUpper().Substring(0, 1) == "Y")
                    {
                        SQL.Append(" ,DI.Misc10 AS [OldReasonPIDLogin]");
                    }
                    SQL.Append(" From ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Deals D WITH (NOLOCK),").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsMisc DM WITH (NOLOCK)");
                    // When enabled, Deals_Info is joined as an inner join. A deal without a
                    // Deals_Info row then returns no detail rows, and the method returns false.
                    // The three tests on this setting must stay identical so the selected column,
                    // table and join condition appear together.
                    if (oConfigsDataContract.ReplaceAmendmentReasonInMurexString.Trim().ToUpper().Substring(0, 1) == "Y")
                    {
                        SQL.Append(" , ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Deals_Info DI WITH (NOLOCK)");
                    }
                    SQL.Append(" WHERE D.OptionId = DM.OptionId");
                    SQL.Append(" AND D.OptionId = '").Append(strOptionId).Append("'");
                    if (oConfigsDataContract.ReplaceAmendmentReasonInMurexString.Trim().ToUpper().Substring(0, 1) == "Y")
                    {
                        SQL.Append(" AND D.OptionID = DI.OptionID");
                    }
                }

                // The detail result replaces the caller's table reference through the ref
                // parameter.
                Return_Murex_RecData = objConn.GetDataTable(SQL.ToString());

                // This can be false even after the existence check passed. For example, every
                // child of a parent may be marked Split or already carry an external key.
                if (Return_Murex_RecData.Rows.Count > 0)
                {
                    blnDealExists = true;
                }
                else
                {
                    blnDealExists = false;
                }
                return blnDealExists;

            }
            catch (Exception ex)
            {
                // Only the innermost exception's message reaches the client; its type and stack
                // trace are dropped.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // Only the local variable is cleared; an accessor passed in by the caller is left
                // as it was.
                if (blnLocalConnection == true) objConn = null;
            }
        }
        /// <summary>
        /// Fills the capture contract from row 0 of the table produced by
        /// Read_MurexInfo_From_Database. An empty table makes Rows[0] throw, which is rethrown as a
        /// FaultException. When the grouping produced several rows, only the first is mapped.
        /// </summary>
        private void Assign_MultiEntryRecData_To_MXStructure(DataTable Murex_RecData, ConfigsDataContract oConfigsDataContract, ref MXCaptureDataContract oMXCaptureDataContract)
        {
            try
            {
                // This must match the flag used when the query was built, because the non-rounded
                // column exists only in that case.
                if (oConfigsDataContract.UseNonRoundedRepaymentInOptionExport == "Y")
                {
                    oMXCaptureDataContract.Repayment2 = Convert.ToString(Murex_RecData.Rows[0]["Repayment2_AfterTax_NonRounded"]);
                }
                else
                {
                    oMXCaptureDataContract.Repayment2 = Convert.ToString(Murex_RecData.Rows[0]["Repayment2"]);
                }
                oMXCaptureDataContract.Repayment1 = Convert.ToString(Murex_RecData.Rows[0]["Repayment1"]);

                oMXCaptureDataContract.OptionID = Convert.ToString(Murex_RecData.Rows[0]["OptionID"]);
                // ExternalId receives the text of the POS_MX_DEST_ACC position number itself, not
                // a value from the row.
                oMXCaptureDataContract.ExternalId = POS_MX_DEST_ACC.ToString();
                oMXCaptureDataContract.DealerName = Convert.ToString(Murex_RecData.Rows[0]["DealerName"]);
                // Dates become eight-digit year-month-day strings. A null date column makes
                // Convert.ToDateTime throw, so OptionDate, OptionFixingDate, OptionMaturity and
                // OptionValueDate must be present.
                oMXCaptureDataContract.OptionDate = Convert.ToDateTime(Murex_RecData.Rows[0]["OptionDate"]).ToString("yyyyMMdd");
                oMXCaptureDataContract.GoodOrderYN = Convert.ToString(Murex_RecData.Rows[0]["GoodOrderYN"]);
                oMXCaptureDataContract.GoodOrderLabel = Convert.ToString(Murex_RecData.Rows[0]["GoodOrderLabel"]);
                oMXCaptureDataContract.DepositCurrency = Convert.ToString(Murex_RecData.Rows[0]["DepositCurrency"]);
                oMXCaptureDataContract.AlternateCurrency = Convert.ToString(Murex_RecData.Rows[0]["AlternateCurrency"]);
                oMXCaptureDataContract.GoodOrderStrikeRate = Convert.ToString(Murex_RecData.Rows[0]["GoodOrderStrikeRate"]);
                oMXCaptureDataContract.OptionFixingDate = Convert.ToDateTime(Murex_RecData.Rows[0]["OptionFixingDate"]).ToString("yyyyMMdd");
                oMXCaptureDataContract.OptionMaturity = Convert.ToDateTime(Murex_RecData.Rows[0]["OptionMaturity"]).ToString("yyyyMMdd");
                // These sums are converted with ToString. A DBNull becomes an empty string, and
                // the later Convert.ToInt32 in Assign_MultiEntryStructureData_To_OriginalValue
                // rejects that.
                oMXCaptureDataContract.OptionPremiumAmount1 = Murex_RecData.Rows[0]["OptionPremiumAmount1"].ToString();
                oMXCaptureDataContract.ToalMarginAmount = Murex_RecData.Rows[0]["TotalMarginAmount"].ToString();
                // Null Misc columns become empty strings, so
                // Assign_MultiEntryStructureData_To_OriginalValue writes empty slots for them.
                if (Murex_RecData.Rows[0]["Misc3"] == DBNull.Value)
                    oMXCaptureDataContract.Misc3 = "";
                else
                    oMXCaptureDataContract.Misc3 = Murex_RecData.Rows[0]["Misc3"].ToString();
                if (Murex_RecData.Rows[0]["Misc4"] == DBNull.Value)
                    oMXCaptureDataContract.Misc4 = "";
                else
                    oMXCaptureDataContract.Misc4 = Murex_RecData.Rows[0]["Misc4"].ToString();
                if (Murex_RecData.Rows[0]["Misc5"] == DBNull.Value)
                    oMXCaptureDataContract.Misc5 = "";
                else
                    oMXCaptureDataContract.Misc5 = Murex_RecData.Rows[0]["Misc5"].ToString();

                oMXCaptureDataContract.OptionValueDate = Convert.ToDateTime(Murex_RecData.Rows[0]["OptionValueDate"]).ToString("yyyyMMdd");
                // With this setting at exactly "Y", the remark is dropped regardless of the row's
                // value.
                if (oConfigsDataContract.BlankOff_Remark_In_Option_Export == "Y")
                {
                    oMXCaptureDataContract.Remarks = "";
                }
                else
                {
                    if (Murex_RecData.Rows[0]["Remarks"] == DBNull.Value)
                        oMXCaptureDataContract.Remarks = "";
                    else
                        oMXCaptureDataContract.Remarks = Murex_RecData.Rows[0]["Remarks"].ToString();
                }
                // Parent_Deal_Num is cleared for every mapped record.
                oMXCaptureDataContract.Parent_Deal_Num = "";
                // Numeric text fields default to "0" when null, unlike the Misc fields, which
                // default to an empty string.
                if (Murex_RecData.Rows[0]["MktYield"] == DBNull.Value)
                    oMXCaptureDataContract.MktYield = "0";
                else
                    oMXCaptureDataContract.MktYield = Murex_RecData.Rows[0]["MktYield"].ToString();

                if (Murex_RecData.Rows[0]["Reference_Number"] == DBNull.Value)
                    oMXCaptureDataContract.Reference_Number = "0";
                else
                    oMXCaptureDataContract.Reference_Number = Convert.ToString(Murex_RecData.Rows[0]["Reference_Number"]);

                if (Murex_RecData.Rows[0]["OptionEnhancedYield"] == DBNull.Value)
                    oMXCaptureDataContract.OptionEnhancedYield = "0";
                else
                    oMXCaptureDataContract.OptionEnhancedYield = Convert.ToString(Murex_RecData.Rows[0]["OptionEnhancedYield"]);

                // With barriers enabled, both barriers are set to "0" here.
                // Assign_MultiEntryStructureData_To_OriginalValue copies them into the barrier
                // slots in that case.
                if (strEnableBarrierOption.Substring(0, 1).ToUpper() == "Y")
                {
                    oMXCaptureDataContract.Upper_Barrier = "0";
                    oMXCaptureDataContract.Lower_Barrier = "0";
                }

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Writes the contract's values into OriginalValue slots indexed by the POS_MX_ constants.
        /// GoodOrderYN decides call or put, and that decision swaps which repayment and currency
        /// fill the call/put slots versus the other-leg slots. Call it after
        /// Assign_MultiEntryRecData_To_MXStructure has filled the contract.
        /// </summary>
        private void Assign_MultiEntryStructureData_To_OriginalValue(MXCaptureDataContract oMXCaptureDataContract, ConfigsDataContract oConfigsDataContract, ConfigsForMurexDataContract oConfigsForMurexDataContract)
        {
            try
            {
                double dblRepayment2 = 0;
                double dblRepayment1 = 0;
                double dblRoundingBasis1 = 0;


                if (oConfigsDataContract.UseNonRoundedRepaymentInOptionExport == "Y")
                {
                    dblRepayment2 = Convert.ToDouble(oMXCaptureDataContract.Repayment2_AterTax_NonRounded);
                    dblRepayment1 = Convert.ToDouble(oMXCaptureDataContract.Repayment1);
                }
                else
                {
                    dblRepayment2 = Convert.ToDouble(oMXCaptureDataContract.Repayment2);
                    dblRepayment1 = Convert.ToDouble(oMXCaptureDataContract.Repayment1);
                }
                dblRepayment1 = Convert.ToDouble(oMXCaptureDataContract.Repayment1);


                OriginalValue[POS_MX_PELRORIO_INT_DEAL_NUM] = oMXCaptureDataContract.OptionID;
                OriginalValue[POS_MX_DEST_ACC] = OriginalValue[POS_MX_DEST_ACC];
                OriginalValue[POS_MX_SOURCE_TRADER] = oMXCaptureDataContract.DealerName;
                OriginalValue[POS_MX_CONTRACT_DATE] = oMXCaptureDataContract.OptionDate;


                // Only an exact "Y" marks a call "C". Anything else, including "y" or an empty
                // value, marks a put "P".
                if (oMXCaptureDataContract.GoodOrderYN == "Y")
                {
                    OriginalValue[POS_MX_CALL_PUT_INDICATOR] = "C";
                }
                else
                {
                    OriginalValue[POS_MX_CALL_PUT_INDICATOR] = "P";
                }

                // The call/put currency and the strike denominator come from GoodOrderLabel
                // through GetDepositCcy. The other currency and the strike numerator come through
                // GetAlternateCcy.
                OriginalValue[POS_MX_CALL_PUT_CURRENCY] = GetDepositCcy(oMXCaptureDataContract.GoodOrderLabel);

                // The call/put quantity is the absolute value of the leg for that side. A call
                // with Repayment1 of -1000000 gives "1000000"; a put uses Repayment2 instead.
                if (oMXCaptureDataContract.GoodOrderYN == "Y")
                {
                    OriginalValue[POS_MX_CALL_PUT_QUANTITY] = Math.Abs(dblRepayment1).ToString();
                }
                else
                {
                    OriginalValue[POS_MX_CALL_PUT_QUANTITY] = Math.Abs(dblRepayment2).ToString();
                }
                string strCurrency;
                // The rounding currency follows the same side choice, so a quantity is rounded in
                // the currency of its own leg.
                if (oMXCaptureDataContract.GoodOrderYN == "Y")
                {
                    strCurrency = oMXCaptureDataContract.DepositCurrency;
                }
                else
                {
                    strCurrency = oMXCaptureDataContract.AlternateCurrency;
                }
                dblRoundingBasis1 = 0.00;
                // "TWO" formats with two decimals; because the pattern uses #, 1234.5 becomes
                // "1234.50" and 0.5 becomes ".50". "DEFINED" rounds through
                // Round_Amount_For_Currency for the leg's currency. Any other value keeps the
                // plain absolute-value text.
                if (oConfigsForMurexDataContract.ROUND_MUREX_AMOUNTS_METHOD.Trim().ToUpper() == "TWO")
                {
                    OriginalValue[POS_MX_CALL_PUT_QUANTITY] = Convert.ToDouble(OriginalValue[POS_MX_CALL_PUT_QUANTITY]).ToString("##############################.00");
                }
                else if (oConfigsForMurexDataContract.ROUND_MUREX_AMOUNTS_METHOD.Trim().ToUpper() == "DEFINED")
                {
                    dblRoundingBasis1 = Convert.ToDouble(OriginalValue[POS_MX_CALL_PUT_QUANTITY]);
                    Round_Amount_For_Currency(strCurrency.ToUpper(), ref dblRoundingBasis1);
                    OriginalValue[POS_MX_CALL_PUT_QUANTITY] = dblRoundingBasis1.ToString();
                }



                OriginalValue[POS_MX_OTHER_CURRENCY] = GetAlternateCcy(oMXCaptureDataContract.GoodOrderLabel);
                OriginalValue[POS_MX_STRIKE] = oMXCaptureDataContract.GoodOrderStrikeRate;
                OriginalValue[POS_MX_STRIKE_NUMERATOR] = GetAlternateCcy(oMXCaptureDataContract.GoodOrderLabel);
                OriginalValue[POS_MX_STRIKE_DENOMINATOR] = GetDepositCcy(oMXCaptureDataContract.GoodOrderLabel);

                OriginalValue[POS_MX_MATURITY_DATE] = oMXCaptureDataContract.OptionFixingDate;
                OriginalValue[POS_MX_MATURITY_VALUE_DATE] = oMXCaptureDataContract.OptionMaturity;


                // The premium is the premium amount minus the margin, parsed with Convert.ToInt32,
                // so both strings must be whole-number text. For example, "5000" and "1200" give
                // 3800, while "5000.5" throws.
                double iOptionPremiumAmount = Convert.ToInt32(oMXCaptureDataContract.OptionPremiumAmount1) - Convert.ToInt32(oMXCaptureDataContract.ToalMarginAmount);
                // The quantity passed for the premium rate is always Repayment1's magnitude,
                // whether the deal is a call or a put.
                double iCallQty = Math.Abs(Math.Abs(dblRepayment1)); //CallQty.

                OriginalValue[POS_MX_PREMIUM_RATE] = CalOptionPremPercentage(iOptionPremiumAmount, iCallQty).ToString();

                // Every premium currency slot uses the deposit currency, and the premium date is
                // the option maturity.
                OriginalValue[POS_MX_PREMIUM_NUMERATOR] = oMXCaptureDataContract.DepositCurrency;
                OriginalValue[POS_MX_PREMIUM_DENOMINATOR] = oMXCaptureDataContract.DepositCurrency;
                OriginalValue[POS_MX_PREMIUM_DATE] = oMXCaptureDataContract.OptionMaturity;
                OriginalValue[POS_MX_PREMIUM_FLAT_AMOUNT] = iOptionPremiumAmount.ToString();
                OriginalValue[POS_MX_PREMIUM_FLAT_CURRENCY] = oMXCaptureDataContract.DepositCurrency;
                if (string.IsNullOrEmpty(oMXCaptureDataContract.Misc3))
                {
                    OriginalValue[POS_MX_CUTOFF_CODE] = "";
                }
                else
                {
                    OriginalValue[POS_MX_CUTOFF_CODE] = oMXCaptureDataContract.Misc3;
                }
                // The other-leg quantity takes the repayment not used for the call/put quantity.
                // It is then rounded below with the other leg's currency by the same TWO or
                // DEFINED rule.
                if (oMXCaptureDataContract.GoodOrderYN == "Y")
                {
                    OriginalValue[POS_MX_OTHER_QUANTITY] = Math.Abs(dblRepayment2).ToString();
                }
                else
                {
                    OriginalValue[POS_MX_OTHER_QUANTITY] = Math.Abs(dblRepayment1).ToString();
                }

                if (oMXCaptureDataContract.GoodOrderYN == "Y")
                {
                    strCurrency = oMXCaptureDataContract.AlternateCurrency;
                }
                else
                {
                    strCurrency = oMXCaptureDataContract.DepositCurrency;
                }
                dblRoundingBasis1 = 0.00;
                if (oConfigsForMurexDataContract.ROUND_MUREX_AMOUNTS_METHOD.Trim().ToUpper() == "TWO")
                {
                    OriginalValue[POS_MX_OTHER_QUANTITY] = Convert.ToDouble(OriginalValue[POS_MX_OTHER_QUANTITY]).ToString("##############################.00");
                }
                else if (oConfigsForMurexDataContract.ROUND_MUREX_AMOUNTS_METHOD.Trim().ToUpper() == "DEFINED")
                {
                    dblRoundingBasis1 = Convert.ToDouble(OriginalValue[POS_MX_OTHER_QUANTITY]);
                    Round_Amount_For_Currency(strCurrency.ToUpper(), ref dblRoundingBasis1);
                    OriginalValue[POS_MX_OTHER_QUANTITY] = dblRoundingBasis1.ToString();
                }

                // Unless the fixed-marketer setting starts with Y, the sales-trader slot gets the
                // dealer name passed through gFixSQLString. Otherwise the slot keeps its existing
                // value. An empty setting makes Substring throw.
                if (oConfigsForMurexDataContract.USE_FIXED_MARKETER_IN_MX_STRING.Trim().ToUpper().Substring(0, 1) != "Y")
                {
                    OriginalValue[POS_MX_UDT1104_SALES_TRADER] = Core_String.gFixSQLString(oMXCaptureDataContract.DealerName);
                }

                if (String.IsNullOrEmpty(oMXCaptureDataContract.Misc4))
                {
                    OriginalValue[POS_MX_UDT1105_SALES_MARGIN] = "";
                }
                else
                {
                    OriginalValue[POS_MX_UDT1105_SALES_MARGIN] = oMXCaptureDataContract.Misc4;
                }

                // Reference_Number was defaulted to "0" when it was null, so this slot is empty
                // only if the column held an empty string.
                if (String.IsNullOrEmpty(oMXCaptureDataContract.Reference_Number))
                {
                    OriginalValue[POS_MX_UDT1100_EXTERNAL_REFERENCE] = "";
                }
                else
                {
                    OriginalValue[POS_MX_UDT1100_EXTERNAL_REFERENCE] = oMXCaptureDataContract.Reference_Number;
                }

                // The three source comment slots carry MktYield, OptionEnhancedYield and
                // OptionValueDate. The destination slots carry Remarks and Misc5, and the third
                // destination slot is always cleared.
                if (String.IsNullOrEmpty(oMXCaptureDataContract.MktYield))
                {
                    OriginalValue[POS_MX_COMMENT_SOURCE_1] = "";
                }
                else
                {
                    OriginalValue[POS_MX_COMMENT_SOURCE_1] = oMXCaptureDataContract.MktYield;
                }

                if (String.IsNullOrEmpty(oMXCaptureDataContract.OptionEnhancedYield))
                {
                    OriginalValue[POS_MX_COMMENT_SOURCE_2] = "";
                }
                else
                {
                    OriginalValue[POS_MX_COMMENT_SOURCE_2] = oMXCaptureDataContract.OptionEnhancedYield;
                }

                if (String.IsNullOrEmpty(oMXCaptureDataContract.OptionValueDate))
                {
                    OriginalValue[POS_MX_COMMENT_SOURCE_3] = "";
                }
                else
                {
                    OriginalValue[POS_MX_COMMENT_SOURCE_3] = oMXCaptureDataContract.OptionValueDate;
                }

                if (String.IsNullOrEmpty(oMXCaptureDataContract.Remarks))
                {
                    OriginalValue[POS_MX_COMMENT_DESTINATION_1] = "";
                }
                else
                {
                    OriginalValue[POS_MX_COMMENT_DESTINATION_1] = oMXCaptureDataContract.Remarks;
                }

                if (String.IsNullOrEmpty(oMXCaptureDataContract.Misc5))
                {
                    OriginalValue[POS_MX_COMMENT_DESTINATION_2] = "";
                }
                else
                {
                    OriginalValue[POS_MX_COMMENT_DESTINATION_2] = oMXCaptureDataContract.Misc5;
                }

                OriginalValue[POS_MX_COMMENT_DESTINATION_3] = "";


                // With barriers enabled, the contract's barrier values are copied, and an empty
                // value gives an empty slot. Otherwise both slots are "0".
                if (strEnableBarrierOption.Trim().ToUpper().Substring(0, 1) == "Y")
                {

                    if (String.IsNullOrEmpty(oMXCaptureDataContract.Upper_Barrier))
                    {
                        OriginalValue[POS_MX_UPPER_BARRIER] = "";
                    }
                    else
                    {
                        OriginalValue[POS_MX_UPPER_BARRIER] = oMXCaptureDataContract.Upper_Barrier;
                    }

                    if (String.IsNullOrEmpty(oMXCaptureDataContract.Lower_Barrier))
                    {
                        OriginalValue[POS_MX_LOWER_BARRIER] = "";
                    }
                    else
                    {
                        OriginalValue[POS_MX_LOWER_BARRIER] = oMXCaptureDataContract.Lower_Barrier;
                    }
                }
                else
                {
                    OriginalValue[POS_MX_UPPER_BARRIER] = "0";
                    OriginalValue[POS_MX_LOWER_BARRIER] = "0";
                }

            }
            catch (Exception ex)
            {
                // As in the other methods, only the base exception's message is passed on inside
                // the FaultException.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
    }
}
