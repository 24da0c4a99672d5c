/*
 * Runs queries and stored procedures against the common database for fund descriptions, fund
 * trades, exposure and LTV records, amount blocks, suitability tokens, cash balances and repo
 * valuation figures. Every method follows one path: get an accessor from PELRORIO_DB_FACTORY for
 * DBN.CommonDBName, fill oparam with typed parameters, then run a scalar function, a table-valued
 * function or a stored procedure. The class fields strSQL, objDBAcc and oparam are shared state
 * that each method overwrites. Most methods reset them to null in a finally block, but
 * DB_InsertExposureDetails, DB_SaveAmountBlockDetails and DB_SuitabilityTokenInsertion leave them
 * set. Exceptions are rethrown as they are, so callers see the database or conversion error
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.CustAllocSimulation
{
    #region DBCustAllocSim
    partial class DBCustAllocSim
    {      
        #region Methods

        /// <summary>
        /// Returns the single text value of the scalar function UCP_MF_Description for five fee and
        /// application settings. Each argument is trimmed and passed through
        /// Core_String.gFixSQLString before binding, so a null argument throws
        /// NullReferenceException at its Trim call. The catch rethrows it, and the finally still
        /// clears the shared fields.
        /// </summary>
        internal string DB_GetDescriptionFunds(string LoadFee, string ExitFeeF1, string EntryFeeF2, string Applicationtype, string SameFundHouse)
        {
            try
            {
                strSQL = new StringBuilder();

                // The accessor is created only when objDBAcc is null. After any method that ends
                // with the finally reset, it is null here. After DB_InsertExposureDetails,
                // DB_SaveAmountBlockDetails or DB_SuitabilityTokenInsertion, the accessor they
                // left in objDBAcc is reused instead.
                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oparam = new List<IDbDataParameter>();
                // The placeholder names in this text must match the names given to GetINParameter
                // below, because values are bound as parameters rather than joined into the SQL
                // string.
                strSQL.AppendLine("SELECT [dbo].[UCP_MF_Description] (@LoadFee, @ExitFeeF1, @EntryFeeF2, @Applicationtype, @SameFundHouse) ");

                oparam.Add(objDBAcc.GetINParameter("@LoadFee", Core_String.gFixSQLString(LoadFee.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@ExitFeeF1", Core_String.gFixSQLString(ExitFeeF1.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@EntryFeeF2", Core_String.gFixSQLString(EntryFeeF2.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@Applicationtype", Core_String.gFixSQLString(Applicationtype.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@SameFundHouse", Core_String.gFixSQLString(SameFundHouse.Trim()), DbType.String));

                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), string.Empty);

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // The fields are cleared in finally, which runs on success and on failure alike,
                // so the next method on this instance starts without a leftover accessor or
                // parameter list.
                strSQL = null;
                objDBAcc = null;
                oparam = null;
            }
        }

        /// <summary>
        /// Returns all rows of the table-valued function GetTemplateWiseFundDetails for one
        /// template code. The code is trimmed before binding, so a null code throws before the
        /// query runs.
        /// </summary>
        internal DataTable DB_GetTemplateWiseDetails(string sTemplateCode)
        {
            try
            {
                strSQL = new StringBuilder();

                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oparam = new List<IDbDataParameter>();
                strSQL.AppendLine(" SELECT * FROM [dbo].[GetTemplateWiseFundDetails] (@TemplateCode) ");


                oparam.Add(objDBAcc.GetINParameter("@TemplateCode", Core_String.gFixSQLString(sTemplateCode.Trim()), DbType.String));

                return objDBAcc.GetDataTable(strSQL.ToString(), oparam.ToArray());
            }
            catch (Exception)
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

        internal DataTable DB_GetFundTradeDetails(string tradeId)
        {
            try
            {
                strSQL = new StringBuilder();
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oparam = new List<IDbDataParameter>() { 
                    objDBAcc.GetDoubleParameter("@TradeId", Convert.ToDouble(tradeId))
                };

                return objDBAcc.GetDataTableFromStProc("USPGetFundTradeDetails", oparam.ToArray());
            }
            catch (Exception)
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
        internal bool DB_CancelFundsTrade(string tradeId, string remark)
        {
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oparam = new List<IDbDataParameter>() { 
                    objDBAcc.GetDoubleParameter("@TradeId", Convert.ToDouble(tradeId)),
                    objDBAcc.GetINParameter("@Remark", Core_String.gFixSQLString(remark), DbType.String)
                };

                return objDBAcc.ExecuteStoredProc("USPCancelFundsTrade", oparam.ToArray());
            }
            catch (Exception)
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
        /// Inserts an exposure deal through USP_Insert_ExposureDeals_CreditCheck and returns text
        /// from an output parameter. The long ids and the LTV are converted to double for binding,
        /// which keeps exact values up to 2^53. A null or empty updatedEDId is sent as
        /// string.Empty, while the other strings go straight to gFixSQLString. There is no finally
        /// block, so objDBAcc and oparam keep their values after return, and a later method that
        /// checks objDBAcc for null reuses this accessor.
        /// </summary>
        internal string DB_InsertExposureDetails(long noteMasterId, long templateId, string userId, long customerId, double nominal,
            double exchangeRate, string updatedEDId, long LTV, string FundType, string bSDirection, string currency
            , string tradeDate, string maturityDate)
        {
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Order in this list matters because the result is read by position after the
                // call: index 13 is @ED_ID and index 14 is @message. Adding or removing a
                // parameter above them shifts both indexes.
                oparam = new List<IDbDataParameter>() { 
                    objDBAcc.GetDoubleParameter("@NoteMasterID", Convert.ToDouble(noteMasterId)),
                    objDBAcc.GetDoubleParameter("@TemplateId", Convert.ToDouble(templateId)),
                    objDBAcc.GetINParameter("@User", Core_String.gFixSQLString(userId), DbType.String),
                    objDBAcc.GetDoubleParameter("@Customer_ID", Convert.ToDouble(customerId)),
                    objDBAcc.GetDoubleParameter("@NominalAmt", Convert.ToDouble(nominal)),
                    objDBAcc.GetDoubleParameter("@ExchRate", Convert.ToDouble(exchangeRate)),
                    objDBAcc.GetINParameter("@Update_ED_ID", string.IsNullOrEmpty(updatedEDId) ? string.Empty : Core_String.gFixSQLString(updatedEDId), DbType.String),
                    objDBAcc.GetDoubleParameter("@Order_LTV", Convert.ToDouble(LTV)),
                    objDBAcc.GetINParameter("@Fund_Type",Core_String.gFixSQLString(FundType),DbType.String),
                    objDBAcc.GetINParameter("@BSDirection",Core_String.gFixSQLString(bSDirection),DbType.String),
                    objDBAcc.GetINParameter("@Currency",Core_String.gFixSQLString(currency),DbType.String),
                    objDBAcc.GetINParameter("@TradeDate",Core_String.gFixSQLString(tradeDate),DbType.String),
                    objDBAcc.GetINParameter("@MaturityDate",Core_String.gFixSQLString(maturityDate),DbType.String),
                    objDBAcc.GetOUTParameter("@ED_ID", 500, DbType.String),
                    objDBAcc.GetOUTParameter("@message", 500, DbType.String)

                };

                // On success the value at index 14 (@message, size 500) is returned as text, with
                // DBNull turned into string.Empty. A false return from ExecuteStoredProc also
                // yields string.Empty, so an empty result covers both cases.
                if (objDBAcc.ExecuteStoredProc("USP_Insert_ExposureDeals_CreditCheck", oparam.ToArray()))
                {
                    if (oparam[14].Value != DBNull.Value)
                    {
                        return oparam[14].Value.ToString();
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    return string.Empty;
                }
                
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Saves a customer LTV for a security code through USP_Insert_CustomerLTV and returns the
        /// bool from ExecuteStoredProc. The long CustomerId is widened implicitly to double for
        /// GetDoubleParameter. SecCode and UserId are bound as given, without Trim or
        /// gFixSQLString.
        /// </summary>
        internal Boolean DB_InsertCustomerLTV(long CustomerId, string SecCode, double LTV, string UserId)
        {
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oparam = new List<IDbDataParameter>() { 
                    objDBAcc.GetDoubleParameter("@Customer_ID", CustomerId),
                    objDBAcc.GetDoubleParameter("@LTV", LTV),
                    objDBAcc.GetINParameter("@SecCode", SecCode, DbType.String),
                    objDBAcc.GetINParameter("@User", UserId, DbType.String),
                    objDBAcc.GetOUTParameter("@message", 500, DbType.String)
                };

                return objDBAcc.ExecuteStoredProc("USP_Insert_CustomerLTV", oparam.ToArray());

            }
            catch (Exception)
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

        internal bool DB_SaveAmountBlockDetails(string AccountNo, double FreezeAmount, string NMId, string Mode, string UserId)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oparam = new List<IDbDataParameter>() 
                    { 
                        objDBAcc.GetINParameter("@AccountNo", AccountNo, DbType.String),
                        objDBAcc.GetDoubleParameter("@Amount", FreezeAmount),
                        objDBAcc.GetINParameter("@ParentRef", NMId, DbType.String),
                        objDBAcc.GetINParameter("@Mode", Mode, DbType.String),
                        objDBAcc.GetINParameter("@UserId", UserId, DbType.String)
                    };

                return objDBAcc.ExecuteStoredProc("USPSaveAmountBlockDetails", oparam.ToArray());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        internal bool DB_SuitabilityTokenInsertion(long NoteMasterId, string OrderRefId, long CustomerId, string Workflow, double TransactionAmount, 
            string Portfolio, string Currency, string QueueName, string UserGroup, string Rule, string UserId, int EntityId,string OrderMode,string FailedReason)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            oparam = new List<IDbDataParameter>() 
                    { 
                        objDBAcc.GetDoubleParameter("@NoteMasterId", NoteMasterId),
                        objDBAcc.GetINParameter("@OrderRefId", OrderRefId, DbType.String),
                        objDBAcc.GetDoubleParameter("@CustomerId", CustomerId),
                        objDBAcc.GetINParameter("@Workflow", Workflow, DbType.String),
                        objDBAcc.GetDoubleParameter("@TransactionAmount", TransactionAmount),
                        objDBAcc.GetINParameter("@Portfolio", Portfolio, DbType.String),
                        objDBAcc.GetINParameter("@Currency", Currency, DbType.String),
                        objDBAcc.GetINParameter("@QueueName", QueueName, DbType.String),
                        objDBAcc.GetINParameter("@UserId", UserId, DbType.String),
                        objDBAcc.GetINParameter("@UserGroup", UserGroup, DbType.String),
                        objDBAcc.GetINParameter("@Rule", Rule, DbType.String),
                        objDBAcc.GetDoubleParameter("@EntityId", EntityId),
                        objDBAcc.GetINParameter("@OrderMode",OrderMode, DbType.String),
                        objDBAcc.GetINParameter("@FailedReason", FailedReason, DbType.String)

                    };

                return objDBAcc.ExecuteStoredProc("USPSuitabilityTokenInsertion", oparam.ToArray());

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// Returns the rows of the table-valued function MutualFundsCampaignCashbackFetch for a
        /// nominal amount, fund code, commission type, commission and VAT. The accessor is created
        /// on every call rather than reused. Nominal, Commission and VAT are bound as doubles.
        /// FundCode and CommissionType are trimmed first, so either one being null throws before
        /// the query.
        /// </summary>
        internal DataTable DB_GetCampaignCashback(double Nominal, string FundCode,string CommissionType,Double Commission,Double VAT)
        {
            try
            {
                strSQL = new StringBuilder();

                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                strSQL.AppendLine(" SELECT * FROM [dbo].[MutualFundsCampaignCashbackFetch] (@amount, @FundCode, @CommissionType, @Commission, @VAT) ");

                oparam = new List<IDbDataParameter>() { 
                    objDBAcc.GetDoubleParameter("@amount", Nominal),
                    objDBAcc.GetINParameter("@FundCode",Core_String.gFixSQLString(FundCode.Trim()),DbType.String),
                    objDBAcc.GetINParameter("@CommissionType",Core_String.gFixSQLString(CommissionType.Trim()),DbType.String),
                    objDBAcc.GetDoubleParameter("@Commission",Commission),
                    objDBAcc.GetDoubleParameter("@VAT",VAT)
                    
                };

                return objDBAcc.GetDataTable(strSQL.ToString(), oparam.ToArray());

            }
            catch (Exception)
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
        /// Returns the cash available balance from Get_Cash_available_Balalnce as a string, for one
        /// customer, account type and account number. All three values are trimmed and bound as
        /// strings, including the customer id, so the caller receives text and must parse it for
        /// arithmetic.
        /// </summary>
        internal string DB_GetAvailableBalance(string sCustomerId, string sAccountType, string sAccountNo)
        {
            try
            {
                strSQL = new StringBuilder();

                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oparam = new List<IDbDataParameter>();
                strSQL.AppendLine("SELECT [dbo].[Get_Cash_available_Balalnce] (@CustomerID, @AccountType, @AccountNo) ");

                oparam.Add(objDBAcc.GetINParameter("@CustomerID", Core_String.gFixSQLString(sCustomerId.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@AccountType", Core_String.gFixSQLString(sAccountType.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@AccountNo", Core_String.gFixSQLString(sAccountNo.Trim()), DbType.String));

                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), string.Empty);

            }
            catch (Exception)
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
        /// Returns the payable balance from Get_Cash_Payable_Balance for a customer, facility type,
        /// account number and settlement currency. It has the same parameter names and order as
        /// DB_GetReceivableBalance, so a parameter change on the database side would affect both
        /// methods alike.
        /// </summary>
        internal string DB_GetPayableBalance(string sCustomerId, string sFacilityType, string sAccountNo, string sCurrency)
        {
            try
            {
                strSQL = new StringBuilder();

                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oparam = new List<IDbDataParameter>();
                strSQL.AppendLine("SELECT [dbo].[Get_Cash_Payable_Balance] (@CustomerID, @Facility_Type, @Account_Number, @settlCcy) ");

                oparam.Add(objDBAcc.GetINParameter("@CustomerID", Core_String.gFixSQLString(sCustomerId.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@Facility_Type", Core_String.gFixSQLString(sFacilityType.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@Account_Number", Core_String.gFixSQLString(sAccountNo.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@settlCcy", Core_String.gFixSQLString(sCurrency.Trim()), DbType.String));

                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), string.Empty);

            }
            catch (Exception)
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
        /// Receivable counterpart of DB_GetPayableBalance: it calls Get_Cash_Receivable_Balance
        /// with the same four trimmed string parameters and returns the result as text, not as a
        /// number.
        /// </summary>
        internal string DB_GetReceivableBalance(string sCustomerId, string sFacilityType, string sAccountNo, string sCurrency)
        {
            try
            {
                strSQL = new StringBuilder();

                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oparam = new List<IDbDataParameter>();
                strSQL.AppendLine("SELECT [dbo].[Get_Cash_Receivable_Balance] (@CustomerID, @Facility_Type, @Account_Number, @settlCcy) ");

                oparam.Add(objDBAcc.GetINParameter("@CustomerID", Core_String.gFixSQLString(sCustomerId.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@Facility_Type", Core_String.gFixSQLString(sFacilityType.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@Account_Number", Core_String.gFixSQLString(sAccountNo.Trim()), DbType.String));
                 oparam.Add(objDBAcc.GetINParameter("@settlCcy", Core_String.gFixSQLString(sCurrency.Trim()), DbType.String));

                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), string.Empty);

            }
            catch (Exception)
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
        /// Returns all rows of GetUDFDefaultValuesRepo, which takes no arguments, so no parameter
        /// list is built and GetDataTable receives the SQL text alone. oparam is neither set nor
        /// cleared here; only strSQL and objDBAcc are reset in finally.
        /// </summary>
        internal DataTable DB_GetUDFDefaultValue()
        {
            try
            {
                strSQL = new StringBuilder();

                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL.AppendLine("SELECT * FROM [dbo].[GetUDFDefaultValuesRepo] () ");


                return objDBAcc.GetDataTable(strSQL.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
            }
        }

        /// <summary>
        /// Returns the value of GetTenorDaysForRepo for one settlement type, as text. A caller that
        /// needs a day count must parse the returned string.
        /// </summary>
        internal string DB_GetSettlementDays(string sSettlementType)
        {
            try
            {
                strSQL = new StringBuilder();

                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oparam = new List<IDbDataParameter>();
                strSQL.AppendLine("SELECT [dbo].[GetTenorDaysForRepo] (@SettlementType) ");

                oparam.Add(objDBAcc.GetINParameter("@SettlementType", Core_String.gFixSQLString(sSettlementType.Trim()), DbType.String));

                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), string.Empty);
            }
            catch (Exception)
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
        /// Returns the accrued interest from Get_AccruedInt_Repo, as text, for a day-count
        /// convention, coupon, last coupon date, settlement date and nominal. Dates and rates are
        /// passed as strings and are not parsed here, so their format is left to the database
        /// function.
        /// </summary>
        internal string DB_GetAccruedInterest(string sBondDayCountConvention, string sCoupon, string sLastCouponDate, string sPurchaseSettlementDate, string sNominal)
        {
            try
            {
                strSQL = new StringBuilder();

                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oparam = new List<IDbDataParameter>();
                strSQL.AppendLine("SELECT [dbo].[Get_AccruedInt_Repo] (@PayDayConvention, @CouponRate, @LastCouponDate, @SettlementDate , @Nominal) ");

                oparam.Add(objDBAcc.GetINParameter("@PayDayConvention", Core_String.gFixSQLString(sBondDayCountConvention.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@CouponRate", Core_String.gFixSQLString(sCoupon.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@LastCouponDate", Core_String.gFixSQLString(sLastCouponDate.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@SettlementDate", Core_String.gFixSQLString(sPurchaseSettlementDate.Trim()), DbType.String));
                // Only the nominal has its thousands separators removed, so "1,500,000.00" becomes
                // "1500000.00" before binding. The coupon and the dates get Trim and gFixSQLString
                // only.
                oparam.Add(objDBAcc.GetINParameter("@Nominal", Core_String.gFixSQLString(sNominal.Trim().Replace(",","")), DbType.String));

                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), string.Empty);
                
            }
            catch (Exception)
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
        /// Returns the dummy lending amount from GetLendingAmountDummyRevRepo for a haircut and a
        /// pledged market value. Unlike the other repo lookups here, its inputs are doubles, so a
        /// market value obtained as text from DB_GetMarketValuePledged has to be parsed before it
        /// is passed in.
        /// </summary>
        internal string DB_GetLendingAmountDummy(double dblHaircut, double dblMarketValuePledged)
        {
            try
            {
                strSQL = new StringBuilder();

                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oparam = new List<IDbDataParameter>();
                strSQL.AppendLine("SELECT [dbo].[GetLendingAmountDummyRevRepo] (@InitialMargin_Haircut, @MktValue_Pledged) ");

                oparam.Add(objDBAcc.GetDoubleParameter("@InitialMargin_Haircut", dblHaircut));
                oparam.Add(objDBAcc.GetDoubleParameter("@MktValue_Pledged", dblMarketValuePledged));

                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), string.Empty);

            }
            catch (Exception)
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
        /// Returns the bank profit and loss figure from GetBankPLRevRepo for a dummy lending
        /// amount, a spread and a deposit tenor. All three inputs are strings, so the text returned
        /// by DB_GetLendingAmountDummy fits the first parameter without conversion.
        /// </summary>
        internal string DB_GetBankPnL(string sLendingAmountDummy, string sSpread, string sDepositTenor)
        {
            try
            {
                strSQL = new StringBuilder();

                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oparam = new List<IDbDataParameter>();
                strSQL.AppendLine("SELECT [dbo].[GetBankPLRevRepo] (@LendingAmountDummy, @Spread, @Tenor) ");

                oparam.Add(objDBAcc.GetINParameter("@LendingAmountDummy", Core_String.gFixSQLString(sLendingAmountDummy.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@Spread", Core_String.gFixSQLString(sSpread.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@Tenor", Core_String.gFixSQLString(sDepositTenor.Trim()), DbType.String));

                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), string.Empty);
            }
            catch (Exception)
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

        internal string DB_GetRepoIntBeforeTax(string sDayCountConvention, string sRevRepoRate, string sDepositTenor, string sHaircut, string sLendingAmountDummy)
        {
            try
            {
                strSQL = new StringBuilder();

                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oparam = new List<IDbDataParameter>();
                strSQL.AppendLine("SELECT [dbo].[Get_RepoInterest_Repo] (@PayDayConvention, @RepoRate, @tenor, @Haircut, @PurchasePrice) ");

                oparam.Add(objDBAcc.GetINParameter("@PayDayConvention", Core_String.gFixSQLString(sDayCountConvention.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@RepoRate", Core_String.gFixSQLString(sRevRepoRate.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@tenor", Core_String.gFixSQLString(sDepositTenor.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@Haircut", Core_String.gFixSQLString(sHaircut.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@PurchasePrice", Core_String.gFixSQLString(sLendingAmountDummy.Trim()), DbType.String));
                
                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), string.Empty);
            }
            catch (Exception)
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
        /// Returns repo interest after withholding tax from GetRepoIntAfterTax. Its first input has
        /// the same string form that DB_GetRepoIntBeforeTax returns, so that value can be passed
        /// straight through.
        /// </summary>
        internal string DB_GetRepoIntAfterTax(string sRepoIntBeforeTax, string sWithHoldingTax)
        {
            try
            {
                strSQL = new StringBuilder();

                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oparam = new List<IDbDataParameter>();
                strSQL.AppendLine("SELECT [dbo].[GetRepoIntAfterTax] (@RepoIntBeforeTax, @WithHoldingTax) ");

                oparam.Add(objDBAcc.GetINParameter("@RepoIntBeforeTax", Core_String.gFixSQLString(sRepoIntBeforeTax.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@WithHoldingTax", Core_String.gFixSQLString(sWithHoldingTax.Trim()), DbType.String));

                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), string.Empty);
            }
            catch (Exception)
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
        /// Returns the resale settlement amount from GetResaleSettlAmount, using a lending amount,
        /// the after-tax repo interest and the bank P&amp;L. Its string parameters take the same
        /// form as the results of DB_GetRepoIntAfterTax and DB_GetBankPnL. Each is trimmed, so a
        /// null argument throws before the query.
        /// </summary>
        internal string DB_GetResaleSettlementAmount(string sLendingAmount, string sRepoInterestAfterTax, string sBankPL)
        {
            try
            {
                strSQL = new StringBuilder();

                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oparam = new List<IDbDataParameter>();
                strSQL.AppendLine("SELECT [dbo].[GetResaleSettlAmount] (@LendingAmount, @RepoInterestAfterTax, @BankPL) ");

                oparam.Add(objDBAcc.GetINParameter("@LendingAmount", Core_String.gFixSQLString(sLendingAmount.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@RepoInterestAfterTax", Core_String.gFixSQLString(sRepoInterestAfterTax.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@BankPL", Core_String.gFixSQLString(sBankPL.Trim()), DbType.String));

                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), string.Empty);
            }
            catch (Exception)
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

        internal string DB_GetMarketValuePledged(string sAccruedInterest, string sNominal, string sCleanMarketPrice)
        {
            try
            {
                strSQL = new StringBuilder();

                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oparam = new List<IDbDataParameter>();
                strSQL.AppendLine("SELECT [dbo].[ucp_mktvalue_repo] (@accruedint, @availableamt, @mktprice) ");

                oparam.Add(objDBAcc.GetINParameter("@accruedint", Core_String.gFixSQLString(sAccruedInterest.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@availableamt", Core_String.gFixSQLString(sNominal.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@mktprice", Core_String.gFixSQLString(sCleanMarketPrice.Trim()), DbType.String));

                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), string.Empty);

            }
            catch (Exception)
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
        
        #endregion
    }
    #endregion
}
