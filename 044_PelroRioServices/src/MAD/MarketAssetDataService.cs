/*
 * Serves the market asset contract by asking a new MarketAssetDataProvider for a DataView of
 * assets chosen by the request's fields. It turns each row into a code/value pair and wraps the
 * pairs in a successful response. No state is kept between calls. Any exception, including one
 * from a null request, leaves as a PelroRioServiceException.
 */
using System;
using System.Web;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Cryptography;

namespace PelroRio.Services.MAD
{
    public class MarketAssetDataService : IMarketAssetDataService
    {
        public PelroRio.DataContracts.MAD.MarketAssetDataResponse GetMarketAssetData(PelroRio.DataContracts.MAD.MarketAssetDataRequest Request)
        {
            try
            {
                System.Data.DataView MADView;

                // All fourteen request fields are passed positionally, so their order must match
                // the provider's parameter list.
                MADView = new PelroRio.Services.MAD.MarketAssetDataProvider().GetMarketAssetData(Request.MarketAssetType, Request.EntityId, Request.TypeMarket, Request.TypeAsset, Request.IncludeDeactivated, Request.AssetOrder, Request.IncludeAllOption, Request.LoadProductEntityTradablePairs, Request.ProductCode, Request.LoadEntityTradablePairs, Request.AllowSuspendedAsset, Request.IncludeNDFPairs, Request.AssetFilterField, Request.FilterByAsset);
                
                var lstCVPair = new System.Collections.Generic.List<PelroRio.DataContracts.CVP.CVPair>();
                // Rows are read from the view's underlying table, so they follow table order, and
                // a filter or sort set on the view does not apply here.
                foreach (System.Data.DataRow row in MADView.Table.Rows)
                {
                    var objCVPair = new PelroRio.DataContracts.CVP.CVPair();
                    // Example: a row with Asset_Id 12 and Asset_Code ABC becomes a pair with Code
                    // "12" and Value "ABC".
                    objCVPair.Code = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(row.GetRecordValue("Asset_Id"));
                    objCVPair.Value = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(row.GetRecordValue("Asset_Code"));
                    lstCVPair.Add(objCVPair);
                }

                // DisplayMember and ValueMember name CVPair properties, so a bound list shows each
                // asset code and keeps its ID as the value; an empty table yields an empty array
                // with StatusFlag still true.
                var ReturnVaue = new PelroRio.DataContracts.MAD.MarketAssetDataResponse()
                {
                    CVPair = lstCVPair.ToArray(),
                    StatusFlag = true,
                    DisplayMember = "Value",
                    ValueMember = "Code",
                    FailureMessage = string.Empty
                };

                return ReturnVaue; 
            }
            catch (Exception ex)
            {
                var ReturnVaue = new PelroRio.DataContracts.MAD.MarketAssetDataResponse()
                {
                    CVPair = null,
                    StatusFlag = false,
                    DisplayMember = "",
                    ValueMember = "",
                    FailureMessage = "Error occurred while getting market asset data . \r\n".ToString() + ex.ToString()
                };
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

    }
}
