/*
 * Defines the WCF data contracts for the RMW service. These are plain property bags, and
 * DataContractSerializer reads and writes only the properties marked [DataMember], so a property
 * without that attribute never crosses the wire. Several of these classes are parameter or return
 * types of IRMW operations, such as Workbench_filter_details, the three RMW_*_Filter maps,
 * GetBusinessDate and UserGrpID. Nearly every member is a string, so the contracts enforce no
 * numeric, date or flag format. Where no Order is given, members are serialized in ordinal name
 * order, not in declaration order.
 */
using System.Web;
using System.Runtime.Serialization;

namespace PelroRio.Services.RMW.DataContract
{
    /// <summary>
    /// Carries the same values as the separate parameters of IRMW.Save_ProductToFolders, plus
    /// ListType. No Order is set, so the members go on the wire as CustomerID, EntityID,
    /// FolderName, ListType, NoteMasterID, User.
    /// </summary>
    [DataContract]
    public class Save_ProductToFoldersAPIRequest
    {
        [DataMember]
        public string FolderName { get; set; }
        [DataMember]
        public string NoteMasterID { get; set; }
        [DataMember]
        public string CustomerID { get; set; }
        [DataMember]
        public string EntityID { get; set; }
        [DataMember]
        public string User { get; set; }
        [DataMember]
        public string ListType { get; set; }
    }

    [DataContract]
    public class Save_ProductToFoldersAPIResponse
    {
        [DataMember]
        public bool Status { get; set; }
        [DataMember]
        public string Remark { get; set; }
    }
    [DataContract]
    public class PelroRio_Bonds_Uploaded_Bond_Data
    {

        /// <summary>
        /// DGT_ID and AUG_Button_ID are the only long members in this file. Created_At is a string,
        /// so a timestamp arrives in whatever text form the sender writes.
        /// </summary>
        [DataMember]
        public long DGT_ID { get; set; }

        [DataMember]
        public string Note_Ref_ID { get; set; }

        [DataMember]
        public string Event_Code { get; set; }

        [DataMember]
        public string Document_Output_Path { get; set; }

        [DataMember]
        public string Product_Code { get; set; }

        [DataMember]
        public string Created_By { get; set; }

        [DataMember]
        public string Created_At { get; set; }
    }
    [DataContract]
    public class Get_Uploaded_Bond_Data_API_Request
    {
        [DataMember]
        public string NoteMasterID { get; set; }
        /// <summary>
        /// The wire element takes the property name exactly as written, so a payload must spell it
        /// isin in lower case.
        /// </summary>
        [DataMember]
        public string isin { get; set; }
    }
    /// <summary>
    /// Returned as an array by IRMW.GetWorkbenchfilter_details. Element names keep their mixed
    /// casing exactly: Filter_Criteria, where_condition and remark.
    /// </summary>
    [DataContract]
    public class Workbench_filter_details
    {
        [DataMember]
        public string Filter_Criteria { get; set; }
        [DataMember]
        public string where_condition { get; set; }
        [DataMember]
        public string remark { get; set; }
    }
    [DataContract]
    public class PelroRioGenericRMW_FilterRequestDTO
    {
        /// <summary>
        /// Order 1 and 2 place the header before the request body. Ordinal name order would also
        /// put PelroRioRequestHeader first, but the attributes keep that order fixed if either
        /// member is renamed.
        /// </summary>
        [DataMember(Order = 1)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }
        [DataMember(Order = 2)]
        public RMWGeneric_FilterRequestDTO RMWGeneric_filter_Request { get; set; }
    }
    [DataContract]
    public class RMWGeneric_FilterRequestDTO
    {
        [DataMember]
        public string filter_text { get; set; }
        [DataMember]
        public string template_code { get; set; }
        [DataMember]
        public string folder_name { get; set; }
        [DataMember]
        public string ListType { get; set; }
        /// <summary>
        /// page_no and no_of_records travel as text, for example "2" and "50". Serialization does
        /// not reject an empty or non-numeric value.
        /// </summary>
        [DataMember]
        public string page_no { get; set; }
        [DataMember]
        public string no_of_records { get; set; }
        [DataMember]
        public string Template_Name { get; set; }
        [DataMember]
        public string TrancheYN { get; set; }
    }
    /// <summary>
    /// Row type returned by IRMW.Get_FilterTemplateMap. Its four members match the WTM_ID and
    /// template name, code and keyword parameters of Insert_update_FilterTemplateMap.
    /// </summary>
    [DataContract]
    public class RMW_TemplateMap_Filter
    {
        [DataMember]
        public string WTM_ID { get; set; }
        [DataMember]
        public string WTM_Template_Name { get; set; }
        [DataMember]
        public string WTM_Template_Code { get; set; }
        [DataMember]
        public string WTM_Template_Keywords { get; set; }
    }
    /// <summary>
    /// Row type returned by IRMW.Get_FilterFieldsMap. ID, Filter_Name, Filter_Keywords and
    /// Filter_Type match the parameters of Insert_update_FilterFieldsMap.
    /// </summary>
    [DataContract]
    public class RMW_FieldsMap_Filter
    {
        [DataMember]
        public string ID { get; set; }
        [DataMember]
        public string Filter_Name { get; set; }
        [DataMember]
        public string Filter_Keywords { get; set; }
        [DataMember]
        public string Filter_Type { get; set; }
    }
    /// <summary>
    /// Row type returned by IRMW.Get_FilterTemplateFieldsMap, and passed as a whole to
    /// Insert_update_FilterTemplateFieldsMap. All 40 members are strings, including prices, yields,
    /// ratings and barrier levels, so any text passes serialization.
    /// </summary>
    [DataContract]
    public class RMW_TemplateFieldsMap_Filter
    {
        [DataMember]
        public string ID { get; set; }
        [DataMember]
        public string Template_name { get; set; }
        [DataMember]
        public string Template_code { get; set; }
        [DataMember]
        public string Ccy { get; set; }
        [DataMember]
        public string Asset_Class { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string ISIN { get; set; }
        [DataMember]
        public string Annual_Mgmt_Fee { get; set; }
        [DataMember]
        public string Entry_Load { get; set; }
        [DataMember]
        public string Risk_Score { get; set; }
        [DataMember]
        public string Min_Initial_Inv { get; set; }
        [DataMember]
        public string LTV { get; set; }
        [DataMember]
        public string Issuer { get; set; }
        [DataMember]
        public string Bid_YTM { get; set; }
        [DataMember]
        public string Ask_YTM { get; set; }
        [DataMember]
        public string Bid_Price { get; set; }
        [DataMember]
        public string Ask_Price { get; set; }
        [DataMember]
        public string Maturity_Date { get; set; }
        [DataMember]
        public string Coupon { get; set; }
        [DataMember]
        public string SP_Rating { get; set; }
        [DataMember]
        public string Moody_Rating { get; set; }
        [DataMember]
        public string Fitch_Rating { get; set; }
        [DataMember]
        public string Floor { get; set; }
        [DataMember]
        public string Cap { get; set; }
        [DataMember]
        public string Upfront { get; set; }
        [DataMember]
        public string Primary { get; set; }
        [DataMember]
        public string Secondary { get; set; }
        [DataMember]
        public string Underlying { get; set; }
        [DataMember]
        public string Ticker { get; set; }
        [DataMember]
        public string Exchange { get; set; }
        [DataMember]
        public string Tenor { get; set; }
        [DataMember]
        public string Recovery_Rate { get; set; }
        [DataMember]
        public string CDS_Premium_Rate { get; set; }
        [DataMember]
        public string Issuer_Price { get; set; }
        [DataMember]
        public string KO_Barrier { get; set; }
        [DataMember]
        public string KI_Level { get; set; }
        [DataMember]
        public string Strike { get; set; }
        [DataMember]
        public string Buffer_Level { get; set; }
        [DataMember]
        public string Participation { get; set; }
        [DataMember]
        public string Note_Price { get; set; }
    }
    /// <summary>
    /// Returned as an array by IRMW.GetBusinessDate. The contract sets no date format.
    /// </summary>
    [DataContract]
    public class GetBusinessDate
    {
        [DataMember]
        public string BusinessDate { get; set; }
    }

