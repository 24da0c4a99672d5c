/*
 * Holds one row of the pair listing returned by GetAllPairs, with every column carried as a
 * string; each property matches a column name of the DB_GetAllPairs query.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Services.DailySpotRateUpload.DataContract
{
    [DataContract]
    public class DailySpotRateDeatils
    {
        /// <summary>
        /// Always the text False, as the query produces it.
        /// </summary>
        private string _CheckBoxStatus;
        /// <summary>
        /// Row number from the query, starting at 1 in code order.
        /// </summary>
        private string _SrNo;
        private string _id;
        private string _code;        
        /// <summary>
        /// Y for cross pairs and N otherwise, matching the pair type that was requested.
        /// </summary>
        private string _assetcross;
        /// <summary>
        /// First letter of assetorder; the query keeps only Standard pairs, so this is S.
        /// </summary>
        private string _assetorder;        
        private string _asset1;
        private string _asset2;        
        /// <summary>
        /// This rate, the other two rates and the two update fields are null for a pair with no
        /// history row, because of the outer join in the query.
        /// </summary>
        private string _rsd_bid_rate;
        private string _rsd_mid_rate;
        private string _rsd_ask_rate;
        private string _rsd_updated_at;
        private string _rsd_updated_by;      

        [DataMember]
        public string CheckBoxStatus
        {
            get { return _CheckBoxStatus; }
            set { _CheckBoxStatus = value; }
        }

        [DataMember]
        public string SrNo
        {
             get { return _SrNo; }
             set { _SrNo = value; }
        }

        [DataMember]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public string code
        {
            get { return _code; }
            set { _code = value; }
        }       

        [DataMember]
        public string assetcross
        {
            get { return _assetcross; }
            set { _assetcross = value; }
        }

        [DataMember]
        public string assetorder
        {
            get { return _assetorder; }
            set { _assetorder = value; }
        }

        [DataMember]
        public string asset1
        {
            get { return _asset1; }
            set { _asset1 = value; }
        }

        [DataMember]
        public string asset2
        {
            get { return _asset2; }
            set { _asset2 = value; }
        }

        [DataMember]
        public string rsd_bid_rate
        {
            get { return _rsd_bid_rate; }
            set { _rsd_bid_rate = value; }
        }

        [DataMember]
        public string rsd_mid_rate
        {
           get { return _rsd_mid_rate; }
           set { _rsd_mid_rate = value; }
        }
        
        [DataMember]
        public string rsd_ask_rate
        {
            get { return _rsd_ask_rate; }
            set { _rsd_ask_rate = value; }
        }

        [DataMember]
        public string rsd_updated_at
        {
            get { return _rsd_updated_at; }
            set { _rsd_updated_at = value; }
        }

        [DataMember]
        public string rsd_updated_by
        {
            get { return _rsd_updated_by; }
            set { _rsd_updated_by = value; }
        }
        
        

    }

}
