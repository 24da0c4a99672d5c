using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Service.CounterpartyLimit.Data_Contract;
using PelroRio.Service.CounterpartyLimit.DB_Provider;
using PelroRio.SVCLib.Core.Com;
using System;
using System.Collections.Generic;
using System.Data;

namespace PelroRio.Service.CounterpartyLimit
{
    /// <summary>
    /// Default Implementation provided for the contract "ICounterpartyLimit".
    /// </summary>
    public class Counterpartylimit : ICounterpartyLimit
    {
        //Database facade
        private DB_Counterparty oDB;

        /// <summary>
        /// Every service instance builds its own DB_Counterparty. That object keeps its query
        /// builder and accessor in fields that each call overwrites, so calls on one instance share
        /// that state.
        /// </summary>
        public Counterpartylimit()
        {
            this.oDB = new DB_Provider.DB_Counterparty();
        }

        #region Public or Interface implemented methods

        #region DB_BindDataGrid

        /// <summary>
        /// API method DB_BindDataGrid, used to get Counter party Details
        /// </summary>
        /// <param name="I_EntityID">entity id.</param>
        /// <param name="strCust_CountptyID">counterparty id.</param>
        /// <param name="strAIOAccNo">account number.</param>
        /// <returns></returns>
        public CounterpartyDetails[] DB_BindDataGrid(string I_EntityID,
            string strCust_CountptyID,
            string strAIOAccNo)
        {
            try
            {
                // This list reads from Price_Provider, the interbank counterparties. The database
                // method filters only on strCust_CountptyID and does not use the entity id or the
                // account number.
                return this.oDB.DB_BindDataGrid(I_EntityID,
            strCust_CountptyID,
            strAIOAccNo).ToList<CounterpartyDetails>().ToArray();
            }
            catch (Exception ex)
            {
                // Database errors reach the WCF caller wrapped in PelroRioServiceException instead
                // of as the raw exception type.
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// API method DB_BindDataGridCust, used to get Customer Details
        /// </summary>
        /// <param name="I_EntityID">entity id.</param>
        /// <param name="strCust_CountptyID">customer id.</param>
        /// <param name="strAIOAccNo">account number.</param>
        /// <returns></returns>
        public CounterpartyDetails[] DB_BindDataGridCust(string I_EntityID,
            string strCust_CountptyID,
            string strAIOAccNo)
        {
            try
            {
                // This list covers every enabled customer whose type is not INTERBANK, with
                // optional filters on entity, customer id and account number.
                return this.oDB.DB_BindDataGridCust(I_EntityID,
            strCust_CountptyID,
            strAIOAccNo).ToList<CounterpartyDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion DB_BindDataGrid

        #region DB_GetCounterpartyLimitData

        /// <summary>
        /// Get Counterparty limit data for mail
        /// </summary>
        /// <param name="strFromDate"></param>
        /// <param name="strtodate"></param>
        /// <param name="I_lngCustID"></param>
        /// <param name="I_lngEntityID"></param>
        /// <returns></returns>
        public CounterpartyMonitor[] DB_GetCounterpartyLimitData(string strFromDate,
            string strtodate,
            Int64 I_lngCustID,
            Int64 I_lngEntityID)
        {
            try
            {
                // The dates and ids are passed on, but the database query reads every
                // Counterparty_Settlement row without filtering on them.
                return this.oDB.DB_GetCounterpartyLimitData(strFromDate,
            strtodate,
            I_lngCustID,
            I_lngEntityID).ToList<CounterpartyMonitor>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion DB_GetCounterpartyLimitData

        #region DB_UpdatdeDatagrid

        /// <summary>
        /// DB Update datagrid values
        /// </summary>
        /// <param name="strCustomerId"></param>
        /// <param name="strLimitCcy"></param>
        /// <param name="strCollThresholdPercentage"></param>
        /// <param name="strDerivativeLimitperc"></param>
        /// <param name="strDerivativeLimitAmount"></param>
        /// <param name="strFx_Exposore_Limit_per"></param>
        /// <param name="strFx_Exposore_Limit_Amount"></param>
        /// <param name="strSettlementCcy"></param>
        /// <param name="strSettlementLimitperc"></param>
        /// <param name="strSettlementLimitAmount"></param>
        /// <param name="strUSerID"></param>
        /// <returns></returns>
        public bool DB_UpdatdeDatagrid(string strCustomerId,
            string strLimitCcy,
            string strCollThresholdPercentage = "",
            string strDerivativeLimitperc = "",
            string strDerivativeLimitAmount = "",
            string strFx_Exposore_Limit_per = "",
            string strFx_Exposore_Limit_Amount = "",
            string strSettlementCcy = "",
            string strSettlementLimitperc = "",
            string strSettlementLimitAmount = "",
            string strUSerID = "")
        {
            try
            {
                // Only the limit currency, the collateral threshold and the three settlement
                // values are written. The derivative and FX exposure arguments are accepted but
                // not stored. False means the write reported failure.
                return this.oDB.DB_UpdatdeDatagrid(strCustomerId,
            strLimitCcy,
            strCollThresholdPercentage,
            strDerivativeLimitperc,
            strDerivativeLimitAmount,
            strFx_Exposore_Limit_per,
            strFx_Exposore_Limit_Amount,
            strSettlementCcy,
            strSettlementLimitperc,
            strSettlementLimitAmount,
            strUSerID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion DB_UpdatdeDatagrid

        #region DecimalAmount

        /// <summary>
        /// API method to get the decimal amount of a currency.
        /// </summary>
        /// <param name="Currency"></param>
        /// <returns>integer returned is the number of decimal places set for the currency.</returns>
        public int DecimalAmount(string Currency)
        {

            try
            {
                // The database method already returns 2 for a blank currency and for its own
                // failures. This catch covers failures that happen before that method runs.
                return oDB.DecimalAmount(Currency);
            }
            catch (Exception)
            {
                //returning default value as 2 since this is the most common decimalamount value required.
                return 2;
            }
            finally
            {
                // oDB is replaced with a fresh facade after this call, so later calls on this
                // instance still have one.
                this.oDB = new DB_Provider.DB_Counterparty();
            }
        }
        #endregion DecimalAmount

        #region GetCurrencies

        /// <summary>
        /// API method to get all currencies
        /// </summary>
        /// <returns></returns>
        public CodeAndValue[] GetCurrencies()
        {

            string DM;
            string VM;
            DataTable CurrencyDT;

            try
            {
                // DM and VM come back as column names. For currencies DM is "ID" and VM is "Code".
                CurrencyDT = this.oDB.GetCurrencies(out DM, out VM);
                return this.PrepareCVArayFromDataTable(CurrencyDT, DM, VM);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // As in DecimalAmount, the facade is replaced after this call.
                this.oDB = new DB_Provider.DB_Counterparty();
            }
        }
        #endregion GetCurrencies

        #region GetCounterparty

        /// <summary>
        /// API method to get all Counterparty
        /// </summary>
        /// <returns></returns>
        public CodeAndValue[] GetCounterparty()
        {
            string DM;
            string VM;
            DataTable CurrencyDT;

            try
            {
                // DM is "PP_CODE" and VM is "PP_ID", so the display text is the provider code and
                // the value is its id.
                CurrencyDT = this.oDB.DB_GetCounterparty(out DM, out VM);
                return this.PrepareCVArayFromDataTable(CurrencyDT, DM, VM);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                this.oDB = new DB_Provider.DB_Counterparty();
            }
        }
        #endregion GetCounterparty

        #region PrepareCVArayFromDataTable

        /// <summary>
        /// This method return an array of codeandvalues from given DataTable
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="DM"></param>
        /// <param name="VM"></param>
        /// <returns></returns>
        public CodeAndValue[] PrepareCVArayFromDataTable(DataTable dt, string DM, string VM)
        {
            List<CodeAndValue> cv = new List<CodeAndValue>();

            // dt must not be null. An empty table gives an empty array, and row order is kept.
            foreach (DataRow dr in dt.Rows)
            {
                // The value column is passed first and the display column second. For example, a
                // currency row with ID 5 and Code USD becomes CodeAndValue("USD", "5").
                cv.Add(new CodeAndValue(dr.GetRecordValue(VM).ToString(), dr.GetRecordValue(DM).ToString()));
            }

            return cv.ToArray();
        }
        #endregion PrepareCVArayFromDataTable

        #endregion Public or Interface implemented methods
    }
}