    [DataContract]
    public class GetRMWTemplatesList
    {
        [DataMember]
        public string Template_Name { get; set; }
        [DataMember]
        public string Template_Id { get; set; }
    }

    [DataContract]
    public class GetCustomerRiskRating
    {
        [DataMember]
        public string RiskRating { get; set; }
    }
    /// <summary>
    /// Row type returned by IRMW.GetPRRAllocationData. XAxisMember is a string label, and Holdings
    /// and UnRealizedPnL are the only double members in this file.
    /// </summary>
    [DataContract]
    public class GetPRRAllocation
    {

        [DataMember]
        public string XAxisMember { get; set; }

        [DataMember]
        public double Holdings { get; set; }

        [DataMember]
        public double UnRealizedPnL { get; set; }

    }

    [DataContract]
    public class GetProductWatchNMDetails
    {
        [DataMember]
        public string Product_Name { get; set; }

        [DataMember]
        public string CurrentPrice { get; set; }
    }
    /// <summary>
    /// Orders 1 to 4 keep declaration order on the wire: customer, folder, note, list type. Without
    /// them, ordinal name order would give PFD_Customer_ID, PFD_List_Type, PFD_Note_Master_ID,
    /// PF_Folder_Name, because 'D' sorts before '_'.
    /// </summary>
    [DataContract]
    public class FetchFolderDetails
    {
        [DataMember(Order = 1)]
        public string PFD_Customer_ID { get; set; }

        [DataMember(Order = 2)]
        public string PF_Folder_Name { get; set; }

        [DataMember(Order = 3)]
        public string PFD_Note_Master_ID { get; set; }

        [DataMember(Order = 4)]
        public string PFD_List_Type { get; set; }
    }
    /// <summary>
    /// The button id is a long but the group id is a string, so the same number is typed
    /// differently in the two members.
    /// </summary>
    [DataContract]
    public class AUGMap
    {
        [DataMember]
        public long AUG_Button_ID { get; set; }

        [DataMember]
        public string AUG_Group_ID { get; set; }

    }
    /// <summary>
    /// Passed as an array to IRMW.Insert_ActionLink_UsersMap.
    /// </summary>
    [DataContract]
    public class UserGrpID
    {
        [DataMember]
        public string Group_ID { get; set; }

    }
    /// <summary>
    /// Returned as an array by IRMW.Get_QueueStatus.
    /// </summary>
    [DataContract]
    public class QueueStatus
    {
        [DataMember]
        public string QueueName { get; set; }
    }
}
