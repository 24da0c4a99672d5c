/*
 * Defines the serializable shapes for saved filters, folders, factsheet documents, customer and
 * account lookups, display metadata, rating codes, fund lists, amount limits and filter metadata.
 * Each class is a logic-free set of auto-properties that DataContractSerializer writes under its
 * property names. Most members are strings, including values such as Cash_Bal, FontSize and
 * MinimumInitialInvestment, so any numeric meaning is applied by whatever reads them. The
 * exceptions are DGI_Image, typed as object; Get_Max_Values, whose members are all doubles; and
 * the nullable RFM_Sequence.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.RMW.DataContract
{
    [DataContract]
    public class GetSavedFilters
    {
        [DataMember]
        public string GF_Filter_Name { get; set; }
        /// <summary>
        /// The property name is also the element name on the wire, so its spelling here is part of
        /// the contract that clients read.
        /// </summary>
        [DataMember]
        public string GF_Filter_Cotent { get; set; }
    }
    [DataContract]
    public class GetFolders
    {
        [DataMember]
        public string PF_Folder_Name { get; set; }
    }
    [DataContract]
    public class GetFactsheet
    {
        /// <summary>
        /// Because DGI_Image is typed as object, the serializer writes the runtime type into the
        /// payload. Primitives such as byte[] and string work by default, but any other class would
        /// need to be declared as a known type, or serialization throws.
        /// </summary>
        [DataMember]
        public object DGI_Image { get; set; }
        
        [DataMember]
        public string DOC_TYPE { get; set; }

        [DataMember]
        public string DGT_ID { get; set; }

        [DataMember]
        public string Document_Output_Path { get; set; }

        [DataMember]
        public string Event_Code { get; set; }

    }
    [DataContract]
    public class GetCustomerDetails
    {
        [DataMember]
        public string AccountNo { get; set; }
        [DataMember]
        public string CIFNumber { get; set; }
        [DataMember]
        public string CustomerName { get; set; }
    }
    [DataContract]
    public class GetFacilityDescDetails
    {
        [DataMember]
        public string FacDesc { get; set; }
        [DataMember]
        public string SIRule { get; set; }
        [DataMember]
        public string AccountNo { get; set; }
    }
    [DataContract]
    public class GetFundBalanceAndHolding
    {
        [DataMember]
        public string Cash_Bal { get; set; }
        [DataMember]
        public string Current_Holdings { get; set; }
    }
    [DataContract]
    public class GetCustomerAccountDetails
    {
        [DataMember]
        public string AccountNo { get; set; }
    }
    /// <summary>
    /// Every member is a string, including FontSize, ClickableYN and NumberFormat, so no format or
    /// range is checked when these are deserialized.
    /// </summary>
    [DataContract]
    public class RMWMetadataFields
    {
        [DataMember]
        public string DesignLabelID { get; set; }
        [DataMember]
        public string FieldDisplayName { get; set; }
        [DataMember]
        public string FieldVisibleYN { get; set; }
        [DataMember]
        public string ForeColor { get; set; }
        [DataMember]
        public string BackColor { get; set; }
        [DataMember]
        public string FontName { get; set; }
        [DataMember]
        public string FontSize { get; set; }
        [DataMember]
        public string FontWeight { get; set; }
        [DataMember]
        public string TargetField { get; set; }
        [DataMember]
        public string FieldType { get; set; }
        [DataMember]
        public string FieldDataType { get; set; }
        [DataMember]
        public string TargetFieldValue { get; set; }
        [DataMember]
        public string FieldStyle { get; set; }
        [DataMember]
        public string BoldNumberBeforeDecimal_YN { get; set; }
        [DataMember]
        public string RoundBracketForLabel_YN { get; set; }
        [DataMember]
        public string TextAfterData { get; set; }
        [DataMember]
        public string ImagePath { get; set; }
        [DataMember]
        public string ImageExtension { get; set; }
        [DataMember]
        public string ImageFieldValue { get; set; }
        [DataMember]
        public string TemplateId { get; set; }
        [DataMember]
        public string ImageDataField { get; set; }
        [DataMember]
        public string VideoSource { get; set; }
        [DataMember]
        public string ClickableYN { get; set; }
        [DataMember]
        public string NumberFormat { get; set; }
        [DataMember]
        public string LayoutCode { get; set; }
        [DataMember]
        public string TemplateBackground { get; set; }

    }
    [DataContract]
    public class GetNotesPresent
    {
        [DataMember]
        public string CH_Misc1 { get; set; }
        [DataMember]
        public string CH_Misc2 { get; set; }

    }
    /// <summary>
    /// All bounds are non-nullable doubles. A bound that is not sent deserializes as 0, so an empty
    /// range reads as 0 to 0.
    /// </summary>
    [DataContract]
    public class Get_Max_Values
    {
        [DataMember]
        public double Min_Customer_Yield { get; set; }
        [DataMember]
        public double Max_Customer_Yield { get; set; }
        [DataMember]
        public double Min_Strike_Percentage { get; set; }
        [DataMember]
        public double Max_Strike_Percentage { get; set; }
        [DataMember]
        public double Min_Customer_Price { get; set; }
        [DataMember]
        public double Max_Customer_Price { get; set; }
        [DataMember]
        public double Min_Target_Coupon { get; set; }
        [DataMember]
        public double Max_Target_Coupon { get; set; }
        [DataMember]
        public double Min_Risk_Score { get; set; }
        [DataMember]
        public double Max_Risk_Score { get; set; }
        /// <summary>
        /// The bid and ask bounds list the maxima first and the minima after. Min_bid_Yield and
        /// Min_bid_Price use a lowercase b while Max_Bid_Yield and Max_Bid_Price do not, so each
        /// element name must be matched exactly.
        /// </summary>
        [DataMember]
        public double Max_Bid_Yield { get; set; }
        [DataMember]
        public double Max_Ask_Yield { get; set; }
        [DataMember]
        public double Max_Bid_Price { get; set; }
        [DataMember]
        public double Max_Ask_Price { get; set; }
        [DataMember]
        public double Max_LTV { get; set; }
        [DataMember]
        public double Max_LTV2 { get; set; }
        [DataMember]
        public double Min_bid_Yield { get; set; }
        [DataMember]
        public double Min_Ask_Yield { get; set; }
        [DataMember]
        public double Min_bid_Price { get; set; }
        [DataMember]
        public double Min_Ask_Price { get; set; }
        [DataMember]
        public double Min_LTV { get; set; }
        [DataMember]
        public double Min_LTV2 { get; set; }
    }
    /// <summary>
    /// Rating_Rank is a string, so ordering by it without parsing is textual, and "10" sorts before
    /// "9".
    /// </summary>
    [DataContract]
    public class GetRatingCodes
    {
        [DataMember]
        public string Rating_Code { get; set; }
        [DataMember]
        public string Rating_Rank { get; set; }

    }
    /// <summary>
    /// The members use lower camel case, so the wire elements are fundCode, fundName and fundCcy,
    /// unlike the Pascal-case elements elsewhere.
    /// </summary>
    [DataContract]
    public class DC_GetFundsDetails
    {
        [DataMember]
        public string fundCode { get; set; }
        [DataMember]
        public string fundName { get; set; }
        [DataMember]
        public string fundCcy { get; set; }
    }
    /// <summary>
    /// The minimums are strings. A client that compares an entered amount against them must parse
    /// them first, because as text "1000" sorts before "500".
    /// </summary>
    [DataContract]
    public class DC_GetAmountValidationFields
    {
        [DataMember]
        public string MinimumSIPInstallment { get; set; }
        [DataMember]
        public string MinimumSWPInstallment { get; set; }
        [DataMember]
        public string MinimumInitialInvestment { get; set; }
        [DataMember]
        public string MinimumSubsequentInvestment { get; set; }
    }
    [DataContract]
    public class DC_GetRMWFiltersMetadataFields
    {
        [DataMember]
        public string RFM_Visible_YN { get; set; }
        [DataMember]
        public string RFM_Target_Field { get; set; }
        [DataMember]
        public string RFM_Display_Name { get; set; }
        [DataMember]
        public string RFM_Filter_Name { get; set; }
        [DataMember]
        public string RFM_Target_Function { get; set; }
        [DataMember]
        public string RFM_Search_By { get; set; }
        [DataMember]
        public string RFM_Search_By_ValueField { get; set; }
        [DataMember]
        public string RFM_Comparator { get; set; }
        [DataMember]
        public string RFM_Default_Min_Val { get; set; }
        [DataMember]
        public string RFM_Default_Max_Val { get; set; }
        /// <summary>
        /// RFM_Sequence is the only nullable numeric member in the file. A null sequence serializes
        /// as nil, so any code that sorts on it must decide where null entries go.
        /// </summary>
        [DataMember]
        public Nullable<int> RFM_Sequence { get; set; }
    }
}
