/*
 * Fetches every spot rate through DBFunctions and refuses to return an empty result: a table with
 * no rows becomes an exception whose message ends with the RATES_NOT_AVAILABLE response code name.
 * The constructor builds the utility and DB helpers around the given logger, so that logger is in
 * place before any fetch.
 */
using System;
using System.Data;

using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.NDLib.Core.Com;

using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Util;

using PelroRio.DataContracts.FXCash;
using PelroRio.DataContracts.FXCashRates;

namespace PelroRio.Services.FXCashRates
{
    public class getInitialData
    {
        DBFunctions objDBFunctions;
        UtilityFunctions objUtilityFunctions;
        PelroRio.NDLib.Core.Com.Logger oLogger;

        public getInitialData(PelroRio.NDLib.Core.Com.Logger oLog)
        {
            this.oLogger = oLog;
            objUtilityFunctions = new UtilityFunctions(oLogger);
            objDBFunctions = new DBFunctions(oLogger);
        }

        public DataTable GetAllSpotRates()
        {
            DataTable SpotRates = new DataTable();
            SpotRates = objDBFunctions.FetchAllSpotRates();
            if (SpotRates.Rows.Count == 0 || SpotRates == null)
            {
                throw new Exception("Spot Rates data not present in the Database" +
                                        PelroRioResponseCode.RATES_NOT_AVAILABLE.ToString());
            }

            return SpotRates;
        }
    }
}
