/*
 * Serves FX deal entry requests by passing them to one DB_Provider.DealEntry instance and
 * reshaping what comes back. Tabular results arrive as DataTables and become arrays of data
 * contracts, or a single object built from the first row; most of these methods return null for a
 * null or empty table. Most methods make a single provider call, while VerifyDeal and
 * Update_ReleaseDetails chain a change with an audit insert. Failures are caught in each method
 * and usually rethrown as PelroRioServiceException. A few raise FaultException or rethrow the
 * caught exception. Between calls the class holds only its provider and logger fields.
 */
using PelroRio.DataContracts.DealEntry.FX;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.DealEntry.FX.DB_Provider;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Collections.Generic;

using System.Data;
using System.IO;
using System.Linq;
using System.Web.Configuration;

namespace PelroRio.Services.DealEntry.FX
{
    /// <summary>
    /// Implements IFXDealEntry. Callers must treat null as the normal "nothing found" answer from
    /// the list methods, because those methods return null rather than an empty array. A few
    /// methods skip the row-count test and hand back whatever the table conversion produces:
    /// Get_AuditTrailDetails, GetBusinessExceptions, the RFQ dealer response lookups,
    /// GetRMOfficerWithIndustryCode, Get_PastDueDealDetail, and the counterparty, asset and limit
    /// queries.
    /// </summary>
    public class FXDealEntry : IFXDealEntry
    {


        /// <summary>
        /// Database provider created once in the constructor and shared by every operation on this
        /// instance. Each public method reaches the data only through this field, so replacing it
        /// changes all of them at once.
        /// </summary>
        DB_Provider.DealEntry oDB;
        /// <summary>
        /// Logger built by InitializeLogger. It is assigned only while still null, so later
        /// initialisation calls keep the first instance.
        /// </summary>
        Logger oLogger;


        /// <summary>
        /// Sets up the provider first and the logger second. Each service instance therefore owns
        /// its own provider and logger, and no method here creates another provider.
        /// </summary>
        public FXDealEntry()
        {
            oDB = new DB_Provider.DealEntry();            
            InitializeLogger();
        }


        #region " Initializize Methods "


