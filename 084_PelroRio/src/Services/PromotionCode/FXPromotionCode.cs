/*
 * WCF operation that forwards a from/to date pair to DB_PromotionCode and maps the resulting table
 * to PromotionLogDetails objects through the ToList extension. A null or empty result becomes
 * null. Any failure reaches the client as a FaultException holding the innermost exception
 * message.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Data;
using PelroRio.Services.PromotionCode.DB_Provider;
using PelroRio.DataContracts.PromotionCode;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.PromotionCode
{
    /// <summary>
    /// Provides service operations to fetch promotion code details.
    /// </summary>
    public class FXPromotionCode: IFXPromotionCode
    {
        /// <summary>
        /// A single data-access instance is reused across calls; DB_PromotionCode clears its own
        /// connection and SQL fields after each query.
        /// </summary>
        PromotionCode.DB_Provider.DB_PromotionCode ObjPromotionCode;
        public FXPromotionCode() { ObjPromotionCode = new DB_PromotionCode(); }
        PromotionLogDetails[] IFXPromotionCode.GetPromotionLogData(string FromDate, string ToDate)
        {
            DataTable dtPromotionLogData = null;
            try
            {
                dtPromotionLogData = ObjPromotionCode.DB_GetPromotionLogData(FromDate, ToDate);
                if (dtPromotionLogData != null)
                {

                    if (dtPromotionLogData.Rows.Count > 0)
                        return dtPromotionLogData.ToList<PromotionLogDetails>().ToArray();
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }


        }
    }
}
