/*
 * Exposes FX deal split operations to service callers. Lookup and flag methods pass straight
 * through to the split DB provider. SaveSplitDeals and RemoveSplitDeals load stored deal rows,
 * build an array of deal records and send it in one batch to the FX deal-entry provider, with mode
 * SPLIT or REMOVESPLIT. In both batches element 0 is the parent, re-sent as AMEND with its
 * direction, type text and type code flipped; the other elements are children marked NEWTRADE or
 * REMOVE. The pass-through methods wrap errors in FaultException, while the two batch methods
 * return null on any error.
 */
using PelroRio.DataContracts.DealEntry.Split;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.Split.DB_Provider;
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.Reflection;
using PelroRio.Services.DealEntry.FX.DB_Provider;
using PelroRio.DataContracts.DealEntry.FX;
using DealDetails = PelroRio.DataContracts.FXCash.DealDetailsDTO;

namespace PelroRio.Services.Split
{
    public class FXDealSplit : IFXSplit
    {
        /// <summary>
        /// Split DB provider, created once in the constructor and used by every non-batch method
        /// and by RemoveSplitDeals after a successful batch.
        /// </summary>
        private DealSplit oDBSplit;
        /// <summary>
        /// Deal-entry provider held as instance state. The batch methods create a new one on each
        /// call, and RemoveSplitDeals clears it in its finally block.
        /// </summary>
        private PelroRio.Services.DealEntry.FX.DB_Provider.DealEntry oDealEntry;