        /// <summary>
        /// Builds the logger once, under the login id given or "AUTO" when none is passed, with the
        /// component name "DEALENTRYSERVICE". Log location, level and file format come from the LOG
        /// section of the INI reader.
        /// </summary>
        private void InitializeLogger(string LoginId = "AUTO")
        {
            // Guard that makes repeat calls no-ops once a logger exists, so a second call cannot
            // swap the logger or change its login id.
            if (oLogger == null)
            {
                try
                {
                    // Each INI key is read with an empty default. Path.GetDirectoryName keeps only
                    // the folder part of ServiceLogPath, so a configured "logs/service.log"
                    // becomes "logs". The level and file format are passed through exactly as
                    // read.
                    oLogger = new Logger(LoginId, "DEALENTRYSERVICE", "",
                    Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false,
                    PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                }
                catch (Exception ex)
                {
                    // Fallback used when building the configured logger throws. It drops the login
                    // id, forces the "DEBUG" level and the "INTERNAL" format, and still takes the
                    // log folder from ServiceLogPath. The caught exception itself is not recorded
                    // anywhere.
                    oLogger = new Logger("", "DEALENTRYSERVICE", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                }
            }
        }

        #endregion

        /// <summary>
        /// This method will return the Spot Rate
        /// </summary>
        public decimal GetCurrencyRates(string RateSet, string Dir, string Pair, string RateSet_Name)
        {
            // Forwards the rate set, direction, pair and rate set name unchanged. The decimal
            // comes straight from DB_Get_Currency_Rates, with no rounding or validation at this
            // layer.
            try
            {
               return oDB.DB_Get_Currency_Rates(RateSet, Dir, Pair, RateSet_Name);
            }
            catch (System.Exception ex)
            {
                // Wrapping keeps the original exception inside PelroRioServiceException. Callers
                // therefore see one exception type whether the failure came from the connection,
                // the query or the data.
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the trader spread for a pair and direction exactly as DB_Get_Trader_Spreads
        /// computes it. Argument order is Pair then Dir here and in the provider call.
        /// </summary>
        public decimal Get_Trader_Spreads(string Pair, string Dir)
        {
            try
            {
                return oDB.DB_Get_Trader_Spreads(Pair, Dir);
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Mid rate for a pair within a named rate set. Unlike GetMidRateByPairAndRatesetCode it
        /// takes the rate set name and returns decimal rather than double.
        /// </summary>
        public decimal GetCurrencyMidRate(string Pair, string RateSet_Name)
        {
            try
            {
                return oDB.DB_Get_Currency_Mid_Rate(Pair, RateSet_Name);
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Loads the rows for one deal number as FXCash DealDetailsDTO contracts. A deal number
        /// that matches nothing yields null, as does a null table.
        /// </summary>
        public PelroRio.DataContracts.FXCash.DealDetailsDTO[] GetDealData(string dealno)
        {
            DataTable dt = null;
            try
            {
                // The deal number stays a string all the way to the provider; no parsing or
                // trimming is done here, so formatting is the caller's responsibility.
                dt = oDB.GetDealData(dealno);
                if (dt != null)
                {
                    // Zero rows and a null table both end in null, so callers cannot tell "no
                    // table" from "no rows".
                    if (dt.Rows.Count > 0)
                    {
                        // Each DataRow becomes one DealDetailsDTO through the ToList extension,
                        // and the list is copied to an array because the contract returns arrays.
                        return dt.ToList<PelroRio.DataContracts.FXCash.DealDetailsDTO>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Same shape as GetDealData, but the provider picks the deals linked to DealID through the
        /// field named by RelatedFieldName. That name is passed as given.
        /// </summary>
        public PelroRio.DataContracts.FXCash.DealDetailsDTO[] GetRelatedDealData(string DealID, string RelatedFieldName)
        {
            DataTable dt = null;
            try
            {
                dt = oDB.GetRelatedDealsData(DealID,RelatedFieldName);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PelroRio.DataContracts.FXCash.DealDetailsDTO>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Returns the system state rows for one entity as EntitySysStateDetails, or null when
        /// there are none.
        /// </summary>
        public PelroRio.DataContracts.DealEntry.FX.EntitySysStateDetails[] Check_Entity_System_State(long EntityID)
        {
            DataTable dt = null;
            try
            {
                dt = oDB.DB_Check_Entity_System_State(EntityID);
                if (dt != null)
                {
                    // The rename below runs only when rows exist. A table lacking a "code" column
                    // would make Columns["code"] null, and the resulting exception is wrapped like
                    // any other.
                    if (dt.Rows.Count > 0)
                    {
                        dt.Columns["code"].ColumnName = "KeyValue"; // the query names the column code, the contract KeyValue
                        return dt.ToList<PelroRio.DataContracts.DealEntry.FX.EntitySysStateDetails>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Moves a deal to its next queue step. The provider receives the deal number as text
        /// together with the login id, button name and remark, and answers with the queue name.
        /// </summary>
        public PelroRio.DataContracts.DealEntry.FX.PushTokenResponse PushToken(
            PelroRio.DataContracts.DealEntry.FX.PushTokenRequest Token)
        {

            try
            {
                PelroRio.DataContracts.DealEntry.FX.PushTokenResponse response = new PelroRio.DataContracts.DealEntry.FX.PushTokenResponse();
                // The database step runs first. If it throws, the response is never filled and the
                // caller gets the wrapped exception instead of a partial response.
                response.QueueName = oDB.DB_PushNextQueue(Token.Deal_No.ToString(), Token.LoginID, Token.ButtonName, Token.Remark);
                // Deal_No is converted back to a long for the response. A value that is not
                // numeric makes Convert.ToInt64 throw, but only after the queue step has already
                // run.
                response.Deal_No = Convert.ToInt64(Token.Deal_No);
                if (response != null)
                {
                    return response;
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// This method is used to push RFQ tokens for dealer intervention screen
        /// </summary>
        public PelroRio.DataContracts.DealEntry.FX.PushTokenResponseForRFQ PushTokenForRFQ(
            PelroRio.DataContracts.DealEntry.FX.PushTokenRequestForRFQ Token)
        {

            try
            {
                // Builds the RFQ variant of the token response; it is filled in the same order as
                // PushToken.
                PelroRio.DataContracts.DealEntry.FX.PushTokenResponseForRFQ response = new PelroRio.DataContracts.DealEntry.FX.PushTokenResponseForRFQ();
                // Uses the RFQ queue call with the RFQ id as text. The returned queue name goes
                // into the response unchanged.
                response.QueueName = oDB.DB_PushNextQueueForRFQ(Token.RFQID.ToString(), Token.LoginID, Token.ButtonName, Token.Remark);
                // Convert.ToInt64 echoes the RFQ id back as a long. This runs after the database
                // update, so a conversion failure here leaves that update in place.
                response.RFQID = Convert.ToInt64(Token.RFQID);
                if (response != null)
                {
                    return response;
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Lists underlying details for a template code type, or null when nothing matches.
        /// </summary>
        public PelroRio.DataContracts.DealEntry.FX.UnderlyingDetails[] GetUnderlyingDetails(string TemplateCodeType)
        {
            DataTable dt = null;
            try
            {
                dt = oDB.DB_Get_UnderlyingDetails(TemplateCodeType);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PelroRio.DataContracts.DealEntry.FX.UnderlyingDetails>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Branch rows available to a login id, mapped to BranchDetails. An unknown login id yields
        /// null rather than an empty array.
        /// </summary>
        public PelroRio.DataContracts.DealEntry.FX.BranchDetails[] GetBranch(string LoginID)
        {
            DataTable dt = null;
            try
            {
                dt = oDB.GetBranch(LoginID);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PelroRio.DataContracts.DealEntry.FX.BranchDetails>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// PFE rows for a pair and direction, forwarded unchanged. The array is null when the
        /// provider finds nothing.
        /// </summary>
        public PelroRio.DataContracts.DealEntry.FX.PFEDetails[] GetPFEDetails(string Pair, string Direction)
        {
            DataTable dt = null;
            try
            {
                dt = oDB.GetPFEDetails(Pair, Direction);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PelroRio.DataContracts.DealEntry.FX.PFEDetails>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Historical rate rows for a pair and direction. The same null convention applies: an
        /// empty table gives null.
        /// </summary>
        public PelroRio.DataContracts.DealEntry.FX.HistoricalRatesDetails[] GetHistoricalRatesDetails(string Pair, string Direction)
        {
            DataTable dt = null;
            try
            {
                dt = oDB.GetHistoricalRatesDetails(Pair, Direction);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PelroRio.DataContracts.DealEntry.FX.HistoricalRatesDetails>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Takes no filter and returns every purpose description the provider yields. The empty
        /// DataTable created here is replaced by the provider's result before it is read.
        /// </summary>
        public PelroRio.DataContracts.DealEntry.FX.PurposeDetails[] Get_PurposeDecription()
        {
            DataTable dt = new DataTable();
            try
            {
                dt = oDB.Get_PurposeDecription();
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PelroRio.DataContracts.DealEntry.FX.PurposeDetails>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Product rows for one product acronym. Null means the acronym matched no rows or the
        /// provider returned no table.
        /// </summary>
        public PelroRio.DataContracts.DealEntry.FX.ProductDetails[] GetProductData(string Product_Acronym)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = oDB.GetProductData(Product_Acronym);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PelroRio.DataContracts.DealEntry.FX.ProductDetails>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Dealer rows linked to a login id. Apart from the contract type and provider call it
        /// matches GetBranch.
        /// </summary>
        public PelroRio.DataContracts.DealEntry.FX.DealerDetails[] GetDealers(string LoginID)
        {
            DataTable dt = null;
            try
            {
                dt = oDB.GetDealers(LoginID);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PelroRio.DataContracts.DealEntry.FX.DealerDetails>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Returns a double, where GetCurrencyMidRate returns a decimal. Only the pair is passed,
        /// so the provider decides which rate set applies.
        /// </summary>
        public double GetMidRateByPairAndRatesetCode(string Pair)
        {
            try
            {
                return oDB.GetMidRateByPairAndRatesetCode(Pair);
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Customers for a product acronym as CustomerDetails. A null table and an empty table both
        /// map to null.
        /// </summary>
        public PelroRio.DataContracts.DealEntry.FX.CustomerDetails[] GetCustomers(string ProductAcronym)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = oDB.GetCustomers(ProductAcronym);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PelroRio.DataContracts.DealEntry.FX.CustomerDetails>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Suggested spread for a customer id given as text. The decimal is returned unchanged.
        /// </summary>
        public decimal SuggestedSpread(string CustID)
        {
            try
            {
                return oDB.SuggestedSpread(CustID);
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Passes the provider's boolean straight through. False is a normal answer, while an
        /// exception is wrapped.
        /// </summary>
        public bool Set_QueueID(string DealID)
        {
            try
            {
                return oDB.Set_QueueID(DealID);
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// The response object is created before the call and filled by the provider through the
        /// ref argument.
        /// </summary>
        public PelroRio.DataContracts.DealEntry.FX.USDPairsInfo Get_USDPairsFromCcyPair(string CcyPair)
        {
            PelroRio.DataContracts.DealEntry.FX.USDPairsInfo response = new PelroRio.DataContracts.DealEntry.FX.USDPairsInfo();
            try
            {
                // The provider's boolean decides the result. On true the filled object is
                // returned; on false null is returned, even if some fields were already written.
                if (oDB.Get_USDPairsFromCcyPair(CcyPair, ref response))
                {
                    return response;
                }
                return null;
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Schema id for a template id, both as strings, returned exactly as the provider gives it.
        /// </summary>
        public string Get_SchemaID(string TemplateID)
        {
            try
            {
                return oDB.Get_SchemaID(TemplateID);
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Merge or split indicator for a deal, returned as the provider's string with no
        /// interpretation here.
        /// </summary>
        public string CheckMergeAndSplitTrade(string DealID)
        {
            try
            {
                return oDB.CheckMergeAndSplitTrade(DealID);
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Resolves a product code to its numeric id through DB_Get_ProductId. The long is returned
        /// as is.
        /// </summary>
        public long Get_ProductID(string productcode)
        {
            try
            {
                return oDB.DB_Get_ProductId(productcode);
            }
            catch (System.Exception ee)
            {
                throw new PelroRioServiceException(ee);
            }
        }

        /// <summary>
        /// Rate spread margin rows for a rate set id and currency pair, mapped to RatesSetSpread.
        /// Null means none were found.
        /// </summary>
        public PelroRio.DataContracts.DealEntry.FX.RatesSetSpread[] Get_RateSpreadSetMargin(long RatesSetID, string CcyPair)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = oDB.Get_RateSpreadSetMargin(RatesSetID, CcyPair);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PelroRio.DataContracts.DealEntry.FX.RatesSetSpread>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Forwards customer id, pair, Value and Direction unchanged to Get_CustomerSalesMargin.
        /// Matching rows come back as CustomerSalesMargin entries, or null when there are none.
        /// </summary>
        public PelroRio.DataContracts.DealEntry.FX.CustomerSalesMargin[] GetCustomerSalesMargin(long CustomerID, string CcyPair, string Value, string Direction)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = oDB.Get_CustomerSalesMargin(CustomerID, CcyPair, Value, Direction);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PelroRio.DataContracts.DealEntry.FX.CustomerSalesMargin>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Tradable pairs for an entity. The entity id is a string here, while several other
        /// methods take it as a long.
        /// </summary>
        public PelroRio.DataContracts.DealEntry.FX.EntityTradablePairs[] GetCcyPairDetails(string EntityID)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = oDB.GetCcyPairDetails(EntityID);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PelroRio.DataContracts.DealEntry.FX.EntityTradablePairs>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// FX type reference rows with no filter, or null when the table is empty.
        /// </summary>
        public PelroRio.DataContracts.DealEntry.FX.FXType[] GetFXType()
        {
            DataTable dt = null;
            try
            {
                dt = oDB.GetFXType();
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PelroRio.DataContracts.DealEntry.FX.FXType>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Sends the whole limit request to GetLimitID. Each returned row becomes one
        /// LimitDetailsResponse.
        /// </summary>
        public PelroRio.DataContracts.DealEntry.FX.LimitDetailsResponse[] GetMappedLimitsForCustomer(PelroRio.DataContracts.DealEntry.FX.LimitDetailsReq LimitInputs)
        {
            DataTable dt = null;
            try
            {
                dt = oDB.GetLimitID(LimitInputs);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PelroRio.DataContracts.DealEntry.FX.LimitDetailsResponse>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Limit utilisation in one provider call. The request and the OrderYN character are
        /// forwarded, and the provider's response object is returned unchanged.
        /// </summary>
        public PelroRio.DataContracts.DealEntry.FX.UtiliseLimitResp UtiliseLimit(
            PelroRio.DataContracts.DealEntry.FX.UtiliseLimitReq UtiliseInputs, char OrderYN)
        {
            try
            {
                return oDB.DB_utilizelimits(UtiliseInputs, OrderYN);
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Holiday rows that apply to either currency of a pair, passed as separate left and right
        /// currency codes.
        /// </summary>
        public PelroRio.DataContracts.DealEntry.FX.CurrencyHolidays[] GetHoildaysForPair(
            string LeftCurrency, string RightCurrency)
        {
            DataTable dt = null;
            try
            {
                dt = oDB.GetHoildaysForPair(LeftCurrency, RightCurrency);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PelroRio.DataContracts.DealEntry.FX.CurrencyHolidays>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Customer rows for one id. Get_CustomerType uses the same provider call but keeps only
        /// one column of the first row.
        /// </summary>
        public PelroRio.DataContracts.DealEntry.FX.CustomerData[] GetCustomerDetails(long CustomerID)
        {
            DataTable dt = null;
            try
            {
                dt = oDB.CustomerData(CustomerID);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PelroRio.DataContracts.DealEntry.FX.CustomerData>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Product acronyms available to a login and user group, filtered by the ActiveYN flag the
        /// caller supplies.
        /// </summary>
        public PelroRio.DataContracts.DealEntry.FX.ProductAcronyms[] GetProductChannelDetails(
            string LoginID, string UserGroup, bool ActiveYN)
        {
            DataTable dt = null;
            try
            {
                dt = oDB.GetProductDetails(LoginID, UserGroup, ActiveYN);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PelroRio.DataContracts.DealEntry.FX.ProductAcronyms>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Queue status for a deal under the fixed category "TRADE". Only that category is
        /// reachable through this method.
        /// </summary>
        public string Get_Queue_Status(string Deal_No)
        {
            try
            {
                return oDB.DB_Get_Queue_Status(Deal_No, "TRADE");
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Spot factor for a pair, returned as the provider's string rather than as a number.
        /// </summary>
        public string GetCurrencySpotFactor(string Pair)
        {
            try
            {
                return oDB.DB_Get_Spot_Factor(Pair);
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }




        /// <summary>
        /// Looks up a template's name from its integer id.
        /// </summary>
        public string Get_Template_Name(int Template_ID)
        {
            try
            {
                return oDB.DB_Get_Template_Name(Template_ID);
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// The reverse of Get_Template_Name: it turns a template code into its long id.
        /// </summary>
        public long Get_Template_ID(string Template_Code)
        {
            try
            {
                return oDB.DB_Get_Template_ID(Template_Code);
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Builds a single BookDetails from the first row for a customer. The object is created
        /// before the lookup but returned only when a row exists.
        /// </summary>
        public PelroRio.DataContracts.DealEntry.FX.BookDetails Get_Book_ID(long Customer_ID)
        {
            DataTable dt = null;
            PelroRio.DataContracts.DealEntry.FX.BookDetails Book = new PelroRio.DataContracts.DealEntry.FX.BookDetails();
            try
            {
                dt = oDB.Get_Book_ID(Customer_ID);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // Only row 0 is read and any later rows are ignored. A database null in
                        // BookID or BookName becomes an empty string through ToString.
                        Book.BookID = dt.Rows[0]["BookID"].ToString();
                        Book.BookName = dt.Rows[0]["BookName"].ToString();
                        return Book;
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Relationship manager name for a numeric id, as returned by the provider.
        /// </summary>
        public string Get_RM_Name(long RM_ID)
        {
            try
            {
                return oDB.DB_Get_RM_Name(RM_ID);
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Display name for a login id, returned unchanged.
        /// </summary>
        public string Get_Login_Name(string Login_ID)
        {
            try
            {
                return oDB.DB_Get_Login_Name(Login_ID);
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }
        /// <summary>
        /// Deal rows for a customer and deal pair, mapped to CustDealDetails, or null when there
        /// are none.
        /// </summary>
        public PelroRio.DataContracts.DealEntry.FX.CustDealDetails[] GetCustDealsInfoDetails(long CustId, string Deal_Pair)
        {
            DataTable dt = null;
            try
            {
                dt = oDB.GetCustDealsInfoDetails(CustId, Deal_Pair);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PelroRio.DataContracts.DealEntry.FX.CustDealDetails>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Quote validity settings for an entity, deal type and channel. The entity id is an int
        /// here, and a null array means nothing is configured for that combination.
        /// </summary>
        public PelroRio.DataContracts.DealEntry.FX.QuoteValidityByDealType[] GetQuoteValidityTimeByDealType(int I_strEntityID, string I_strDealType, string I_Channel)
        {
            DataTable dt = null;
            try
            {
                dt = oDB.DB_GetQuoteValidityTimeByDealType(I_strEntityID, I_strDealType, I_Channel);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PelroRio.DataContracts.DealEntry.FX.QuoteValidityByDealType>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Deal rows for a trade date and customer. The provider's third argument is fixed to true,
        /// so callers cannot select its other mode.
        /// </summary>
        public PelroRio.DataContracts.DealEntry.FX.TODDealDetails[] Get_Deal_Details(string TradeDate, string CustomerID)
        {
            DataTable dt = null;
            try
            {
                dt = oDB.Get_Deal_Details(TradeDate, CustomerID, true);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PelroRio.DataContracts.DealEntry.FX.TODDealDetails>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Cancellation or amendment reasons. Mode is passed as given and chooses which reason list
        /// the provider returns.
        /// </summary>
        public PelroRio.DataContracts.DealEntry.FX.CancellationReason[] Get_Cancel_Amend_Reason(string Mode)
        {
            DataTable dt = null;
            try
            {
                dt = oDB.DB_Get_Cancel_Amend_Reason(Mode);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PelroRio.DataContracts.DealEntry.FX.CancellationReason>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Threshold check in one provider call. The request goes in and the provider's
        /// ThreshHoldCheck result comes back unchanged.
        /// </summary>
        public PelroRio.DataContracts.DealEntry.FX.ThreshHoldCheck Check_Threshold(
            PelroRio.DataContracts.DealEntry.FX.ThresholdCheckRequest ThresholdCheckReq)
        {
            try
            {
                return oDB.DB_Check_Threshold(ThresholdCheckReq);
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// True or false as the provider decides for the duplicate-check request. This method does
        /// no comparison itself.
        /// </summary>
        public bool Check_Duplicate_Deals(PelroRio.DataContracts.DealEntry.FX.DuplucateCheckRequest DealDetails)
        {
            try
            {
                return oDB.DB_Check_Duplicate_Deals(DealDetails);
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }
        /// <summary>
        /// Verification check for a deal number given as text, returned as the provider's boolean.
        /// </summary>
        public bool Check_Verify(string I_Deal_No)
        {
            try
            {
                return oDB.DB_Check_Verify(I_Deal_No);
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Number of tenor days for a pair, tenor code and bank base currency within an entity,
        /// computed by the provider.
        /// </summary>
        public int GetTenorDays(string CurrencyPair, string TenorCode, string BankBaseCcy, long EntityID)
        {
            try
            {
                return oDB.DB_GetTenorDays(CurrencyPair, TenorCode, BankBaseCcy, EntityID);
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Suggested spread for the customer dashboard, returned as a string.
        /// </summary>
        public string GetCustDashSuggestedSpread(string CcyPair, string Direction, string CustId)
        {
            try
            {
                return oDB.GetCustDashSuggestedSpread(CcyPair, Direction, CustId);
            }
            catch (System.Exception oE)
            {
                // Unlike most methods here, the caught exception is rethrown as is rather than
                // wrapped, so callers receive the provider's own exception type.
                throw oE;
            }
        }

        /// <summary>
        /// Updates a deal from the DTO. OnlyCosts is forwarded so the provider can limit the update
        /// to cost fields.
        /// </summary>
        public bool Update_DealDetails(bool OnlyCosts, PelroRio.DataContracts.FXCash.DealDetailsDTO DealData)
        {
            try
            {
                return oDB.DB_Update_DealDetails(OnlyCosts, DealData);
            }
            catch (System.Exception oE)
            {
                // Rethrows the caught exception itself, the same as GetCustDashSuggestedSpread,
                // instead of wrapping it in PelroRioServiceException.
                throw oE;
            }
        }

        /// <summary>
        /// Reads the amendment-request rows for a deal through GetAmendRequestDealData and returns
        /// them as DealDetailsDTO, or null.
        /// </summary>
        public PelroRio.DataContracts.FXCash.DealDetailsDTO[] GetDealRequestData(string Deal_No)
        {
            DataTable dt = null;
            try
            {
                dt = oDB.GetAmendRequestDealData(Deal_No);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PelroRio.DataContracts.FXCash.DealDetailsDTO>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Tenor codes for an entity given as text, or null when none are configured.
        /// </summary>
        public PelroRio.DataContracts.DealEntry.FX.TenorCodes[] GetTenorCodes(string EntityID)
        {
            DataTable dt = null;
            try
            {
                dt = oDB.GetTenor(EntityID);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PelroRio.DataContracts.DealEntry.FX.TenorCodes>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }
        /// <summary>
        /// Verifies a deal and records an audit row, returning true only when both steps report
        /// success.
        /// </summary>
        public bool VerifyDeal(PelroRio.DataContracts.DealEntry.FX.DealVerificationDTO Verification_Input)
        {
            try
            {
                // The audit insert runs only after the provider reports a successful verification,
                // so a failed verification leaves no audit entry.
                if (oDB.VerifyDeal(Verification_Input))
                {
                    // Audits using the request's own deal number and mode. When this returns false
                    // the method returns false, and nothing here undoes the verification that
                    // already went through.
                    if (oDB.DB_InsertFXAuditTransactionDeals(
                       Verification_Input.Deal_No, Verification_Input.Mode))
                    {
                        return true;
                    }
                    else {  return false; }
                }
                else { return false; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }


        /// <summary>
        /// Match criterion rows for the customer dashboard, with no filter, or null when empty.
        /// </summary>
        public PelroRio.DataContracts.DealEntry.FX.CustomerDashboardData[] GetCustDashMatchCriterion()
        {
            DataTable dt = null;
            try
            {
                dt = oDB.DB_GetCustDashMatchCriterion();
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PelroRio.DataContracts.DealEntry.FX.CustomerDashboardData>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Saves the non-financial amendment fields and returns the provider's success flag.
        /// </summary>
        public bool Update_Amend(PelroRio.DataContracts.DealEntry.FX.NonFinancialInfo NonFinancialData)
        {
            try
            {
                return oDB.DB_Update_Amend(NonFinancialData);
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        public PelroRio.DataContracts.DealEntry.FX.AvailableAmounts Get_Available_Amount_For_View_Verify_Amend(long Deal_No)
        {
            DataTable dt = null;
            try
            {
                // The response object exists before the lookup, but it is returned only when the
                // table has at least one row.
                PelroRio.DataContracts.DealEntry.FX.AvailableAmounts response = new PelroRio.DataContracts.DealEntry.FX.AvailableAmounts();
                dt = oDB.DB_Get_Available_Amount_For_View_Verify_Amend(Deal_No);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // Both amounts come from row 0 and are converted with Convert.ToInt64. A
                        // fractional value is rounded to the nearest whole number with ties to
                        // even, so 1500.5 becomes 1500 and 1501.5 becomes 1502.
                        response.AvailableAmtCCY1 = Convert.ToInt64(dt.Rows[0]["AvailableAmtCCY1"]);
                        response.AvailableAmtCCY2 = Convert.ToInt64(dt.Rows[0]["AvailableAmtCCY2"]);
                        return response;
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Customer name for a numeric id, returned as the provider gives it.
        /// </summary>
        public string GetCustName(long CustID)
        {
            try
            {
                return oDB.GetCustName(CustID);
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Trade queue status through a different provider call from Get_Queue_Status, and without
        /// that method's fixed "TRADE" argument.
        /// </summary>
        public string GetTradeQueueStatus(string DealNo)
        {
            try
            {
                return oDB.GetTradeQueueStatus(DealNo);
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Reuses the CustomerData query and keeps only the CustomerType of the first row. Null
        /// means no customer row was found.
        /// </summary>
        public string Get_CustomerType(long CustomerId)
        {
            DataTable dt = null;
            try
            {
                dt = oDB.CustomerData(CustomerId);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // ToString turns a database null into an empty string. So an existing
                        // customer without a type returns "", while a missing customer returns
                        // null.
                        return dt.Rows[0]["CustomerType"].ToString();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Checks and updates the regulatory limit in one provider call, returning the provider's
        /// response unchanged.
        /// </summary>
        public RegulatoryLimit_Resp Check_Update_RegulatoryLimit(RegulatoryLimit_Req RegulatoryIns)
        {
            try
            {
                return oDB.Check_Update_RegulatoryLimit(RegulatoryIns);
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Outstanding contract check, forwarded as a whole request and answered by the provider's
        /// response object.
        /// </summary>
        public OutstandingContractsResponse CheckOutstandingContracts(OutstandingContractsRequest OutContReq)
        {
            try
            {
                return oDB.CheckOutstandingContracts(OutContReq);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// The enum mode is sent as its member name through ToString, so renaming a PromoCodeMode
        /// member changes the text the provider receives.
        /// </summary>
        public PromoCodeResp[] Get_Apply_Promotion_Code(PromoCodeReq PromoCodeReq, PromoCodeMode promomode)
        {
            try
            {
                return oDB.DB_Get_Apply_Promotion_Code(PromoCodeReq, promomode.ToString());
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// User group name for a login id, as the provider returns it.
        /// </summary>
        public string GetUserGroupByLogin(string LoginID)
        {
            try
            {
                return oDB.DB_GetUserGroupByLogin(LoginID);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        /// <summary>
        /// Resolves a rate set code from notional details in the request and returns the provider's
        /// response unchanged.
        /// </summary>
        public RateSetCodeNotionalResp Get_Rate_Set_Code_From_Notional(RateSetCodeNotionalReq RateSetCodeNotionalReq)
        {
            try
            {
                return oDB.DB_Get_Rate_Set_Code_From_Notional(RateSetCodeNotionalReq);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }


        /// <summary>
        /// Inserts a dealer intervention RFQ and returns the long the provider produces for it.
        /// </summary>
        public long InsertFX_RFQ(DealerInterventionReq DealerInterventionInputs)
        {
            try
            {
                return oDB.DB_InsertFX_RFQ(DealerInterventionInputs);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// Active currency rows with no filter, or null when the provider returns none.
        /// </summary>
        public PelroRio.DataContracts.DealEntry.FX.ActiveCurrencies[] GetCurrencies()
        {
            DataTable dt = null;
            try
            {
                dt = oDB.GetCurrencies();
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PelroRio.DataContracts.DealEntry.FX.ActiveCurrencies>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }


        /// <summary>
        /// Settlement instruction rows for a customer id. An empty result gives null.
        /// </summary>
        public SSIDetails[] GetSSI(long CustID)
        {
            DataTable dt = null;
            try
            {
                dt = oDB.GetSSI(CustID);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<SSIDetails>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// RFQ rows for dealer intervention. Mode, Direction and the RFQIDs string go through as
        /// given, so any list format inside RFQIDs is settled by the provider.
        /// </summary>
        public DealerInterventionRFQData[] GetDealerIntverntionRFQData(string Mode, string Direction, string RFQIDs)
        {
            DataTable dt = null;
            try
            {
                dt = oDB.DB_GetDealerIntverntionRFQData(Mode, Direction, RFQIDs);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<DealerInterventionRFQData>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Stores a dealer's RFQ reply and returns the provider's success flag.
        /// </summary>
        public bool UpdateFXRFQDealerRespone(RFQReply oRFQReply)
        {
            try
            {
                return oDB.DB_UpdateFXRFQDealerRespone(oRFQReply);
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Deactivates a deal request identified by a string id.
        /// </summary>
        public bool Deactivate_Deal_Request(string DealID)
        {
            try
            {
                return oDB.DB_Deactivate_Deal_Request(DealID);
            }
            catch (System.Exception ee)
            {
                throw new PelroRioServiceException(ee);
            }
        }

        /// <summary>
        /// Checks a field display name against a template id and serial number, all passed as
        /// strings.
        /// </summary>
        public string Check_Field_Name(string Template_ID, string Template_Sr_No, string Field_Display_Name)
        {
            try
            {
                return oDB.DB_Check_Field_Name(Template_ID, Template_Sr_No, Field_Display_Name);
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Export flag for a template, returned as the provider's boolean.
        /// </summary>
        public bool Check_ExportYN(long Template_ID)
        {
            try
            {
                return oDB.DB_Check_ExportYN(Template_ID);
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        public PositionType GetPostions(string TradeID, string PositionType)
        {
            // In this method PositionType names both the return class and the string parameter.
            // Inside the body the bare name refers to the parameter, and oPositionType holds the
            // class instance.
            PositionType oPositionType = new PositionType();
            DataSet ds = new DataSet();
            try
            {

                // The provider returns a DataSet. The named tables inside it are picked according
                // to the requested position type.
                ds = oDB.GetPostions(TradeID, PositionType);
                // The comparison ignores case through ToUpper, so "spot" and "Spot" both take this
                // branch. Any other text, such as "SWAP", takes the swap branch.
                if (PositionType.ToUpper() == "SPOT")
                {
                    // Only the spot pair of arrays is filled here. The swap arrays keep whatever
                    // defaults PositionType has.
                    oPositionType.SpotCcy = ds.Tables["SpotCcy"].ToList<PositionInfo>().ToArray();
                    oPositionType.SpotUSD = ds.Tables["SpotUSD"].ToList<PositionInfo>().ToArray();
                }
                else
                {
                    // Fills the swap arrays from the SwapCcy and SwapUSD tables and leaves the
                    // spot arrays at their defaults.
                    oPositionType.SwapCcy = ds.Tables["SwapCcy"].ToList<PositionInfo>().ToArray();
                    oPositionType.SwapUSD = ds.Tables["SwapUSD"].ToList<PositionInfo>().ToArray();
                }
                return oPositionType;
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }

        }




        #region "[Added on 6-Jan-2020]"

        /// <summary>
        ///  This is to get all the audit trail data for a deal. Used From Dealer Intervention Screen
        /// </summary>
        public AuditTrailData[] GetAuditTrailData(long DealNo, string status)
        {
            DataTable dt = null;
            try
            {

                // Audit trail rows for one deal number filtered by status, or null when nothing
                // matches.
                dt = oDB.GetAuditTrailData(DealNo, status);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PelroRio.DataContracts.DealEntry.FX.AuditTrailData>().ToArray();

                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);

            }
        }

        /// <summary>
        /// This is to get audit trail details for a deal. Used from Dealer Intervention Screen
        /// </summary>
        public Audit_Details[] Get_AuditTrailDetails(string strDealAudit)
        {
            DataTable dt = null;
            try
            {

                // The audit key is one string handed straight to Get_AuditDetails.
                dt = oDB.Get_AuditDetails(strDealAudit);
                if (dt != null)
                {

                    // Here there is no row-count check, so an empty table is converted rather than
                    // turned into null. Only a null table gives null.
                    return dt.ToList<PelroRio.DataContracts.DealEntry.FX.Audit_Details>().ToArray();

                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);

            }

        }
        #endregion


        #region "[Added on 11-Jan-2020]"

        /// <summary>
        ///  This is to get Data for a deal audit in a date range filter. Used From Deal Audit Screen
        /// </summary>
        public DealAuditData[] GetAuditData(string LoginID, DateTime StartDate, DateTime EndDate)
        {
            DataTable dt = null;
            try
            {

                // Audit rows for a login within the start and end dates. The DateTime values are
                // passed unchanged, so any handling of time of day is left to the provider.
                dt = oDB.GetAuditData(LoginID, StartDate, EndDate);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PelroRio.DataContracts.DealEntry.FX.DealAuditData>().ToArray();

                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);

            }
        }
        #region " RFQ "

        public RFQInsertResponse InsertUpdateFXRFQ(RFQDetails[] RFQData)
        {
            DataTable dt = null;
            // The response object is created before the conversion, and only RFQID is set on it.
            RFQInsertResponse response = new RFQInsertResponse();
            try
            {
                // The whole RFQ array becomes one DataTable, so all entries reach the provider in
                // a single call.
                dt = RFQData.ToDataTable<RFQDetails>();
                // The provider's result becomes the response's RFQID. No other field of the
                // response is filled here.
                response.RFQID = oDB.DB_InsertUpdateFXRFQ(dt);
                return response;
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }
        #endregion

        #region " Update_RFQ_SubscibedYN "
        /// <summary>
        /// Turns the RFQ subscription flag on or off for an RFQ within an entity and mirrors the
        /// provider's boolean.
        /// </summary>
        public bool Update_RFQ_SubscibedYN(bool SubscribeRFQ, long RFQID, long EntityID)
        {
            try
            {
                if (oDB.DB_Update_RFQ_SubscibedYN(SubscribeRFQ, RFQID, EntityID))
                {
                    return true;

                }
                else { return false; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }
        #endregion

        #endregion



        #region " Deal Insertion,Updation "
        public PelroRio.DataContracts.DealEntry.FX.DealInsertResponse[] InsertUpdateFXDeal(
            PelroRio.DataContracts.FXCash.DealDetailsDTO[] DealData,
            DealInsertionMode InsertUpdateMode)
        {
            // dt holds the outgoing deal rows and dt1 holds the provider's answer rows.
            DataTable dt = null;
            DataTable dt1 = null;

            try
            {
                // The deal data is sent only when ValidateEntryData approves it. When it does not,
                // the method returns null without calling the provider.
                if (ValidateEntryData(DealData, InsertUpdateMode))
                {
                    // Every DTO in the array becomes one row of a single table, so a batch of
                    // deals is written in one provider call.
                    dt = DealData.ToDataTable<PelroRio.DataContracts.FXCash.DealDetailsDTO>();
                    // The insertion mode reaches the provider as the enum member's name through
                    // ToString.
                    dt1 = oDB.DB_InsertUpdateFXDeal(dt, InsertUpdateMode.ToString());
                    if (dt1 != null)
                    {
                        if (dt1.Rows.Count > 0)
                        {
                            // Each answer row becomes a DealInsertResponse. The caller gets null
                            // when the provider returns no rows.
                            return dt1.ToList<PelroRio.DataContracts.DealEntry.FX.DealInsertResponse>().ToArray();
                        }
                        else { return null; }
                    }
                    else { return null; }
                }
                else
                {
                    return null;
                }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }
        private bool ValidateEntryData(PelroRio.DataContracts.FXCash.DealDetailsDTO[] odeal, DealInsertionMode IMode)
        {
            try
            {
                return true;
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
        #endregion

        /// <summary>
        /// ON and TN swap points for a direction, pair and entity, returned as a double.
        /// </summary>
        public double Get_ON_TN_Swap_Points(String Direction, String Pair, long EntityID)
        {
            try
            {
                return oDB.DB_Get_ON_TN_Swap_Points(Direction, Pair, EntityID);
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        public RFQDealerInfo[] Get_RFQDealerResponseData(string RFQIDCSV)
        {
            RFQDealerInfo o_RFQDealerInfo = new RFQDealerInfo();
            DataTable dt = new DataTable();
            try
            {

                // Lookup by RFQ ids in a single string, using the provider's "RFQ" mode. There is
                // no null or row-count branch, so the converted table is returned directly.
                return oDB.DB_GetRFQDealerResponseData(RFQIDCSV, "RFQ").
                    ToList<PelroRio.DataContracts.DealEntry.FX.RFQDealerInfo>().ToArray();

            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        public RFQDealerInfo[] Get_RFQDealerResponseDataForDealNo(long Deal_No)
        {
            RFQDealerInfo o_RFQDealerInfo = new RFQDealerInfo();
            DataTable dt = new DataTable();
            try
            {

                // The same provider call as Get_RFQDealerResponseData, switched to "DEAL" mode and
                // given the deal number as text.
                return oDB.DB_GetRFQDealerResponseData(Deal_No.ToString(), "DEAL").
                    ToList<PelroRio.DataContracts.DealEntry.FX.RFQDealerInfo>().ToArray();

            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Updates the dealer response state for one RFQ id and returns the provider's flag.
        /// </summary>
        public bool Update_FX_RFQ_Dealer_Response(long RFQID)
        {
            try
            {
                return oDB.DB_Update_FX_RFQ_Dealer_Response(RFQID);
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        /// Default personal settings for a login and object type, returned as the provider's
        /// response object.
        /// </summary>
        public PersonalSettingsResp GetAllDefaultPersonalSettingsInfo(string LoginID, ObjectType ObjectName)
        {
            try
            {
                return oDB.GetAllDefaultPersonalSettingsInfo(LoginID, ObjectName);
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        public double FormatNotional(String Amount, String errMsg)
        {
            try
            {
                // Both strings are passed to the provider, which returns the notional as a double.
                // Any use of errMsg is up to the provider.
                return oDB.FormatNotional(Amount, errMsg);
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        /// <summary>
        ///  This is to Update the Cost and Reason into the database during reject of 
        ///  deals in Deal Verification Screen.
        /// </summary>
        public bool Update_Cost_Reason_Reject(RemarksANDNotes oDealsRemarks)
        {
            try
            {
                // Saves cost and reason data for a rejected deal in one call and returns the
                // provider's success flag.
                return oDB.DB_Update_Cost_Reason_Reject(oDealsRemarks);
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        public string Get_UnderlyingYN(string Purpose_Code)
        {

            try
            {

                // Underlying flag for a purpose code, returned as a string rather than a bool.
                return oDB.DB_Get_UnderlyingYN(Purpose_Code);

            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }
        public string Get_Verified_At(string Deal_No)
        {

            try
            {

                // Verification time for a deal, returned as the provider's string with no date
                // parsing here.
                return oDB.DB_Get_Verified_At(Deal_No);

            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        public string Get_Scheme_Name(long Template_ID)
        {

            try
            {

                // Scheme name for a template id, returned unchanged.
                return oDB.DB_Get_Scheme_Name(Template_ID);


            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }

        }

        public PelroRio.DataContracts.DealEntry.FX.RateSetResponse Get_Rate_Set_Data(long Rate_SetID)
        {
            DataTable dt = null;
            try
            {
                dt = oDB.DB_Get_Rate_Set_Data(Rate_SetID);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // Only the first mapped row is returned, and extra rows for the same id
                        // are ignored.
                        return dt.ToList<PelroRio.DataContracts.DealEntry.FX.RateSetResponse>()[0];
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        public RateSetResponse GetRateSetDataFromRateSetName(string RateSetName)
        {
            DataTable dt = null;
            try
            {
                 dt = oDB.DB_GetRateSetDataFromRateSetName(RateSetName);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // Looks the rate set up by name instead of by id. Like Get_Rate_Set_Data
                        // it returns only the first mapped row.
                        return dt.ToList<PelroRio.DataContracts.DealEntry.FX.RateSetResponse>()[0];
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        public CurrencyHolidays[] GetHoildaysForPairOnValueDate(string LeftCurrency, string RightCurrency, DateTime Value_Date)
        {
            DataTable dt = null;
            try
            {
                // Holidays for a currency pair on one value date, with the DateTime passed
                // unchanged to the provider.
                dt = oDB.GetHoildaysForPairOnValueDate(LeftCurrency, RightCurrency, Value_Date);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PelroRio.DataContracts.DealEntry.FX.CurrencyHolidays>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        public bool Generate_Payment_Tokens(GeneratePaymentTokensRequest GeneratePaymentTokensReq)
        {
            try
            {
                // Generates payment tokens from the request and returns the provider's flag.
                return oDB.DB_Generate_Payment_Tokens(GeneratePaymentTokensReq);
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        public RMOfficerDetails[] GetRMOffoiderDetails(string IndustryCode, long EntityID)
        {
            try
            {
                // RM officer rows for an industry code within an entity, or null when none are
                // found.
                DataTable dt = oDB.DB_GetRMOfficerDetails(IndustryCode, EntityID);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PelroRio.DataContracts.DealEntry.FX.RMOfficerDetails>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

        public double GetOverDueCost(string PairCode, double Amount, long NumberOfDays)
        {
            try
            {

                // Overdue cost for a pair, an amount and a day count, computed by the provider and
                // returned as a double.
                return oDB.DB_GetOverDueCost(PairCode, Amount, NumberOfDays);

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        public bool UpdateNote(string Mode, string SubMode, string Note, string Remark, string Deal_No)
        {
            try
            {
                // All five strings go to the provider in the same order. Mode and SubMode are
                // passed through unchanged.
                return oDB.DB_UpdateNote(Mode, SubMode, Note, Remark, Deal_No);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }


        public bool UpdateApplied_Reason(String Applied_Reason, String Applied_Reason_Others,
            String Settlement_Account, long Deal_No)
        {
            try
            {
                // Applied reason, the free-text other reason and the settlement account are saved
                // against the numeric deal number in one call.
                return oDB.DB_UpdateAppliedReason(Applied_Reason, Applied_Reason_Others,
                    Settlement_Account, Deal_No);

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        public bool UpdateDelayFX_YN(String DelayFX_YN, long Deal_No)
        {
            try
            {
                // Sets the DelayFX flag to the string given, so callers decide the value written.
                return oDB.DB_UpdateDelayFX_YN(DelayFX_YN, Deal_No);

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        public bool CheckBOTMap(long Product_ID, long Product_Code, String Product_Name)
        {
            try
            {
                // Checks the BOT mapping for a product by id, code and name, and returns the
                // provider's answer.
                return oDB.DB_CheckBOTMap(Product_ID, Product_Code, Product_Name);

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }


        public OffMarketResp GetOffMarketLimit(OffMarketLimtReq oReq)
        {
            try
            {
                // Off-market limit check, forwarded as one request and answered by the provider's
                // response.
                return oDB.DB_Off_Market_Limit(oReq);

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        
        public FXExceptionResp GetExceptionsForFX(FXExceptionReq oReq)
        {
            try
            {
                 // FX exceptions for the request, returned as the provider's response object.
                 return oDB.DB_GetExceptionsForFX(oReq);

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        public bool ResetRequest(string DealNo)
        {
            try
            {
                // Resets the request state for a deal number given as text.
                return oDB.DB_ResetRequest(DealNo);

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// This method is used to update package id while verifying the deal
        /// </summary>
        public bool Update_Package_ID(string DealNo, string PackageNo)
        {
            try
            {
                // Writes the package number to the deal, both passed as strings.
                return oDB.DB_Update_Package_ID(DealNo, PackageNo);

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        public bool Update_ReleaseDetails(UpdateReleasedetails updateReldetails, ref string Reason)
        {
            try
            {
                // Reason is passed by ref, so any text the provider writes into it reaches the
                // caller, including when the result is false.
                if (oDB.DB_Update_ReleaseDetails(updateReldetails, ref Reason))
                {

                    // The RELEASE audit row is added only after the release update succeeds. A
                    // false audit result gives false without undoing the release.
                    if (oDB.DB_InsertFXAuditTransactionDeals(
                       updateReldetails.DealNo, DealInsertionMode.RELEASE))
                    {
                        return true;
                    }
                    else { return false; }
                }
                else { return false; }
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        public bool Check_Cancel_Status(String DealNo)
        {
            try
            {
                // Cancel status for a deal, returned as the provider's boolean.
                return oDB.DB_Check_Cancel_Status(DealNo);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        public DealLockResponse LockUnlockDeal(DealLockRequest IDealLockInput)
        {
            try
            {
                // Locks or unlocks a deal as the request says, and returns the provider's lock
                // response.
                return oDB.DBDealLock(IDealLockInput);
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }


        public DealLockRequest[] DealLockUnlock()
        {
            DataTable dt = null;

            try
            {

                // Current lock state rows. Each row is mapped to a DealLockRequest contract, and
                // null is returned when there are none.
                dt = oDB.DB_GetDealLockUnlockDetails();
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PelroRio.DataContracts.DealEntry.FX.DealLockRequest>().ToArray();

                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);

            }

        }
        public DealBusinessExceptionDTO[] GetBusinessExceptions(DealBuisnessExceptionsRequest Req)
        {
            var dt = new DataTable();

            try
            {

                // The request's filter fields are passed one by one in a fixed order. Their names
                // alone do not reveal that order.
                dt = oDB.GetBusinessExceptions(Req.FieldName, Req.FromDate, Req.ToDate, Req.EntityID, Req.DealNo);

                if (dt != null)
                {
                    // Any non-null table is converted, so an empty result becomes an empty array
                    // rather than null.
                    return dt.ToList<DealBusinessExceptionDTO>().ToArray();
                }
                else { return null; }

            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);

            }
        }

        public bool UpdateMatchingCriteriaON_TN(long GreaterDealNo, long SmallerDealNo)
        {
            try
            {

                // Passes the two deal numbers in a fixed order, greater first and then smaller, so
                // swapping the arguments changes which deal the provider treats as which.
                return oDB.DB_UpdateMatchingCriteriaON_TN(GreaterDealNo, SmallerDealNo);


            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }

        }

        public string GenerateDynamicLimitID(UtiliseLimitReq Inputs)
        {
            try
            {

                // Builds a dynamic limit id from the utilisation request and returns it as a
                // string.
                return oDB.GenerateDynamicLimitID(Inputs);


            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }

        }

        public long GetNextPackageID()
        {
            try
            {

                // Gets the next package id from the provider. Repeated calls may each get a new
                // value, depending on the provider.
                return oDB.DB_GetNextPackageID();


            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }

        }


        public PastDueCostResp[] GetpastDueCost(string LoginId)
        {
            DataTable dt = new DataTable();
            try
            {

                // Past due cost rows for a login id.
                dt = oDB.DB_GetpastDueCost(LoginId);
                // Only the row count is tested here. An empty table gives null and a filled one
                // becomes an array of PastDueCostResp.
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<PelroRio.DataContracts.DealEntry.FX.PastDueCostResp>().ToArray();
                }
                else { return null; }

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        public PastDueCostHistoryResp[] GetpastDueCostHistory(string Pair_request)
        {
            DataTable dt = new DataTable();
            try
            {

                // History rows for the pair request string, using the same row-count rule as
                // GetpastDueCost.
                dt = oDB.DB_GetPastDueCostHistory(Pair_request);
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<PelroRio.DataContracts.DealEntry.FX.PastDueCostHistoryResp>().ToArray();
                }
                else { return null; }

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

      
        public bool UpdatePastDueCarry(PastDueCostResp pastduecost, string prevRate, string LoginId, string UpdatedAt)
        {
            try
            {
                // Saves one past due cost record along with the previous rate, login and update
                // time, all passed as strings except the record.
                return oDB.DB_UpdatePairCarryCost(pastduecost, prevRate, LoginId, UpdatedAt);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        public bool InsertFXAuditTransactionDeals(string DealNo, DealInsertionMode Mode)
        {
            try
            {
                // The same audit insert that VerifyDeal and Update_ReleaseDetails call after a
                // successful change, exposed here for callers that pick the mode themselves.
                return oDB.DB_InsertFXAuditTransactionDeals(DealNo, Mode);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        public SSI_Info[] GetSettlement_Info(long DealNo)
        {
            DataTable dt = new DataTable();
            try
            {

                // Settlement instruction rows for a deal number. Only an empty table gives null.
                dt = oDB.DB_GetSettlement_Info(DealNo);
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<PelroRio.DataContracts.DealEntry.FX.SSI_Info>().ToArray();
                }
                else { return null; }

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        public string GetDelayFX_YN(long DealNo)
        {
            try
            {
                // DelayFX flag for a deal, as text. UpdateDelayFX_YN sets this value.
                return oDB.DB_GetDelayFX_YN(DealNo);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// This Method is to get the customer group for the specified customerID.
        /// </summary>
        public string GetCustGroup(long CustID, string LoginID)
        {
            try
            {
                // Customer group for a customer id as seen by a login id, returned as a string.
                return oDB.DB_GetCustGroup(CustID, LoginID);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        public UserInfo[] GetUsersFromGroup(string UserGroupName, long EntityID)
        {
            try
            {
                // A null or empty group name is refused before any database work. A name made only
                // of spaces passes this check.
                if (string.IsNullOrEmpty(UserGroupName))
                {
                    throw new System.ServiceModel.FaultException("UserGroup is empty");
                }
                // An entity id of zero is treated as not given. Negative ids pass this check.
                if (EntityID == 0)
                {
                    throw new System.ServiceModel.FaultException("Entity ID not provided");
                }
                // Users of the group within the entity, mapped to UserInfo, or null when none are
                // found.
                DataTable dt = oDB.DB_GetUserFromGroup(UserGroupName, EntityID);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PelroRio.DataContracts.DealEntry.FX.UserInfo>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (Exception e)
            {
                // The two FaultExceptions thrown above are caught here too. Callers therefore
                // receive them wrapped in PelroRioServiceException, not as plain faults.
                throw new PelroRioServiceException(e);
            }
        }
        public bool UpdateBOTCancel(long temp_id, long Tm_Sr_No, long Deal_No)
        {
            try
            {
                // Marks a BOT cancel for a template id, template serial number and deal number.
                return oDB.DB_UpdateBOTCancel(temp_id, Tm_Sr_No, Deal_No);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }


        /// <summary>
        /// Used for Dealer Intervention Screen
        /// </summary>
        public RMOfficerDetails[] GetRMOfficerWithIndustryCode(long EntityId)
        {
            RMOfficerDetails[] o_RMOfficerDetails = null;
            DataTable dt = null;

            try
            {
                // Officers with their industry codes for an entity. The table is converted with no
                // null or row-count check.
                dt = oDB.DB_GetRMOfficerWithIndustryCode(EntityId);
                o_RMOfficerDetails =
                    dt.ToList<PelroRio.DataContracts.DealEntry.FX.RMOfficerDetails>().ToArray();
                return o_RMOfficerDetails;
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public bool UpdateThresoldID(int SequenceID, long Deal_No)
        {
            try
            {
                // Stores the threshold sequence id against the deal.
                return oDB.DB_UpdateThresoldID(SequenceID, Deal_No);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        public long GenerateTransactionNumbers(String ProductType, long CountOfRecord)
        {
            try
            {
                // Asks the provider for transaction numbers for a product type and record count,
                // returning a single long.
                return oDB.DB_GenerateTransactionNumbers(ProductType, CountOfRecord);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }


        public bool CheckDealSplitMergeStatus(long Deal_No)
        {
            try
            {
                // Split or merge status for a deal, returned as the provider's boolean.
                return oDB.DB_CheckDealSplitMergeStatus(Deal_No);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        public bool UpdateDealNumberForRFQResponse(long RFQId, long Deal_No)
        {
            try
            {
                // Links a deal number to the RFQ that produced it.
                return oDB.DB_UpdateDealNumberForRFQResponse(RFQId, Deal_No);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        public bool MoveDiscardedTransactions(MoveDiscardedTransactionsdetails moveDiscardedTransactionsdetails)
        {
            try
            {
                // Moves discarded transactions described by the request in one provider call.
                return oDB.DB_MoveDiscardedTransactions(moveDiscardedTransactionsdetails);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        ///  Used To Get Past Due Deal Details From the Database Based on the Entity_id, Customer_ID, Pair, Direction.
        /// </summary>
        public PastDueDealDetail[] Get_PastDueDealDetail(string EntityID, string CustomerID, string Pair, string Direction)
        {
            try
            {
                // Converts the provider's table directly, with no null or row-count check. All
                // four filters are passed as strings.
                return oDB.DB_Get_PastDueDealDetail(EntityID, CustomerID, Pair, Direction).ToList<PelroRio.DataContracts.DealEntry.FX.PastDueDealDetail>().ToArray();
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }


        public RollOverDealsDetails[] Get_RollOverTypeDealsDetails(long LoadId)
        {
            try
            {
                DataTable dt = new DataTable();
                dt = oDB.DB_GetRollOverTypeDealsDetails(LoadId);

                // A null table and an empty table are handled in one condition, and both give
                // null.
                if (dt != null && dt.Rows.Count > 0)
                {
                    return dt.ToList<PelroRio.DataContracts.DealEntry.FX.RollOverDealsDetails>().ToArray();
                }
                else
                {
                    return null;
                }

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        public bool FetchUpdatedLimitAmountForDeal(long LoadID, ref string Limit_AfterDeal, ref string Limit_BeforeDeal)
        {
            try
            {
                // Both limit strings are ref arguments, so any values the provider writes reach
                // the caller whatever the boolean result.
                if (oDB.DB_FetchUpdatedLimitAmountForDeal(LoadID, ref Limit_AfterDeal, ref Limit_BeforeDeal))
                {

                    return true;
                }


                return false;
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        public PelroRio.DataContracts.FXCash.DealDetailsDTO[] GetPastDueTrades(long LoadId)
        {
            DataTable dt = null;

            try
            {

                // Past due trades for a load id, mapped to DealDetailsDTO, or null when none are
                // found.
                dt = oDB.DB_GetPastDueTrades(LoadId);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PelroRio.DataContracts.FXCash.DealDetailsDTO>().ToArray();

                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);

            }

        }

        public Entity_System_StateDetails Get_Entity_System_StateActionDetails(Entity_System_StateReq oEntity_System_StateReq)
        {
            try
            {
                // State action details for the entity request, returned as the provider's object.
                return oDB.DB_Get_Entity_System_StateActionDetails(oEntity_System_StateReq);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }



        /// <summary>
        ///  This Method is to identify whether the deal is already taken up for further action
        /// </summary>
        public bool ISTakenup(long Deal_no)
        {
            try
            {
                // Any count above zero means taken up, and zero or less means not.
                if (oDB.DB_ISTakenup(Deal_no) > 0)
                { return true; }
                else { return false; }
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }





        /// <summary>
        /// This method will return Tenor based days and Quoted Soft Maturity based dates.
        /// </summary>
        public TenorCodes[] Get_Quoted_Soft_Maturity()
        {
            DataTable dt = null;
            try
            {

                // Quoted soft maturity rows with no filter, mapped to TenorCodes, or null when
                // empty.
                dt = oDB.DB_Get_Quoted_Soft_Maturity();
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PelroRio.DataContracts.DealEntry.FX.TenorCodes>().ToArray();

                    }
                    else { return null; }
                }
                else { return null; }

            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);

            }

        }

        /// <summary>
        /// To fetch the configured type OF Dates Desired
        /// </summary>
        public CustFilterType[] Get_Cust_Filter_type()
        {
            DataTable dt = null;
            try
            {

                // Configured customer filter types with no filter, or null when none exist.
                dt = oDB.DB_Get_Cust_Filter_type();
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PelroRio.DataContracts.DealEntry.FX.CustFilterType>().ToArray();

                    }
                    else { return null; }
                }
                else { return null; }

            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);

            }

        }

        /// <summary>
        /// This method will return Tenor based days and Quoted Soft Maturity based dates.
        /// </summary>
        public TenorCodesForAllTenors Get_Quoted_Soft_Maturity_For_All_Tenors(string Pair)
        {
            DataTable dt = null;
            int i = 0;
            try
            {

                // Tenor rows for one pair. Only the RSP_TenorDays column is kept from them.
                dt = oDB.DB_Get_Quoted_Soft_Maturity_For_All_Tenors(Pair);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        TenorCodesForAllTenors TenorCodesForAllTenors = new TenorCodesForAllTenors();
                        TenorCodesForAllTenors.RSP_TenorDays = new List<double>();
                        for (i = 0; i <= dt.Rows.Count - 1; i++)
                        {
                            TenorCodesForAllTenors.RSP_TenorDays.Add(Convert.ToDouble(dt.Rows[i]["RSP_TenorDays"]));
                        }
                        return TenorCodesForAllTenors;

                    }
                    else { return null; }
                }
                else { return null; }

            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);

            }

        }

        /// <summary>
        /// This Method Used To Get The Cost And Multiplier Values For The Both CCY1 and CCY2 For
        /// Particular Loadid (From CCY_Deals).
        /// This is used In Cost Grid View Screen For Unwind Scenarios
        /// </summary>
        public RatesForCostGridUnwind Get_Rates_For_Cost_Grid_View_UNWIND(long Deal_No)
        {
            DataTable dt = null;


            try
            {
                // Customer and counter rates for a deal's unwind cost grid.
                dt = oDB.DB_Get_Rates_For_Cost_Grid_View_UNWIND(Deal_No);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        RatesForCostGridUnwind Rates = new RatesForCostGridUnwind()
                        {

                            Cust_Rate = Convert.ToDouble(dt.Rows[0]["Cust_rate"]),
                            CNTR_Rate = Convert.ToDouble(dt.Rows[0]["CNTR_Rate"])
                        };
                        return Rates;



                    }
                    else { return null; }
                }
                else { return null; }

            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);

            }

        }
        /// <summary>
        /// This Method is to update the Drawdown Relation into the respective deals based on their LoadId during the verification
        /// of FX Drawdown Deal
        /// </summary>
        public bool UpdateDealsFXDrawdown(long New_Deal_No, long Reverse_Deal_No)
        {
            try
            {
                // Links the new and reverse deals for a drawdown and mirrors the provider's
                // boolean.
                if (oDB.DB_UpdateDealsFXDrawdown(New_Deal_No, Reverse_Deal_No))
                {
                    return true;


                }
                else
                {
                    return false; ;
                }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }

        }

        public bool Update_ON_TN_SwapPoints(long DealNo, float ON_SwapPoints, float TN_SwapPoints)
        {
            try
            {
                // Writes the ON and TN swap points as floats on the deal itself. The reverse deal
                // has its own method, Update_ON_TN_SwapPointsForReverseDeal.
                if (oDB.DB_Update_ON_TN_SwapPoints(DealNo, ON_SwapPoints, TN_SwapPoints))
                {
                    return true;


                }
                else
                {
                    return false; ;
                }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }

        }


        /// <summary>
        /// This Method is to check whether there are any pending verify tickets of Takeup Deal in target entity while take up
        /// </summary>
        public bool IsTakeUpPendingforVerification(long DealNo, ref string IstakeUpPending)
        {
            try
            {
                // IstakeUpPending is filled by the provider through ref, alongside the boolean
                // result.
                if (oDB.DB_IsTakeUpPendingforVerification(DealNo, ref IstakeUpPending))
                {
                    return true;


                }
                else
                {
                    return false; ;
                }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }

        }


        /// <summary>
        /// This method is used to get  Reverse deal_no where Swap_points available
        /// </summary>
        public string GetReverseDealNo(long DealNo)
        {
            try
            {

                // Reverse deal number for a deal, returned as a string.
                return oDB.DB_GetReverseDealNo(DealNo);


            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }









        #region "RFQ Listener"

        public bool UpdateRFQStatus(long RFQ_ID)
        {
            try
            {
                // Updates the status of one RFQ and returns the provider's flag.
                return oDB.DB_UpdateRFQStatus(RFQ_ID);
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        public string CheckRFQStatus(long RFQ_NO)
        {
            try
            {
                // RFQ status as text, as read by the provider.
                return oDB.DB_CheckRFQStatus(RFQ_NO);
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }
    
        #endregion

        public bool Update_ON_TN_SwapPointsForReverseDeal(long ReverseDealNo, float ON_SwapPoints, float TN_SwapPoints)
        {
            try
            {
                // Same update as Update_ON_TN_SwapPoints, but aimed at the reverse deal number.
                if (oDB.DB_Update_ON_TN_SwapPointsForReverseDeal(ReverseDealNo, ON_SwapPoints, TN_SwapPoints))
                {
                    return true;


                }
                else
                {
                    return false; ;
                }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }

        }


        #region "Pending VerificationCode "

        public bool Update_VerCodeStatus(long DealNo, string Pending_VerCode_YN, String Pending_VerCode_Reason)
        {
            try
            {
                // Saves the pending verification flag and reason for a deal, both as strings.
                if (oDB.DB_UpdateVerCodeStatus(DealNo, Pending_VerCode_YN, Pending_VerCode_Reason))
                {
                    return true;


                }
                else
                {
                    return false; ;
                }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }

        }

        public bool Get_VerCodeStatus(long DealNo, ref string Pending_VerCode_YN, ref String Pending_VerCode_Reason)
        {
            try
            {
                // Reads the flag and reason back through ref arguments. Callers should check the
                // boolean before trusting them.
                if (oDB.DB_GetVerCodeStatus(DealNo, ref Pending_VerCode_YN, ref Pending_VerCode_Reason))
                {
                    return true;


                }
                else
                {
                    return false; ;
                }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }

        }
        #endregion
        public bool UpdatePartialUnwindSequence(long DealNo)
        {
            try
            {
                // Updates the partial unwind sequence of a deal and mirrors the provider's flag.
                if (oDB.DB_UpdatePartialUnwindSequence(DealNo))
                {
                    return true;


                }
                else
                {
                    return false; ;
                }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }

        }
        public bool GetPartialUnwind_Sequence(long DealNo, ref string PartialUnwind_Sequence)
        {
            try
            {
                // The sequence text arrives through the ref argument, and the boolean tells
                // whether the provider found it.
                if (oDB.DB_GetPartialUnwind_Sequence(DealNo, ref PartialUnwind_Sequence))
                {
                    return true;


                }
                else
                {
                    return false; ;
                }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }

        }


        #region "Verify BOT perBOT Fields"
        public bool VerifyAndUpdatePerBotFields(long DealNo, UpdateperBOTFieldsONVerify _UpdateperBOTFieldsONVerify)
        {
            try
            {
                // Verifies the deal and writes the per-BOT fields from the given object in one
                // provider call.
                if (oDB.DB_VerifyAndUpdatePerBotFields(DealNo, _UpdateperBOTFieldsONVerify))
                {
                    return true;

                }

                return false;

            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }
        #endregion

        public bool GetOverDueTradeForTOD(string Bank_Direction, string DealPair, long CustId, ref long OverduetradesCount)
        {
            try
            {
                // The overdue trade count comes back through ref, and the boolean mirrors the
                // provider's result.
                if (oDB.DB_GetOverDueTradeForTOD(Bank_Direction, DealPair, CustId, ref OverduetradesCount))
                {
                    return true;


                }

                return false;
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        public bool ISPastDueDeal(long Deal_no)
        {
            try
            {
                // A positive count marks the deal as past due, and zero or less does not.
                if (oDB.DB_ISPastDueDeal(Deal_no) > 0)
                { return true; }
                else { return false; }
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }



        /// <summary>
        /// if verification of partial unwind needed, update delayfx_yn as Y and submitted with verifier
        /// </summary>
        public bool VerifyPartialUnwind(long Deal_no, string UserID)
        {
            try
            {
                // Sends the deal and user id so the provider can handle partial unwind
                // verification. The boolean result is passed back unchanged.
                if (oDB.DB_VerifyPartialUnwind(Deal_no, UserID))
                {
                    return true;


                }

                return false;
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        public USDTHBEquivalentResp Get_USDTHBEquivalent(string CCY1, string Notional_CCY1, string CCY2, string Notional_CCY2, string Direction, string Login)
        {
            try
            {
                // Notionals are passed as strings together with their currencies, the direction
                // and the login. The conversion is done by the provider.
                return oDB.DB_Get_USDTHBEquivalent(CCY1, Notional_CCY1, CCY2, Notional_CCY2, Direction, Login);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }


        public ParentRefSettledCountResponse GetParentRefSettledCount(ParentRefSettledCountRequest _iParentRefSettledCountRequest)
        {
            try
            {
                // Settled count for the parent reference in the request, returned as the
                // provider's response.
                return oDB.DB_GetParentRefSettledCount(_iParentRefSettledCountRequest);
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }


        public SSIDetails[] GetSSI_PanSettCcyBased(string PAN, string Currency)
        {
            DataTable dt = null;
            try
            {
                // Settlement instructions chosen by PAN and settlement currency, or null when none
                // match.
                dt = oDB.DB_get_ssi_pan_Net_Settle(PAN, Currency);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<SSIDetails>().ToArray();

                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (System.Exception oE)
            {
                throw new PelroRioServiceException(oE);
            }
        }

    

        public SettlementLImitDTO[] GetCounterPartyLimit(string CustomerId, string FromDate, string ToDate, string Entityid)
        {
            try
            {

                // Counterparty limit rows. The customer id, date range and entity id are all
                // passed as unparsed strings.
                return oDB.DB_GetCounterPartyLimit(CustomerId, FromDate, ToDate, Entityid)
               .ToList<SettlementLImitDTO>().ToArray();
            }
            catch (Exception ex)
            {

                // This method and the three below raise FaultException with the innermost
                // exception's message instead of PelroRioServiceException. Callers get only that
                // message text.
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }

        }

        /// <summary>
        /// This Method is to Get Counterparty Delt (BOT)
        /// </summary>
        public CounterPartyData[] GetCounterpartyData()
        {
            try
            {

                // Counterparty rows with no filter, converted directly without a null or row-count
                // check.
                return oDB.DB_GetCounterpartyData()
                    .ToList<CounterPartyData>().ToArray();


            }
            catch (Exception ex)
            {

                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// This Method is to Get Asset (BOT)
        /// </summary>
        public AssetData[] GetAsset()
        {
            try
            {

                // Asset rows with no filter, converted the same way as GetCounterpartyData.
                return oDB.DB_GetAsset()
                    .ToList<AssetData>().ToArray();


            }
            catch (Exception ex)
            {

                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// This Method is to Insert Data to BOT Table
        /// </summary>
        public bool SaveData(string SettlementCcy, string SettlementAmt, string CustomerID, string SettlementDateFrom, string SettlementDateTo)
        {
            try
            {

                // The strings are converted with the current culture before the call. If any
                // conversion fails, such as an amount of "abc", nothing is sent and the
                // FormatException's message becomes the fault text.
                return oDB.DB_SaveData(SettlementCcy, Convert.ToDecimal(SettlementAmt), Convert.ToInt64(CustomerID), Convert.ToDateTime(SettlementDateFrom), Convert.ToDateTime(SettlementDateTo));
            }
            catch (Exception ex)
            {

                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }


    }
}
