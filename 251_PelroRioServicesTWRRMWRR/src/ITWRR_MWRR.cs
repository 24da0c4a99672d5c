/*
 * Declares the WCF service contract: two per-customer lookups that return strings, four
 * parameterless insert operations that return bool, and a query by customer, portfolio and date
 * range that returns DC_TWRR_MWRR elements.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using PelroRio.NDLib.Core;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace PelroRio.Services.TWRR_MWRR
{
    [ServiceContract]
    public interface ITWRR_MWRR
    {
        [OperationContract]
        String DB_GET_TWRR(String strCustID, String strAnnYN);

        [OperationContract]
        String DB_GET_MWRR(String strCustID);

        [OperationContract]
        bool insert_calculated_TWRRMWRR();

        [OperationContract]
        bool insert_calculated_TWRRMWRR_Facility();

        [OperationContract]
        bool insert_calculated_TWRRMWRRMonthly();

        [OperationContract]
        bool insert_calculated_TWRRMWRR_FacilityMonthly();

        /// <summary>
        /// Dates are passed as strings, not as DateTime values.
        /// </summary>
        [OperationContract]
        DC_TWRR_MWRR[] DB_GET_NewCallingConvention_TWRMWR(String CustomerId, String Portfolio, String FromDate, String ToDate);
    }
}
