/*
 * Serves the IVolSpread operations by passing each call to one shared PelroRio_DBVolSpread
 * instance and converting the returned DataTable into a data-contract array with the ToList
 * extension. A null or empty table gives null rather than an empty array. Any exception is
 * rethrown as a FaultException carrying the innermost message.
 */
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using PelroRio.DataContracts.RuleSpread.VolSpreadContract;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.RuleSpread.VolSpread.DB_Provider;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.RuleSpread.VolSpread
{
    public class VolSpread : IVolSpread
    {
        /// <summary>
        /// One data-access object per service instance, so the accessor it creates on its first
        /// call is reused by both operations.
        /// </summary>
        PelroRio_DBVolSpread oPelroRio_DBVolSpread = new PelroRio_DBVolSpread();

        public DCVolSpreadData[] GetVolSpreadData(long lngEntityID, string ProductName, string DealerCode,
            string DepCCY, string strBKCode, string strCustCode, string strBandMode, string strValidateAccreditedInvestorStatusDuringDealBooking, string strValidateCustomerDormancyPeriod)
        {
            DataTable objDT = null;
            try
            {
                objDT = oPelroRio_DBVolSpread.DB_GetVolSpreadData(lngEntityID, ProductName, DealerCode, DepCCY, strBKCode,
                    strCustCode, strBandMode, strValidateAccreditedInvestorStatusDuringDealBooking, strValidateCustomerDormancyPeriod);
                // Callers get null, not an empty array, when no rows match.
                if (objDT != null)
                {
                    if (objDT.Rows.Count > 0)
                    {
                        return objDT.ToList<DCVolSpreadData>().ToArray();
                    }

                    return null;
                }

                return null;
            }
            catch (Exception ex)
            {
                // A FaultException raised by the data layer has no inner exception, so its own
                // message is passed on unchanged.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }


        public FillCustomerControlResponse[] FillCustomerControl(long lngEntityID)
        {
            DataTable objDP = null;

            try
            {
                objDP = oPelroRio_DBVolSpread.FillCustomerControl(lngEntityID);

                if (objDP != null)
                {
                    if (objDP.Rows.Count > 0)
                    {
                        // Same rule as GetVolSpreadData: rows become an array, and a null or empty
                        // table yields null.
                        return objDP.ToList<FillCustomerControlResponse>().ToArray();
                    }

                    return null;
                }

                return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
    }
}
