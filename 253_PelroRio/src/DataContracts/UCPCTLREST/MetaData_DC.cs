using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace PelroRio.DataContracts.UCPCTLREST
{
    #region [Entity Data Mapping]
    /// <summary>
    /// Data Contract for Entity Details of UCP.
    /// </summary>
    [DataContract]
    public class EntityData
    {
        /// <summary>
        /// This property is used to get and set the EntityID  
        /// </summary>
        [DataMember(Order = 1, IsRequired = true)]
        public int Entity_ID { get; set; }
       

        /// <summary>
        ///This property is used to get and set the EntityName
        /// </summary>
        [DataMember(Order = 2, IsRequired = true)]
        public string Entity_Name { get; set; }
       
    }
    #endregion

    #region ProductClass Data Mapping
    /// <summary>
    /// Data Contract for ProductClass Details of UCP.
    /// </summary>
    [DataContract]
    public class ProductClassData
    {
        /// <summary>
        /// This property is used to get and set the ProductName
        /// </summary>
        [DataMember(Order = 1, IsRequired = true)]
        public string Product_Name { get; set; }

        /// <summary>
        /// This property is used to get and set the Product_Id
        /// </summary>
        [DataMember(Order = 2, IsRequired = true)]
        public string Product_Id { get; set; }
    }
    #endregion

    #region Scheme Data Mapping
    /// <summary>
    /// Data Contract for Scheme Details of UCP.
    /// </summary>
    [DataContract]
    public class SchemeData
    {
       /// <summary>
       /// This property is used to get and set the Scheme_Alias
       /// </summary>
        [DataMember(Order = 1, IsRequired = true)]
        public string Scheme_Alias { get; set; }
       
        /// <summary>
        /// This property is used to get and set the Scheme_Code
        /// </summary>
        [DataMember(Order = 2, IsRequired = true)]
        public int Scheme_Code { get; set; }

       /// <summary>
       /// This property is used to get and set the Scheme_Name
       /// </summary>
        [DataMember(Order = 3, IsRequired = true)]
        public string Scheme_Name { get; set; }

       /// <summary>
       /// This property is used to get and set the Product_Name
       /// </summary>
        [DataMember(Order = 4, IsRequired = true)]
        public string Product_Name { get; set; }

        /// <summary>
        /// This property is used to get and set the Product_Id
        /// </summary>
        [DataMember(Order = 5, IsRequired = true)]
        public int Product_Id { get; set; }

        /// <summary>
        /// This property is used to get and set the ProductCode
        /// </summary>
        [DataMember(Order = 6, IsRequired = true)]
        public string Product_Code { get; set; }

        /// <summary>
        /// This property is used to get and set the PC_Misc1
        /// </summary>
        [DataMember(Order = 7, IsRequired = true)]
        public string PC_Misc1 { get; set; }

        /// <summary>
        /// This property is used to get and set the StrategyPrefix
        /// </summary>
        [DataMember(Order = 8, IsRequired = true)]
        public string Strategy_Prefix { get; set; }

       /// <summary>
       /// This property is used to get and set the Misc5
       /// </summary>
        [DataMember(Order = 9, IsRequired = true)]
        public string Misc5 { get; set; }
    }
    #endregion

    #region Template Data Mapping
    /// <summary>
    /// Data Contract for Template Details of UCP.
    /// </summary>
        [DataContract]
    public class TemplateData
    {
        /// <summary>
        /// This property is used to get and set the Template_ID
        /// </summary>
        [DataMember(Order = 1, IsRequired = true)]
        public int  Template_Id { get; set; }

        /// <summary>
        /// This property is used to get and set the Template_Code
        /// </summary>
        [DataMember(Order = 2, IsRequired = true)]
        public string Template_Code { get; set; }
       
        /// <summary>
        /// This property is used to get and set the Template_Name
        /// </summary>
        [DataMember(Order = 3, IsRequired = true)]
        public string Template_Name { get; set; }
       
        /// <summary>
        /// This property is used to get and set the Misc1 
        /// </summary>
        [DataMember(Order = 4, IsRequired = true)]
        public string Misc1 { get; set; }
       
        /// <summary>
        /// This property is used to get and set the Template_Asset_Class
        /// </summary>
        [DataMember(Order = 5, IsRequired = true)]
        public string Template_Asset_Class { get; set; }
       
        /// <summary>
        /// This property is used to get and set the PriceYieldCalcYN
        /// </summary>
        [DataMember(Order = 6 ,IsRequired = true)]
        public string Price_Yield_Calc_YN { get; set; }
       
        /// <summary>
        /// This property is used to get and set the PriceListYN
        /// </summary>
        [DataMember(Order = 7 ,IsRequired = true)]
        public string Pricelist_YN { get; set; }
       
        /// <summary>
        /// This property is used to get and set the Beneficiary
        /// </summary>
        [DataMember(Order = 8 ,IsRequired = true)]
        public string Beneficiary { get; set; }
       
        /// <summary>
        /// This property is used to get and set the UCPCollaterExposure
        /// </summary>
        [DataMember(Order = 9 ,IsRequired = true)]
        public string UCP_CollaterExposure { get; set; }
       
        /// <summary>
        /// This property is used to get and set the LayoutStyle
        /// </summary>
        [DataMember(Order = 10 ,IsRequired = true)]
        public string Layout_Style { get; set; }
       
        /// <summary>
        /// This property is used to get and set the LayoutSize
        /// </summary>
        [DataMember(Order = 11 ,IsRequired = true)]
        public string Layout_Size { get; set; }
       
        /// <summary>
        /// This property is used to get and set the HedgingType 
        /// </summary>
        [DataMember(Order = 12 ,IsRequired = true)]
        public string Hedging_Type { get; set; }
        
        /// <summary>
        /// This property is used to get and set the MarketBuy
        /// </summary>
        [DataMember(Order = 13 ,IsRequired = true)]
        public string MarketBuy { get; set; }
        
        /// <summary>
        /// This property is used to get and set the MarketSell
        /// </summary>
        [DataMember(Order = 14 ,IsRequired = true)]
        public string MarketSell { get; set; }
        
        /// <summary>
        /// This property is used to get and set the ClientBuy
        /// </summary>
        [DataMember(Order = 15 ,IsRequired = true)]
        public string ClientBuy { get; set; }
        
        /// <summary>
        /// This property is used to get and set the ClientSell
        /// </summary>
        [DataMember(Order = 16 ,IsRequired = true)]
        public string ClientSell { get; set; }
        
        /// <summary>
        /// This property is used to get and set the ProductFinderYN
        /// </summary>
        [DataMember(Order = 17 ,IsRequired = true)]
        public string Product_FinderYN { get; set; }
        
        /// <summary>
        /// This property is used to get and set the MarketLeg
        /// </summary>
        [DataMember(Order = 18 ,IsRequired = true)]
        public string MarketLeg { get; set; }
        
        /// <summary>
        /// This property is used to get and set the ClientLeg
        /// </summary>
        [DataMember(Order = 19 ,IsRequired = true)]
        public string ClientLeg { get; set; }
        
        /// <summary>
        /// This property is used to get and set the ClientOnly
        /// </summary>
        [DataMember(Order = 20 ,IsRequired = true)]
        public string Client_Only { get; set; }
        
        /// <summary>
        /// This property is used to get and set the MaxClientLegs
        /// </summary>
        [DataMember(Order = 21 ,IsRequired = true)]
        public string Max_Client_Legs { get; set; }
        
        /// <summary>
        /// This property is used to get and set the ShowClientGrid
        /// </summary>
        [DataMember(Order = 22 ,IsRequired = true)]
        public string ShowClientGrid { get; set; }
        
        /// <summary>
        /// This property is used to get and set the UCPSchema 
        /// </summary>
        [DataMember(Order = 23 ,IsRequired = true)]
        public string UCP_Schema { get; set; }
        
        /// <summary>
        /// This property is used to get and set the UCPTableName
        /// </summary>
        [DataMember(Order = 24 ,IsRequired = true)]
        public string UCP_TableName { get; set; }
        
        /// <summary>
        /// This property is used to get and set the UCPDbName
        /// </summary>
        [DataMember(Order = 25 ,IsRequired = true)]
        public string UCP_DbName { get; set; }
        
        /// <summary>
        /// This property is used to get and set the Control_type
        /// </summary>
        [DataMember(Order = 26 ,IsRequired = true)]
        public string Control_type { get; set; }

        /// <summary>
        /// This property is used to get and set the LayoutSequence
        /// </summary>

        [DataMember(Order = 27, IsRequired = true)]
        public string LayoutSequence { get; set; }
    }
    #endregion

    #region SubTemplateData Mapping
    /// <summary>
    /// Data Contract for SubTemplate Details of UCP.
    /// </summary>
    [DataContract]
    public class SubTemplateData
    {
        /// <summary>
        /// This property is used to get and set the TOM_SubTemplate_LongName
        /// </summary>
        [DataMember(Order = 1, IsRequired = true)]
        public string TOM_SubTemplate_LongName { get; set; }
      
        /// <summary>
        /// This property is used to get and set the Tom_ID
        /// </summary>
        [DataMember(Order = 2, IsRequired = true)]
        public int TOM_ID { get; set; }

    }
    #endregion

    #region FunctionData Mapping
    /// <summary>
    /// Data Contract for Function Details of UCP.
    /// </summary>
    [DataContract]
    public class FunctionData
    {

        /// <summary>
        /// This property is used to get and set the UFD_Template_ID
        /// </summary>
        [DataMember(Order = 1, IsRequired = true)]
        public string UFD_Template_ID { get; set; }
     
        /// <summary>
        /// This property is used to get and set the UFD_Function_TYpe
        /// </summary>
        [DataMember(Order = 2, IsRequired = true)]
        public string UFD_Function_TYpe { get; set; }
     
        /// <summary>
        /// This property is used to get and set the FunctionName
        /// </summary>
        [DataMember(Order = 3, IsRequired = true)]
        public string UFD_Function_Name { get; set; }
      
       /// <summary>
        /// This property is used to get and set the UFD_Function_Output_Form 
       /// </summary>
        [DataMember(Order = 4, IsRequired = true)]
        public string UFD_Function_Output_Form { get; set; }

        /// <summary>
        /// This property is used to get and set the UFD_Target_Field
        /// </summary>
        [DataMember(Order = 5, IsRequired = true)]
        public string UFD_Target_Field { get; set; }
        
        /// <summary>
        /// This property is used to get and set the UFD_DB_Name
        /// </summary>
        [DataMember(Order = 6, IsRequired = true)]
        public string UFD_DB_Name { get; set; }
        
        /// <summary>
        /// This property is used to get and set the UFD_Class_Name
        /// </summary>
        [DataMember(Order = 7, IsRequired = true)]
        public string UFD_Class_Name { get; set; }
       
        /// <summary>
        /// This property is used to get and set the Event
        /// </summary>
        [DataMember(Order = 8, IsRequired = true)]
        public string Event { get; set; }
       
        /// <summary>
        /// This property is used to get and set the UFD_CSV_Input
        /// </summary>
        [DataMember(Order = 9, IsRequired = true)]
        public string UFD_CSV_Input { get; set; }

        /// <summary>
        /// This property is used to get and set the UFD_Tab_Name
        /// </summary>
        [DataMember(Order = 10, IsRequired = true)]
        public string UFD_Tab_Name { get; set; }

        /// <summary>
        /// This property is used to get and set the UFD_Tab_Type
        /// </summary>
        [DataMember(Order = 11, IsRequired = true)]
        public string UFD_Tab_Type { get; set; }
        /// <summary>
        /// This property is used to get and set the FunctionMode
        /// </summary>
        [DataMember(Order = 12, IsRequired = true)]
        public string FunctionMode { get; set; }

        /// <summary>
        /// Y/N style flag carried as a string. The contract does not restrict it to those values.
        /// </summary>
        [DataMember(Order = 13, IsRequired = true)]
        public string UFD_Cascade_YN { get; set; }
        [DataMember(Order = 14, IsRequired = true)]
        public string Tab_Type { get; set; }
        [DataMember(Order = 15, IsRequired = true)]
        public string Function_Execution { get; set; }
        /// <summary>
        /// Arrives as an array. IsRequired demands the element be present, but it may still be
        /// empty.
        /// </summary>
        [DataMember(Order = 16, IsRequired = true)]
        public string[] UFD_Remote_Acnt_LogIN { get; set; }
        [DataMember(Order = 17, IsRequired = true)]
        public string Restrict_WFL_Button { get; set; }
        [DataMember(Order = 18, IsRequired = true)]
        public string Priority { get; set; }
        /// <summary>
        /// Int64 where the other ids are int. Narrowing it would fail on values above
        /// Int32.MaxValue.
        /// </summary>
        [DataMember(Order = 19, IsRequired = true)]
        public Int64 UFD_ID { get; set;}

        /// <summary>
        /// Also a string flag. Its values are interpreted by the consumer.
        /// </summary>
        [DataMember(Order = 20, IsRequired = true)]
        public string UFD_cacheYN { get; set; }
    }
    #endregion

    #region InterSectionMapping Data Mapping
    /// <summary>
    /// Data Contract for InterSectionMapping Details of UCP.
    /// </summary>
    [DataContract]
    public class InterSectionMapping
    {
        /// <summary>
        /// This property is used to get and set the Inter_ID 
        /// </summary>
        [DataMember(Order = 1, IsRequired = true)]
        public int Inter_ID { get; set; }
     
        /// <summary>
        /// This property is used to get and set the Intersection_Field
        /// </summary>
        [DataMember(Order = 2, IsRequired = true)]
        public string Intersection_Field { get; set; }
       
        /// <summary>
        /// This property is used to get and set the UCPCloneField
        /// </summary>
        [DataMember(Order = 3, IsRequired = true)]
        public string UCP_Clone_Field { get; set; }
      
        /// <summary>
        /// This property is used to get and set the TemplateID
        /// </summary>
        [DataMember(Order = 4, IsRequired = true)]
        public int Template_ID { get; set; }

        
        /// <summary>
        /// This property is used to get and set the UCPCloneSum
        /// </summary>
        [DataMember(Order = 5, IsRequired = true)]
        public string UCP_Clone_Sum { get; set; }
        
        /// <summary>
        /// This property is used to get and set the UCPCloneCount
        /// </summary>
        [DataMember(Order = 6, IsRequired = true)]
        public int UCP_Clone_Count { get; set; }
       
        /// <summary>
        /// This property is used to get and set the UCPFieldDir
        /// </summary>
        [DataMember(Order = 7, IsRequired = true)]
        public string UCP_Field_Dir { get; set; }
       
        /// <summary>
        /// This property is used to get and set the UCPSumDir
        /// </summary>
        [DataMember(Order = 8, IsRequired = true)]
        public string UCP_Sum_Dir { get; set; }
       
        /// <summary>
        /// This property is used to get and set the UCPCountDir
        /// </summary>
        [DataMember(Order = 9, IsRequired = true)]
        public string UCP_Count_Dir { get; set; }
        
        /// <summary>
        /// This property is used to get and set the DealDirection
        /// </summary>
        [DataMember(Order = 10, IsRequired = true)]
        public string DealDirection { get; set; }
        
        /// <summary>
        /// This property is used to get and set the FieldVisibleYN
        /// </summary>
        [DataMember(Order = 11, IsRequired = true)]
        public string Field_Visible_YN { get; set; }
     
       /// <summary>
        /// This property is used to get and set the Misc1 
       /// </summary>
        [DataMember(Order = 12, IsRequired = true)]
        public string Misc1 { get; set; }
        
        /// <summary>
        /// This property is used to get and set the Misc2 
        /// </summary>
        [DataMember(Order = 13, IsRequired = true)]
        public string Misc2 { get; set; }
      
      /// <summary>
        /// This property is used to get and set the Misc3 
      /// </summary>
        [DataMember(Order = 14, IsRequired = true)]
        public string Misc3 { get; set; }

        /// <summary>
        /// This property is used to get and set the Misc4 
        /// </summary>
        [DataMember(Order = 15, IsRequired = true)]
        public string Misc4 { get; set; }

        /// <summary>
        /// This property is used to get and set the Misc5 
        /// </summary>
        [DataMember(Order = 16, IsRequired = true)]
        public string Misc5 { get; set; }

        /// <summary>
        /// This property is used to get and set the Active_YN 
        /// </summary>
        [DataMember(Order = 17, IsRequired = true)]
        public string Active_YN { get; set; }
      
        /// <summary>
        /// This property is used to get and set the Application 
        /// </summary>
        [DataMember(Order = 18, IsRequired = true)]
        public string Application { get; set; }
    
        /// <summary>
        /// This property is used to get and set the Cascade_YN 
        /// </summary>
        [DataMember(Order = 19, IsRequired = true)]
        public string Cascade_YN { get; set; }

        /// <summary>
        /// Required like every member here. A payload without it fails to deserialize rather than
        /// defaulting.
        /// </summary>
        [DataMember(Order = 20, IsRequired = true)]
        public string UCPMode { get; set; }
    }
    #endregion

    #region CustGridDynamicColumn Data Mapping
    /// <summary>
    /// Describes one dynamic grid column. Every member is IsRequired, so a payload missing any of
    /// the fifteen elements is rejected during deserialization.
    /// </summary>
    [DataContract]
    public class CustGridDynamicColumnDetails
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string DisplayName { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public string ColumnName { get; set; }

        [DataMember(Order = 3, IsRequired = true)]
        public string UCP_Clone_Field { get; set; }

        /// <summary>
        /// Free-form string. Nothing here limits it to a known set of types.
        /// </summary>
        [DataMember(Order = 4, IsRequired = true)]
        public string Type { get; set; }

        [DataMember(Order = 5, IsRequired = true)]
        public string NoteDealsColumn { get; set; }

        [DataMember(Order = 6, IsRequired = true)]
        public string NoteMasterColumn { get; set; }

        [DataMember(Order = 7, IsRequired = true)]
        public string SourcingLink { get; set; }

        /// <summary>
        /// Visible, ReadOnly and Mandatory are string flags, not bool, so whatever form of true or
        /// false is sent passes through unchecked.
        /// </summary>
        [DataMember(Order = 8, IsRequired = true)]
        public string Visible { get; set; }

        [DataMember(Order = 9, IsRequired = true)]
        public string ReadOnly { get; set; }

        [DataMember(Order = 10, IsRequired = true)]
        public string Mandatory { get; set; }

        /// <summary>
        /// Width is text. Units and parsing are left to the consumer.
        /// </summary>
        [DataMember(Order = 11, IsRequired = true)]
        public string UCGM_Column_Width { get; set; }

        /// <summary>
        /// Required as an element, but an empty string is still a valid value.
        /// </summary>
        [DataMember(Order = 12, IsRequired = true)]
        public string DefaultValue { get; set; }

        [DataMember(Order = 13, IsRequired = true)]
        public string NoteAccount_Clmn { get; set; }

        [DataMember(Order = 14, IsRequired = true)]
        public string NoteOrders_Clmn { get; set; }

        [DataMember(Order = 15, IsRequired = true)]
        public string NoteDealsMisc_Clmn { get; set; }
    }
    #endregion
}
