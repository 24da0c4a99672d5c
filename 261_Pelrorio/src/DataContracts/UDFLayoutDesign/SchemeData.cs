/*
 * Declares three data contracts for layout design. SchemeData and TemplateData each carry one flat
 * row of named values, and UCP_ApplicationStyle pairs a string with two 64-bit sizes. The classes
 * hold no logic and share no state; DataContractSerializer reads and writes them through their
 * public properties. Members with an explicit Order are written in that sequence. IsRequired =
 * true makes deserialization throw a SerializationException when an element is absent, instead of
 * leaving the property at its default.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UDFLayoutDesign
{
    /// <summary>
    /// All nine members are required and numbered 1 to 9. Inserting a property between existing
    /// ones would mean renumbering, which changes the element sequence in serialized output;
    /// appending with Order = 10 keeps the existing order.
    /// </summary>
    [DataContract]
    public class SchemeData
    {
         [DataMember(Order = 1, IsRequired = true)]
        public string Scheme_Alias { get; set; }

         /// <summary>
         /// Carried as Int32 here but as a string in TemplateData.Scheme_Code. Because the member
         /// is required, a missing element fails deserialization rather than yielding 0.
         /// </summary>
         [DataMember(Order = 2, IsRequired = true)]
        public Int32 Scheme_Code { get; set; }

         [DataMember(Order = 3, IsRequired = true)]
        public string Scheme_Name { get; set; }

         [DataMember(Order = 4, IsRequired = true)]
        public string Product_Name { get; set; }

         [DataMember(Order = 5, IsRequired = true)]
        public Int32 Product_Id { get; set; }

         [DataMember(Order = 6, IsRequired = true)]
        public string Product_Code { get; set; }

         [DataMember(Order = 7, IsRequired = true)]
        public string PC_Misc1 { get; set; }

         [DataMember(Order = 8, IsRequired = true)]
        public string Strategy_Prefix { get; set; }

         [DataMember(Order = 9, IsRequired = true)]
        public string Misc5 { get; set; }
        
    }

    /// <summary>
    /// No Order is given, so members serialize in ordinal name order: Application_Type, ColSize,
    /// RowSize. That matches the declaration order only by chance. None is required, so absent
    /// sizes deserialize as 0.
    /// </summary>
    [DataContract]
    public class UCP_ApplicationStyle
    {
        [DataMember]
        public string Application_Type { get; set; }

        [DataMember]
        public Int64 ColSize { get; set; }

        [DataMember]
        public Int64 RowSize { get; set; }
        
    }


    /// <summary>
    /// All 28 members are required and numbered 1 to 28 without gaps. Only Template_Id and
    /// Template_Asset_Class are Int32; every other member, including Max_Client_Legs and
    /// LayoutSequence, travels as text.
    /// </summary>
    [DataContract]
    public class TemplateData
    {
        [DataMember(Order = 1, IsRequired = true)]
        public Int32 Template_Id { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public string Template_Code { get; set; }

        [DataMember(Order = 3, IsRequired = true)]
        public string Template_Name { get; set; }

        [DataMember(Order = 4, IsRequired = true)]
        public string Misc1 { get; set; }

        [DataMember(Order = 5, IsRequired = true)]
        public Int32 Template_Asset_Class { get; set; }

        [DataMember(Order = 6, IsRequired = true)]
        public string Price_Yield_Calc_YN { get; set; }

        [DataMember(Order = 7, IsRequired = true)]
        public string Pricelist_YN { get; set; }

        [DataMember(Order = 8, IsRequired = true)]
        public string Beneficiary { get; set; }

        [DataMember(Order=9 , IsRequired = true)]
        public string UCP_CollaterExposure { get; set; }

        [DataMember(Order=10 , IsRequired = true)]
        public string Layout_Style { get; set; }

        [DataMember(Order=11 , IsRequired = true)]
        public string Layout_Size { get; set; }

        [DataMember(Order= 12 , IsRequired = true)]
        public string Hedging_Type { get; set; }

        [DataMember(Order=13 , IsRequired = true)]
        public string MarketBuy { get; set; }

        [DataMember(Order=14 , IsRequired = true)]
        public string MarketSell { get; set; }

        [DataMember(Order=15 , IsRequired = true)]
        public string ClientBuy { get; set; }

        [DataMember(Order=16 , IsRequired = true)]
        public string ClientSell { get; set; }

        [DataMember(Order=17 , IsRequired = true)]
        public string Product_FinderYN { get; set; }

        [DataMember(Order=18 , IsRequired = true)]
        public string MarketLeg { get; set; }

        [DataMember (Order = 19 , IsRequired = true)]
        public string ClientLeg { get; set; }

        [DataMember(Order=20 ,IsRequired = true)]
        public string Client_Only { get; set; }  

        [DataMember(Order=21 , IsRequired = true)]
        public string Max_Client_Legs { get; set; }

        [DataMember(Order= 22, IsRequired = true)]
        public string ShowClientGrid { get; set; }

        [DataMember(Order=23 ,IsRequired = true)]
        public string UCP_Schema { get; set; }

        [DataMember(Order=24, IsRequired = true)]
        public string UCP_TableName { get; set; }

        [DataMember(Order=25, IsRequired = true)]
        public string UCP_DbName { get; set; }

        [DataMember(Order=26, IsRequired = true)]
        public string Control_type { get; set; }

        [DataMember(Order=27, IsRequired = true)]
        public string LayoutSequence { get; set; }

        /// <summary>
        /// Last in the sequence, so a new member should take Order = 29 to leave the existing
        /// element order intact.
        /// </summary>
        [DataMember(Order = 28, IsRequired = true)]
        public string Scheme_Code { get; set; }
    }
}
