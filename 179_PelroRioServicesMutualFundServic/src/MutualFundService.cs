/*
 * Implements the fund listing by fetching the fund table from DB_MutualFunds and mapping each
 * DataRow into a DC_MutualFund. Text columns are copied with ToString. Numeric columns are parsed
 * to float, with 0 as the fallback. The records are returned as an array in the table's row order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PelroRio.SVCLib.Core;
using PelroRio.Services;
using PelroRio.Services.MutualFundService.DataContract;
using PelroRio.Services.MutualFundService.DBProvider;
using System.Data;

namespace PelroRio.Services.MutualFundService
{
    public class MutualFundService : IMutualFundService
    {
        private DB_MutualFunds dbMF = new DB_MutualFunds();

        #region Interface Implementation
        /// <summary>
        /// GetMutualFundsDetails
        /// </summary>
        /// <returns></returns>
        public DC_MutualFund[] GetMutualFundsDetails()
        {
            List<DC_MutualFund> lstMFDat = new List<DC_MutualFund>();

            // The query runs once, before the loop; an empty result set yields an empty array, not
            // null.
            foreach (DataRow tabr in dbMF.DB_GetMutualFundsDetails().Rows)
            {
                try
                {
                    DC_MutualFund dcRec;
                    float fld;

                    dcRec = new DC_MutualFund();
                    // A column name missing from the result set throws ArgumentException and
                    // aborts the whole call. A NULL (DBNull) column becomes an empty string.
                    dcRec.Code = tabr["Code"].ToString();
                    dcRec.Manager = tabr["Manager"].ToString();
                    dcRec.Name = tabr["Name"].ToString();
                    dcRec.Type = tabr["Type"].ToString();
                    dcRec.Sector = tabr["Sector"].ToString();
                    dcRec.Ccy = tabr["Ccy"].ToString();

                    // TryParse follows the current culture. An empty string from a NULL column
                    // fails to parse, giving 0. For example, "12.5" gives 12.5f where the decimal
                    // separator is a dot, and "N/A" gives 0.
                    if (float.TryParse(tabr["BidNAV"].ToString() ?? "0", out fld))
                    {
                        dcRec.BidNAV = fld;
                    }
                    else
                    {
                        dcRec.BidNAV = 0.0f;
                    }

                    // The same parse-or-zero rule covers AskNAV and the amount and fee fields
                    // below. A stored 0 therefore looks the same as an unparseable value.
                    if (float.TryParse(tabr["AskNAV"].ToString() ?? "0", out fld))
                    {
                        dcRec.AskNAV = fld;
                    }
                    else
                    {
                        dcRec.AskNAV = 0.0f;
                    }

                    if (float.TryParse(tabr["Min_Inv_Amt"].ToString() ?? "0", out fld))
                    {
                        dcRec.Min_Inv_Amt = fld;
                    }
                    else
                    {
                        dcRec.Min_Inv_Amt = 0.0f;
                    }

                    dcRec.Rating = tabr["Rating"].ToString();


                    if (float.TryParse(tabr["TrailerFees"].ToString() ?? "0", out fld))
                    {
                        dcRec.TrailerFees = fld;
                    }
                    else
                    {
                        dcRec.TrailerFees = 0.0f;
                    }


                    // Kept as text, unlike the other fee columns, so non-numeric values pass
                    // through unchanged.
                    dcRec.BackendFees = tabr["BackendFees"].ToString();


                    if (float.TryParse(tabr["AnnualFees"].ToString() ?? "0", out fld))
                    {
                        dcRec.AnnualFees = fld;
                    }
                    else
                    {
                        dcRec.AnnualFees = 0.0f;
                    }


                    if (float.TryParse(tabr["SalesCharge"].ToString() ?? "0", out fld))
                    {
                        dcRec.SalesCharge = fld;
                    }
                    else
                    {
                        dcRec.SalesCharge = 0.0f;
                    }

                    dcRec.Factsheet = tabr["Factsheet"].ToString();
                    dcRec.Prospectus = tabr["Prospectus"].ToString();
                    dcRec.HighlightSheet = tabr["HighlightSheet"].ToString();
                    dcRec.AnnualReport = tabr["AnnualReport"].ToString();
                    dcRec.FundDetails = tabr["FundDetails"].ToString();

                    lstMFDat.Add(dcRec);
                }
                catch (Exception exc)
                {
                    // A failure while mapping any row ends the whole request; no partial list is
                    // returned.
                    throw exc;
                }
            }

            return lstMFDat.ToArray();
        }
        #endregion
    }
}
