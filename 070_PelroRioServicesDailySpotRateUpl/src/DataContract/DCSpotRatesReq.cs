/*
 * Describes one pair's spot rates sent to SaveSpotRates; the database helper reads the element at
 * the given index and writes its fields to the daily history table.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Services.DailySpotRateUpload.DataContract
{
    [DataContract]
    public class DCSpotRatesReq
    {
        /// <summary>
        /// The insert path does not use this value; it takes the pair id from the crossDef lookup
        /// instead.
        /// </summary>
        private long _RSD_Pair_Id;
        /// <summary>
        /// Matched with LIKE against crossDef and the history table, and used with the entity as
        /// the key of an update.
        /// </summary>
        private string _RSD_Pair_Code;
        private string _RSD_AssetCross_YN;
        private string _RSD_AssetOrder_SR;
        private string _RSD_Left_Currency;
        private string _RSD_Right_Currency;
        private double _RSD_Bid_Rate;
        private double _RSD_Mid_Rate;
        private double _RSD_Ask_Rate;
        /// <summary>
        /// Exposed as EntityID; the helper turns this double into text for the entity match and the
        /// stored column, so 12 becomes "12".
        /// </summary>
        private double _RSD_Entity_ID;
        /// <summary>
        /// Written to both the updated-by and the uploaded-by columns.
        /// </summary>
        private string _UserID;

        [DataMember]
        public long RSD_Pair_Id
        {
            get { return this._RSD_Pair_Id; }
            set { this._RSD_Pair_Id = value; }
        }

        [DataMember]
        public string RSD_Pair_Code
        {
            get { return this._RSD_Pair_Code; }
            set { this._RSD_Pair_Code = value; }
        }

        [DataMember]
        public string RSD_AssetCross_YN
        {
            get { return this._RSD_AssetCross_YN; }
            set { this._RSD_AssetCross_YN = value; }
        }

        [DataMember]
        public string RSD_AssetOrder_SR
        {
            get { return this._RSD_AssetOrder_SR; }
            set { this._RSD_AssetOrder_SR = value; }
        }

        [DataMember]
        public string RSD_Left_Currency
        {
            get { return this._RSD_Left_Currency; }
            set { this._RSD_Left_Currency = value; }
        }

        [DataMember]
        public string RSD_Right_Currency
        {
            get { return this._RSD_Right_Currency; }
            set { this._RSD_Right_Currency = value; }
        }

        [DataMember]
        public double RSD_Bid_Rate
        {
            get { return this._RSD_Bid_Rate; }
            set { this._RSD_Bid_Rate = value; }
        }

        [DataMember]
        public double RSD_Mid_Rate
        {
            get { return this._RSD_Mid_Rate; }
            set { this._RSD_Mid_Rate = value; }
        }

        [DataMember]
        public double RSD_Ask_Rate
        {
            get { return this._RSD_Ask_Rate; }
            set { this._RSD_Ask_Rate = value; }
        }

        [DataMember]

        public double EntityID
        {
            get { return this._RSD_Entity_ID; }
            set { this._RSD_Entity_ID = value; }
        }

        [DataMember]

        public string UserID
        {
            get { return this._UserID; }
            set { this._UserID = value; }
        }
    }
}
