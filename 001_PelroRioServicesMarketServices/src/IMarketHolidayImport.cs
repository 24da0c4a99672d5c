/*
 * Declares a WCF service contract with one operation that takes an array of
 * DCSelectIDHolidayCalender records and returns a Boolean.
 */
using PelroRio.Services.MarketServices.DataContract;
using System;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.ServiceModel;

namespace PelroRio.Services.MarketServices
{
    [ServiceContract]
    interface IMarketHolidayImport
    {
        /// <summary>
        /// Without this attribute, WCF would not expose this method to clients.
        /// </summary>
        [OperationContract]
        Boolean Delete_HolidayCalender_ImportDataFromExcel_By_SP(DCSelectIDHolidayCalender[] _oDB_SelectIDHolidayCalender);

    }
}
