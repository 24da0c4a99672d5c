// Not in the code: written from the service's use of it (PublishMatrixData: the published rows, each field a column of its name).
using System.Collections.Generic;

namespace API.Services.Contracts
{
    /// <summary>
    /// Contains properties of PublishMatrixResponse
    /// </summary>
    public class PublishMatrixResponse
    {
        public PelroRio_MessageHeader Header;
        public List<PublishMatrixInfo> Body;
        public PelroRio_MessageFooter Trailer;

        /// <summary>
        /// Creates the header, the trailer and an empty Body list. A response with no rows
        /// therefore still carries an empty list rather than null, and rows can be added without a
        /// null check.
        /// </summary>
        public PublishMatrixResponse()
        {
            Header = new PelroRio_MessageHeader();
            Body = new List<PublishMatrixInfo>();
            Trailer = new PelroRio_MessageFooter();
        }
    }

    /// <summary>
    /// Contains properties of PublishMatrixInfo
    /// </summary>
    public class PublishMatrixInfo
    {
        /// <summary>
        /// Only Deposit_Days and GO_Spot are typed as numbers. Every other field, dates and prices
        /// included, is carried as text exactly as set, with no parsing, rounding or checking in
        /// this class.
        /// </summary>
        public string BS_Pair;
        public string Soft_Tenor;
        public int Deposit_Days;
        public string Value_Date;
        public string Fixing_Date;
        public string Maturity_Date;
        public decimal GO_Spot;
        public string GO_Points;
        public string GO_Strike;
        public string Published_Spread;
        public string Strike_Type;
        public string Publish_Notional_Tier;
        public string Rounded_Yield;
        public string Published_at;

        /// <summary>
        /// Declaring the positional constructor removes the implicit parameterless one, and
        /// serializers that create the object before setting its fields need it, so it is declared
        /// explicitly.
        /// </summary>
        public PublishMatrixInfo()
        {
        }

        /// <summary>
        /// Takes all fourteen fields in declaration order. Since most are strings, two swapped
        /// arguments, such as value date and fixing date, still compile and are stored swapped.
        /// </summary>
        public PublishMatrixInfo(string _BS_Pair, string _Soft_Tenor, int _Deposit_Days, string _Value_Date, string _Fixing_Date, string _Maturity_Date, decimal _GO_Spot, string _GO_Points, string _GO_Strike, string _Published_Spread, string _Strike_Type, string _Publish_Notional_Tier, string _Rounded_Yield, string _Published_at)
        {
            BS_Pair = _BS_Pair;
            Soft_Tenor = _Soft_Tenor;
            Deposit_Days = _Deposit_Days;
            Value_Date = _Value_Date;
            Fixing_Date = _Fixing_Date;
            Maturity_Date = _Maturity_Date;
            GO_Spot = _GO_Spot;
            GO_Points = _GO_Points;
            GO_Strike = _GO_Strike;
            Published_Spread = _Published_Spread;
            Strike_Type = _Strike_Type;
            Publish_Notional_Tier = _Publish_Notional_Tier;
            Rounded_Yield = _Rounded_Yield;
            Published_at = _Published_at;
        }
    }
}
