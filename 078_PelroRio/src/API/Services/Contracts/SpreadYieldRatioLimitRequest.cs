// Not in the code: written from the service's use of it (GETValidateSpreadYieldRatioLimit; the fields are the arguments of DB_GET_Validate_SpreadYield_RatioLimit).
namespace API.Services.Contracts
{
    /// <summary>
    /// Contains properties of SpreadYieldRatioLimitRequest
    /// </summary>
    public class SpreadYieldRatioLimitRequest
    {
        public PelroRio_MessageHeader Header;
        public double CustomerYield_Percentage;
        public double Currency_FDRate;
        public double CustomerYield_InternalCost;
        public double Spread_FD_Min_Percentage;
        public double Spread_Max_Percentage;
        public double MMSpread_Percentage;
        public bool IsPPDeal;
        public string Principal_Protection_Cost;

        public SpreadYieldRatioLimitRequest()
        {
            Header = new PelroRio_MessageHeader();
        }
    }
}
