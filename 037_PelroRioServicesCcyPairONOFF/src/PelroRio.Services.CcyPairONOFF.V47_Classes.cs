using System;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Runtime.ExceptionServices;
#region << Dto Definitions >>
namespace PelroRio.Services.CcyPairONOFF
{
    [DataContract]
    public class UCP_ClosingPriceInsert_SummaryDTO
    {
        /// <summary>
        /// The wire name differs from the property name, so clients see "IM_Index_Code" and not
        /// UMCS_ID. Renaming the property leaves the contract intact, but changing Name breaks
        /// existing clients.
        /// </summary>
        [DataMember(Order = 1, Name = "IM_Index_Code")]
        public long UMCS_ID { get; set; }

        /// <summary>
        /// Serialized as "IM_Fixing_Current" even though the property is named UMCS_Report_Type.
        /// </summary>
        [DataMember(Order = 2, Name = "IM_Fixing_Current")]
        public string UMCS_Report_Type { get; set; }

        /// <summary>
        /// Order fixes where each member sits in the serialized output. Keep the numbers unique and
        /// stable within each contract.
        /// </summary>
        [DataMember(Order = 3, Name = "IM_Fixing_Date_Time")]
        public DateTime IM_Fixing_Date_Time { get; set; }
    }

    /// <summary>
    /// Every field is a string, so quotes and timestamps cross the wire as text and the caller must
    /// parse them.
    /// </summary>
    [DataContract]
    public class price_Graph
    {
        [DataMember(Order = 1)]
        public string id { get; set; }
        [DataMember(Order = 2)]
        public string blbEQID { get; set; }
        [DataMember(Order = 3)]
        public string paircode_Audit { get; set; }
        [DataMember(Order = 4)]
        public string spotbidquote_Audit { get; set; }
        [DataMember(Order = 5)]
        public string spotaskquote_Audit { get; set; }
        [DataMember(Order = 6)]
        public string updatedat { get; set; }
        [DataMember(Order = 7)]
        public string feedsource_Audit { get; set; }
        [DataMember(Order = 8)]
        public string feedcode_Audit { get; set; }
        [DataMember(Order = 9)]
        public string FeedCcy_Audit { get; set; }
    }

    [DataContract]
    public class sector_filter_types
    {
        [DataMember(Order = 1)]
        public string industry_sector { get; set; }        
    }

    /// <summary>
    /// This is one row of the sector view. Numeric values such as Deal_Count and the quotes are
    /// carried as strings.
    /// </summary>
    [DataContract]
    public class sector_filter_expand
    {
        
        [DataMember(Order = 1)]
        public string SettlementMode { get; set; }

        [DataMember(Order = 2)]
        public string IM_Index_Code { get; set; }
      
       [DataMember(Order = 3)]
        public string IH_Fixing_Value { get; set; }       
        
        [DataMember(Order = 4)]
        public string IH_Fixing_Date { get; set; }    

        [DataMember(Order = 5)]
        public string Deal_Count { get; set; }

        [DataMember(Order = 6)]
        public string LongName { get; set; }

        [DataMember(Order = 7)]
        public string spotbidquote { get; set; }

        [DataMember(Order = 8)]
        public string spotaskquote { get; set; }

        [DataMember(Order = 9)]
        public string id { get; set; }

        [DataMember(Order = 10)]
        public string industry_sector { get; set; }
    }

}
#endregion
#region << Service Contract >>
// A repeat of ICcyPairONOFF.cs's contract, which has GetExchangeName too and which the service implements: out of the build.
#if REPEAT_OF_ICcyPairONOFF
namespace PelroRio.Services.CcyPairONOFF
{
    /// <summary>
    /// Each method marked OperationContract is exposed by the endpoint. Renaming a method or
    /// changing its parameters changes the contract that clients depend on.
    /// </summary>
    [ServiceContract]
    public interface ICcyPairONOFF
    {
        [OperationContract]
        Currency[] GetHeaderName(string ProductID);

        [OperationContract]
        Product[] AllProducts();

        /// <summary>
        /// Every input, including the status and control flags, arrives as a string. The bool
        /// return is the only success signal the caller receives.
        /// </summary>
        [OperationContract]
        bool Update_PairInfo(string strPairStatus, string strUpdatedBy, string strProductID, string strEntityID, string strCcyPair, string strPairControl);

        [OperationContract]
        DealCountDetails[] DB_GetDealDetails(string CcyPair);

        [OperationContract]
        Share[] GetShareName(string strExchange);

        [OperationContract]
        DistinctSahres[] GetDistinctShares(string strShare);

        [OperationContract]
        DealCount[] GetDealCount(string Im_Id);

        [OperationContract]
        ShareDetails[] Get_ProductInformation_Share(string strShare);

        /// <summary>
        /// The price and date arrive as text, so any parsing happens on the service side.
        /// </summary>
        [OperationContract]
        bool Insert_Share_Price(string strExchange, string strShare, string strPrice, string date);

        [OperationContract]
        ExpandAllExchange[] AllExchanges();

        [OperationContract]
        DCExpandAllFunds[] AllFunds(string ProductID, string EntityID);

        [OperationContract]
        price_Graph[] pricegraph();

        [OperationContract]
        sector_filter_types[] Sector_filterTypes();

        [OperationContract]
        sector_filter_expand[] Sector_filterExpand();

        [OperationContract]
        HolidayList[] GetHolidayList();
    }

  


}
#endif
#endregion
