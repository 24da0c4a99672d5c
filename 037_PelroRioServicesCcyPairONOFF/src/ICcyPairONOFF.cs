/*
 * Declares the WCF contract the service implements and the classes its operations return. Each
 * operation returns an array of one result class, or a bool for the two writes. The
 * ServiceKnownType list registers List<T> of each result class, plus PelroRioServiceException,
 * with the serializer. Several property names repeat the column names or aliases of the DB layer's
 * queries, such as Deal_Count and Online_YN_Flag.
 */
using PelroRio.SVCLib.Core.Com;
using System.ServiceModel;
using System.Collections.Generic;
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.CcyPairONOFF
{
    /// <summary>
    /// Registers PelroRioServiceException and the list forms of the result classes as known types
    /// for every operation of this contract.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(PelroRioServiceException))]
    [ServiceKnownType(typeof(List<Currency>))]
    [ServiceKnownType(typeof(List<Product>))]
    [ServiceKnownType(typeof(List<DealCountDetails>))]
    [ServiceKnownType(typeof(List<DCExpandAllFunds>))]
    [ServiceKnownType(typeof(List<Share>))]
    [ServiceKnownType(typeof(List<DistinctSahres>))]
    [ServiceKnownType(typeof(List<ShareDetails>))]
    [ServiceKnownType(typeof(List<DealCount>))]
    [ServiceKnownType(typeof(List<ExpandAllExchange>))]
    [ServiceKnownType(typeof(List<price_Graph>))]
    [ServiceKnownType(typeof(List<HolidayList>))]
    [ServiceKnownType(typeof(List<sector_filter_types>))]
    [ServiceKnownType(typeof(List<sector_filter_expand>))]
    public interface ICcyPairONOFF
    {
        /// <summary>
        /// Per-day deal counts for one pair over the last seven days.
        /// </summary>
        [OperationContract]
        DealCountDetails[] DB_GetDealDetails(string CcyPair);


        /// <summary>
        /// FX pairs with their three status flags for one product and entity.
        /// </summary>
        [OperationContract]
        DCExpandAllFunds[] AllFunds(string ProductID, string EntityID);

        [OperationContract]
        Product[] AllProducts();

        [OperationContract]
        ExpandAllExchange[] AllExchanges();

        [OperationContract]
        Currency[] GetExchangeName();

        /// <summary>
        /// Distinct FX asset long names for one product.
        /// </summary>
        [OperationContract]
        Currency[] GetHeaderName(string ProductID);

        [OperationContract]
        HolidayList[] GetHolidayList();

        [OperationContract]
        Share[] GetShareName(string strExchange);

        [OperationContract]
        DistinctSahres[] GetDistinctShares(string strExchange);

        [OperationContract]
        ShareDetails[] Get_ProductInformation_Share(string strShare);

        /// <summary>
        /// Writes strPairStatus to the flag column chosen by strPairControl for one product, entity
        /// and pair.
        /// </summary>
        [OperationContract]
        bool Update_PairInfo(string strPairStatus, string strUpdatedBy, string strProductID, string strEntityID, string strCcyPair, string strPairControl);

        [OperationContract]
        DealCount[] GetDealCount(string Im_Id);

        [OperationContract]
        price_Graph[] pricegraph();



        /// <summary>
        /// Passes all four values as strings; the result is what the stored procedure call reports.
        /// </summary>
        [OperationContract]
        bool Insert_Share_Price(string strExchange, string strShare, string strPrice, string date);

        [OperationContract]
        sector_filter_types[] Sector_filterTypes();

        [OperationContract]
        sector_filter_expand[] Sector_filterExpand();

    }

    /// <summary>
    /// Used by both GetExchangeName and GetHeaderName. [DataContract] limits serialization to the
    /// DataMember properties.
    /// </summary>
    [DataContract]
    public class Currency
    {
        [DataMember(Order = 1)]
        public string LongName { get; set; }
    }

    /// <summary>
    /// The members match the three columns DB_AllProducts selects.
    /// </summary>
    [DataContract]
    public class Product
    {
        [DataMember(Order = 1)]
        public string Product_ID { get; set; }
        [DataMember(Order = 2)]
        public string Product_Name { get; set; }
        [DataMember(Order = 3)]
        public string Internal_Product_Class { get; set; }

    }

    /// <summary>
    /// COUNT, Trade_Date and Pair are the three columns of DB_GetDealDetails; Trade_Date arrives as
    /// the 'dd-mon-yyyy' text the SQL builds.
    /// </summary>
    public class DealCountDetails
    {
        [DataMember(Order = 1)]
        public string COUNT { get; set; }
        [DataMember(Order = 2)]
        public string Trade_Date { get; set; }
        [DataMember(Order = 3)]
        public string Pair { get; set; }
    }

    public class Share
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
        public string IM_ID { get; set; }

        [DataMember(Order = 6)]
        public string LongName { get; set; }

        [DataMember(Order = 7)]
        public string Deal_Count { get; set; }

    }

    public class DistinctSahres
    {

        [DataMember(Order = 1)]
        public string IM_Index_Code { get; set; }

        [DataMember(Order = 2)]
        public string IM_ID { get; set; }

        [DataMember(Order = 3)]
        public string Deal_Count { get; set; }

        [DataMember(Order = 4)]
        public string IH_Fixing_Value { get; set; }


        [DataMember(Order = 5)]
        public string IH_Fixing_Date { get; set; }


        [DataMember(Order = 6)]
        public string IM_Fixing_Current { get; set; }

    }

    /// <summary>
    /// Holds the one row DB_GetDealCount can return: the link id and its count of ua_note_master_id
    /// values.
    /// </summary>
    public class DealCount
    {
        [DataMember(Order = 1)]
        public string ua_link_id { get; set; }
        [DataMember(Order = 2)]
        public string Deal_Count { get; set; }
    }
    /// <summary>
    /// One holiday date per element, as text.
    /// </summary>
    public class HolidayList
    {
        [DataMember(Order = 1)]
        public string HolidayDate { get; set; }
    }


    /// <summary>
    /// Unlike most result classes, note_master_id and TokenID are int and Maturity_Date is
    /// DateTime.
    /// </summary>
    public class ShareDetails
    {
        [DataMember(Order = 1, Name = "note_master_id")]
        public int note_master_id { get; set; }


        [DataMember(Order = 2, Name = "Product_Name")]
        public string Product_Name { get; set; }


        [DataMember(Order = 3, Name = "Maturity_Date")]
        public DateTime Maturity_Date { get; set; }


        [DataMember(Order = 4, Name = "Currency")]
        public string Currency { get; set; }


        [DataMember(Order = 5, Name = "Asset")]
        public string Asset { get; set; }


        [DataMember(Order = 6, Name = "Active_YN_Flag")]
        public string Active_YN_Flag { get; set; }


        [DataMember(Order = 7, Name = "Verify_YN_Flag")]
        public string Verify_YN_Flag { get; set; }


        [DataMember(Order = 8, Name = "TokenID")]
        public int TokenID { get; set; }


    }
    /// <summary>
    /// Filled from USP_ExpandAll_Exchanges through the service's AllExchanges call.
    /// </summary>
    public class ExpandAllExchange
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

    /// <summary>
    /// The members match the select list of DB_AllFunds; the three flag values are '' where the
    /// database holds null.
    /// </summary>
    [DataContract]
    public class DCExpandAllFunds
    {
        [DataMember(Order = 1)]
        public string code { get; set; }

        [DataMember(Order = 2)]
        public string LongName { get; set; }

        [DataMember(Order = 3)]
        public string Online_YN_Flag { get; set; }

        [DataMember(Order = 4)]
        public string Delta_Hedge_YN { get; set; }

        [DataMember(Order = 5)]
        public string Option_Export_YN { get; set; }
    }
}