        public FXDealSplit()
        {
            oDBSplit = new DealSplit();
        }
        /// <summary>
        /// Returns the child rows for a parent deal, filtered by the given active flag. Returns
        /// null for both a null table and an empty table, so callers never see an empty array.
        /// </summary>
        public ChildDealDetails[] GetChildDeals(string ParentDealNo ,string ActiveYN)
        {
            DataTable dt = null;
            try
            {
                dt = oDBSplit.DB_GetChildDeals(ParentDealNo, ActiveYN);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<ChildDealDetails>().ToArray();
                    }
                    else return null;
                }
                else return null;
            }
            catch (Exception ex)
            {
                // GetBaseException digs through wrapped exceptions, so the fault carries the
                // innermost message, such as the database error, rather than an outer wrapper.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Passes through the provider's boolean for the deal, unchanged. The same fault wrapping
        /// applies to every pass-through below.
        /// </summary>
        public bool CheckSaveSend(string DealNo)
        {
            try
            {
                return oDBSplit.DB_CheckSaveSend(DealNo);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public bool MoveSplitTransactions(string strdealno,string strloginID, string strbtname,string strTokenID)
        {
            try
            {
                return oDBSplit.DB_MoveSplitTransactions(strdealno, strloginID, strbtname, strTokenID);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public bool UpdateParentDetails(string ParentDealNo , string Splitted_By, string Splitted_YN,string Data_Input)
        {
            try
            {
                return oDBSplit.DB_UpdateParentDetails(ParentDealNo, Splitted_By, Splitted_YN, Data_Input);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Builds the split batch from parallel lists in SplitDealDetails. Index 0 of the amount
        /// lists is the parent's new amount and each later index is one child; the remark,
        /// reference and serial lists hold children only and are read at i-1. For example, Ccy1_Amt
        /// [600, 300, 100] amends the parent to 600 and creates children of 300 and 100 from two
        /// remark entries. Any exception, including a parent deal that is not found, gives null.
        /// </summary>
        public DealInsertResponse[] SaveSplitDeals(SplitSaveDetails SplitDealDetails)
        {
            try
            {
                oDealEntry = new PelroRio.Services.DealEntry.FX.DB_Provider.DealEntry();

                DealDetails[] poDeal = new DealDetails[1];
                DealDetails[] poSplittedDeals = new DealDetails[1];

                poSplittedDeals[0] = new DealDetails();
                // Only the first returned row, poDeal[0], is used as the parent. An empty result
                // makes the index throw, which ends in the catch that returns null.
                poDeal = ((oDealEntry.GetDealData(SplitDealDetails.Parent_Deal_No.ToString()) as DataTable).ToList<DealDetails>()).ToArray();
                poSplittedDeals[0] = poDeal[0];
                 

                for (int i = 0; i < SplitDealDetails.Ccy1_Amt.Count; i++)
                {
                    // Element 0 is the parent itself, kept under its own deal number and re-sent
                    // as AMEND.
                    if(i==0)
                    {
                        poSplittedDeals[0].Deal_No = SplitDealDetails.Parent_Deal_No;
                        poSplittedDeals[0].GU_ID = "AMEND";
                        // Flips direction S to B and anything else to S. A Deal_Type containing
                        // "Buy" becomes "Sell", otherwise "Sell" becomes "Buy". The last character
                        // of Deal_Type_Code is swapped the same way, so "FXS" becomes "FXB".
                        if(poDeal[0].Deal_Dir.ToUpper() == "S"){poSplittedDeals[0].Deal_Dir = "B";}
                        else {poSplittedDeals[0].Deal_Dir = "S";}
                        if (poDeal[0].Deal_Type.Contains("Buy")) { poSplittedDeals[0].Deal_Type = poDeal[0].Deal_Type.Replace("Buy", "Sell"); }
                        else { poSplittedDeals[0].Deal_Type = poDeal[0].Deal_Type.Replace("Sell", "Buy");}
                        if (poDeal[0].Deal_Type_Code.EndsWith("S")) { poSplittedDeals[0].Deal_Type_Code = poDeal[0].Deal_Type_Code.Substring(0, poDeal[0].Deal_Type_Code.Length - 1) + "B"; }
                        else { poSplittedDeals[0].Deal_Type_Code = poDeal[0].Deal_Type_Code.Substring(0, poDeal[0].Deal_Type_Code.Length - 1) + "S"; }
                        poSplittedDeals[0].Ccy1_Amt = Convert.ToDouble(SplitDealDetails.Ccy1_Amt[0]);
                        poSplittedDeals[0].Ccy2_Amt = Convert.ToDouble(SplitDealDetails.Ccy2_Amt[0]);
                        poSplittedDeals[0].OrgAmtCCY1 = Convert.ToDouble(SplitDealDetails.OrgAmtCCY1[0]);
                        poSplittedDeals[0].OrgAmtCCY2 = Convert.ToDouble(SplitDealDetails.OrgAmtCCY2[0]);
                        // The available amounts are reset to the new split amounts, not kept from
                        // the stored row.
                        poSplittedDeals[0].AvailableAmtCCY1 = Convert.ToDouble(SplitDealDetails.Ccy1_Amt[0]);
                        poSplittedDeals[0].AvailableAmtCCY2 = Convert.ToDouble(SplitDealDetails.Ccy2_Amt[0]);
                        poSplittedDeals[0].USD_Eqvi = SplitDealDetails.USDEqvtAmt[0];
                        poSplittedDeals[0].THB_Eqvi = SplitDealDetails.THBEqvtAmt[0];
                    }
                    else
                    {
                        // The array grows by one per child, so element i always exists when it is
                        // written. The new DealDetails on the next line is at once replaced by the
                        // clone.
                        Array.Resize(ref poSplittedDeals, poSplittedDeals.Length + 1);
                        poSplittedDeals[i] = new DealDetails();
                        // Children are copied from element 0 after its changes above. They
                        // therefore start with the flipped direction, type and code, the AMEND
                        // values and the parent's amounts, and the assignments below then
                        // overwrite the child-specific fields.
                        poSplittedDeals[i] = CloneElement(poSplittedDeals, 0);
                        // Deal number 0 and RFQ_ID 0 leave the child without its own identifiers.
                        // Parent_Ref_DealsFX links it back to the parent.
                        poSplittedDeals[i].Deal_No = 0;
                        poSplittedDeals[i].GU_ID = "NEWTRADE";
                        poSplittedDeals[i].Reason_Code = "Split";
                        poSplittedDeals[i].Entered_By = SplitDealDetails.Entered_By;
                        poSplittedDeals[i].ActiveYN_Flag = "Y";
                        poSplittedDeals[i].DFM_UserGroup = SplitDealDetails.DFM_UserGroup;
                        poSplittedDeals[i].Split_Send_YN = SplitDealDetails.Split_Send_YN;
                        poSplittedDeals[i].Splited_At = SplitDealDetails.Splited_At;
                        poSplittedDeals[i].Splited_By = SplitDealDetails.Splited_By;
                        poSplittedDeals[i].Deal_Creation_Purpose = "Splited";
                        poSplittedDeals[i].Parent_Ref_DealsFX = SplitDealDetails.Parent_Deal_No;
                        poSplittedDeals[i].ParentSplited_YN = "Y";
                        poSplittedDeals[i].Data_Input = SplitDealDetails.Data_Input;
                        poSplittedDeals[i].RFQ_ID = 0;
                        poSplittedDeals[i].Ccy1_Amt = Convert.ToDouble(SplitDealDetails.Ccy1_Amt[i]);
                        poSplittedDeals[i].Ccy2_Amt = Convert.ToDouble(SplitDealDetails.Ccy2_Amt[i]);
                        poSplittedDeals[i].OrgAmtCCY1 = Convert.ToDouble(SplitDealDetails.OrgAmtCCY1[i]);
                        poSplittedDeals[i].OrgAmtCCY2 = Convert.ToDouble(SplitDealDetails.OrgAmtCCY2[i]);
                        poSplittedDeals[i].AvailableAmtCCY1 = Convert.ToDouble(SplitDealDetails.Ccy1_Amt[i]);
                        poSplittedDeals[i].AvailableAmtCCY2 = Convert.ToDouble(SplitDealDetails.Ccy2_Amt[i]);
                        poSplittedDeals[i].DFM_SplitRemark = SplitDealDetails.DFM_SplitRemark[i - 1];
                        poSplittedDeals[i].External_Ref_No = SplitDealDetails.External_Ref_No[i - 1];
                        poSplittedDeals[i].Tm_Sr_No = SplitDealDetails.Tm_Sr_No[i - 1];
                        poSplittedDeals[i].Tm_Sr_No2 = SplitDealDetails.Tm_Sr_No2[i - 1];
                        poSplittedDeals[i].USD_Eqvi = SplitDealDetails.USDEqvtAmt[i];
                        poSplittedDeals[i].THB_Eqvi = SplitDealDetails.THBEqvtAmt[i];
                        // Revenue is margin times original CCY1 amount. For example, margin 0.002
                        // on 300 gives 0.6, and a rate of 30 then gives Profit_Ccy1_Amt 0.02.
                        // CastToDouble turns a null, NaN or infinite product, such as one from a
                        // zero rate, into 0.0.
                        if (poSplittedDeals[i].OrgAmtCCY1 != null)
                        {
                            poSplittedDeals[i].DFM_TotalRevenue = CastToDouble(poSplittedDeals[i].DFM_TotalMargin * poSplittedDeals[i].OrgAmtCCY1);
                        }
                        else
                        {
                            poSplittedDeals[i].DFM_TotalRevenue = 0.0;
                        }
                        poSplittedDeals[i].Profit_Ccy1_Amt = CastToDouble(poSplittedDeals[i].DFM_TotalRevenue / poSplittedDeals[i].Deal_Rate);
                        poSplittedDeals[i].Profit_Ccy2_Amt = CastToDouble(poSplittedDeals[i].DFM_TotalRevenue);
                    }
                }

              oDealEntry = new PelroRio.Services.DealEntry.FX.DB_Provider.DealEntry();
                    DataTable dt = null;
                    DataTable dtResult = null;

                    dt = poSplittedDeals.ToDataTable<DealDetails>();

                    // All records, parent first, go in a single call, with the enum name SPLIT as
                    // the mode string.
                    dtResult = oDealEntry.DB_InsertUpdateFXDeal(dt, DealInsertionMode.SPLIT.ToString());

                    if (dtResult != null)
                    {
                        if (dtResult.Rows.Count > 0)
                        {
                            // Each result row maps to a DealInsertResponse. A null or empty result
                            // table gives null, the same as a failure.
                            return dtResult.ToList<DealInsertResponse>().ToArray();
                        }
                        else return null;
                    }
                    else return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Reverses a split. Deal_No is a comma-separated list of deal numbers, and the first row
        /// GetDealData returns is treated as the parent. The parent is amended back to the given
        /// amounts, while every other row is marked REMOVE and made inactive.
        /// </summary>
        public DealInsertResponse[] RemoveSplitDeals(SplitRemoveDetails SplitDealDetails)
        {
            try
            {
                string StrChildSplitDeals = string.Empty;
                long ParentDeal = 0;



              oDealEntry = new PelroRio.Services.DealEntry.FX.DB_Provider.DealEntry();

                // The size taken from the comma count is discarded, since the next line replaces
                // the array with whatever rows are returned.
                DealDetails[] poDeals = new DealDetails[SplitDealDetails.Deal_No.Split(new Char[] { ',' }).Count()];
                poDeals = ((oDealEntry.GetDealData(SplitDealDetails.Deal_No) as DataTable).ToList<DealDetails>()).ToArray();

                for (int i = 0; i < poDeals.Length; i++)
                {
                    if (i == 0)
                    {
                        // The parent's number is kept for the discarded-deal update after the
                        // batch succeeds.
                        ParentDeal = poDeals[i].Deal_No;
                        poDeals[i].GU_ID = "AMEND";
                        if (poDeals[i].Deal_Dir.ToUpper() == "S") { poDeals[i].Deal_Dir = "B"; }
                        else { poDeals[i].Deal_Dir = "S"; }
                        if (poDeals[i].Deal_Type.Contains("Buy")) { poDeals[i].Deal_Type = poDeals[i].Deal_Type.Replace("Buy", "Sell"); }
                        else { poDeals[i].Deal_Type = poDeals[i].Deal_Type.Replace("Sell", "Buy"); }
                        if (poDeals[i].Deal_Type_Code.EndsWith("S")) { poDeals[i].Deal_Type_Code = poDeals[i].Deal_Type_Code.Substring(0, poDeals[i].Deal_Type_Code.Length - 1) + "B"; }
                        else { poDeals[i].Deal_Type_Code = poDeals[i].Deal_Type_Code.Substring(0, poDeals[i].Deal_Type_Code.Length - 1) + "S"; }
                        poDeals[i].Ccy1_Amt = SplitDealDetails.Ccy1_Amt;
                        poDeals[i].Ccy2_Amt = SplitDealDetails.Ccy2_Amt;
                        poDeals[i].AvailableAmtCCY1 = SplitDealDetails.Ccy1_Amt;
                        poDeals[i].AvailableAmtCCY2 = SplitDealDetails.Ccy2_Amt;
                        poDeals[i].USD_Eqvi = SplitDealDetails.USDEqvtAmt;
                        poDeals[i].THB_Eqvi = SplitDealDetails.THBEqvtAmt;
                        // Splited_YN is cleared to an empty string on the parent.
                        poDeals[i].Splited_YN = "";
                    }
                    else
                    {
                        // Builds a comma list of the removed child numbers. For example, children
                        // 102 and 103 give "102,103". It stays empty when only the parent row
                        // comes back.
                        if (StrChildSplitDeals == string.Empty)
                        {
                            StrChildSplitDeals = poDeals[i].Deal_No.ToString();
                        }
                        else
                        {
                            StrChildSplitDeals = StrChildSplitDeals + "," + poDeals[i].Deal_No.ToString();
                        }
                        poDeals[i].GU_ID = "REMOVE";
                        poDeals[i].Deleted_By = SplitDealDetails.Deleted_By;
                        poDeals[i].ActiveYN_Flag = "N";
                    }
                }

                DataTable dt = null;
                DataTable dtResult = null;

                dt = poDeals.ToDataTable<DealDetails>();

                dtResult = oDealEntry.DB_InsertUpdateFXDeal(dt, DealInsertionMode.REMOVESPLIT.ToString());

                if (dtResult != null)
                {
                    if (dtResult.Rows.Count > 0)
                    {
                        // Runs only when the batch returned rows. Null amounts are passed as 0,
                        // and this update is not in the same call as the batch insert.
                        oDBSplit.DB_UpdateDiscardedDealDetails(ParentDeal, StrChildSplitDeals, SplitDealDetails.Deleted_By, SplitDealDetails.Ccy1_Amt != null ? Convert.ToDouble(SplitDealDetails.Ccy1_Amt) : 0, SplitDealDetails.Ccy2_Amt != null ? Convert.ToDouble(SplitDealDetails.Ccy2_Amt) :0);
                        return dtResult.ToList<DealInsertResponse>().ToArray();
                    }
                    else return null;
                }
                else return null;
            }
            catch (Exception)
            {
                return null;
            }
            finally {
                // Runs on success, on null returns and after the catch, so no provider instance
                // remains after the call.
                oDealEntry = null;

            }
        }

        /// <summary>
        /// Shallow copy: every public property of V is read from Source[index] and written into a
        /// new DealDetails. V must expose properties that DealDetails accepts, or SetValue throws.
        /// Reference-typed property values end up shared between source and copy.
        /// </summary>
        private DealDetails CloneElement<V>(V[] Source, int index)
        {
            DealDetails poDeal = null;
            try
            {
                poDeal = new DealDetails();
                PropertyInfo[] properties = typeof(V).GetProperties();
                foreach (PropertyInfo property in properties)
                {
                    property.SetValue(poDeal, property.GetValue(Source[index]));
                }
                return poDeal;
            }
            catch(Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Converts a boxed number to double, giving 0.0 for NaN or Infinity text and for any
        /// conversion error. A null input throws at the Equals call and also ends as 0.0 through
        /// the catch.
        /// </summary>
        private double CastToDouble(object InputValue)
        {
            try
            {
                double ReturnValue;
                if (InputValue.Equals(null) || InputValue.ToString() == "NaN" || InputValue.ToString() == "Infinity")
                {
                    return 0.0;
                }
                else
                {
                    ReturnValue = Convert.ToDouble(InputValue);
                }

                return ReturnValue;
            }
            catch (Exception)
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Returns the split rows for a deal, with null for no rows and faults for errors, like
        /// GetChildDeals.
        /// </summary>
        public SplitDealDetails[] GetSplitDealData(string dealno)
        {
            DataTable dt = null;
            try
            {
                dt = oDBSplit.GetSplitDealData(dealno);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<SplitDealDetails>().ToArray();
                    }
                    else return null;
                }
                else return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Looks up scheme rows for a template ID, with null for a null or empty table.
        /// </summary>
        public GetSchemeforTemplateResponse[] GetSchemeforTemplate(string TemplateID)
        {
            DataTable dt = null;
            try
            {
                dt = oDBSplit.GetSchemeforTemplate(TemplateID);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<GetSchemeforTemplateResponse>().ToArray();
                    }
                    else return null;
                }
                else return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Passes through the provider's verified flag for the deal, unchanged.
        /// </summary>
        public bool GetVerifiedYN(string DealNo)
        {
            try
            {
                return oDBSplit.GetVerifiedYN(DealNo);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
    }
}
