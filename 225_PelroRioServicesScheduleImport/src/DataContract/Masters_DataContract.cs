/*
 * Declares the WCF data contracts that the schedule-import service sends and receives: lookup rows
 * for products, events and frequencies, rule-master and rule-schedule requests, rule header and
 * detail rows, note-master dates, bond coupon details, and a set of file-path and flag settings.
 * Only members marked DataMember cross the wire. The classes carry no logic, so any checking or
 * parsing of the many string-typed dates, IDs and flags falls to the code that fills or reads
 * them.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.ScheduleImport.DataContract
{
    /// <summary>
    /// With no explicit Name, each member's wire name is its property name, so renaming a property
    /// here changes the XML element that clients send or expect.
    /// </summary>
    [DataContract]
    public class Frequency_Details
    {
        [DataMember] public string FM_Code { get; set; }
    }

    /// <summary>
    /// Returned as an array by Get_Product for a search text.
    /// </summary>
    [DataContract]
    public class Product_Details
    {
        [DataMember] public long Note_Master_Id { get; set; }

        [DataMember] public string Product_Name { get; set; }
    }

    /// <summary>
    /// Returned by Get_Events; TEM_Code and TEM_LongName travel as plain strings with no constraint
    /// on length or content.
    /// </summary>
    [DataContract]
    public class TEM_Details
    {
        [DataMember] public string TEM_Code { get; set; }

        [DataMember] public string TEM_LongName { get; set; }
    }

    /// <summary>
    /// Every member is a string, including the ID, start and end dates and off days, so callers
    /// must format them as the receiving side parses them; DB_Update_Rule_Master_And_Details_Data
    /// takes several of the same values as separate string parameters.
    /// </summary>
    [DataContract]
    public class RuleMasterData_Req
    {
        [DataMember] public string I_strTemplate_ID { get; set; }

        [DataMember] public string I_strDescription { get; set; }

        [DataMember] public string I_strRuleLevel { get; set; }

        [DataMember] public string I_strUser { get; set; }

        [DataMember] public string I_strNote_Master_ID { get; set; }

        [DataMember] public string I_strEvent { get; set; }

        [DataMember] public string I_strFrequency { get; set; }

        [DataMember] public string I_startDate { get; set; }

        [DataMember] public string I_EndDate { get; set; }

        [DataMember] public string I_OffDays { get; set; }
    }

    /// <summary>
    /// Mixes DateTime members with string ones such as Settlement_Date, Call_price and Coupon_Rate.
    /// The DateTime members are not marked required, so one missing from incoming XML keeps
    /// default(DateTime), which is DateTime.MinValue, instead of failing deserialization.
    /// </summary>
    [DataContract]
    public class RuleScheduleData_Req
    {
        [DataMember] public DateTime Payment_Date { get; set; }

        [DataMember] public DateTime ExDiv_Date { get; set; }

        [DataMember] public String Status { get; set; }

        [DataMember] public String Remark { get; set; }

        [DataMember] public String Exclude { get; set; }

        [DataMember] public DateTime Start_Date { get; set; }

        [DataMember] public DateTime End_Date { get; set; }

        [DataMember] public String Call_price { get; set; }

        [DataMember] public String Coupon_Rate { get; set; }

        [DataMember] public String Frequency { get; set; }

        [DataMember] public String Coupon_Type { get; set; }

        [DataMember] public DateTime ScheduleDate { get; set; }

        [DataMember] public string Created_by { get; set; }

        [DataMember] public string Settlement_Date { get; set; }

        [DataMember] public string Tsm_Id { get; set; }
    }

    /// <summary>
    /// Returned by Get_Rule_Header_Details; the four RM_ members record the creation and
    /// last-update time and user.
    /// </summary>
    [DataContract]
    public class RuleHeader_Details
    {
        [DataMember] public long ID { get; set; }

        [DataMember] public String ISIN { get; set; }

        [DataMember] public String Product { get; set; }

        [DataMember] public String Description { get; set; }

        [DataMember] public String Event { get; set; }

        [DataMember] public DateTime RM_Created_At { get; set; }

        [DataMember] public String RM_Created_By { get; set; }

        [DataMember] public DateTime RM_Updated_At { get; set; }

        [DataMember] public String RM_Updated_By { get; set; }
    }

    /// <summary>
    /// One row shape is shared by Get_Rule_Details, Get_Rule_DetailsBulk, GenerateFilesFromByte,
    /// SaveBulkSchedule and SaveBulkScheduleData, so a change here alters the wire format of all
    /// five operations at once. Active_YN, Call_Price and Coupon_Rate are strings, unlike the
    /// DateTime schedule dates.
    /// </summary>
    [DataContract]
    public class Rule_Details
    {
        [DataMember] public long RS_RM_ID { get; set; }

        [DataMember] public long Sr_No { get; set; }

        [DataMember] public DateTime ExDiv_Date { get; set; }

        [DataMember] public DateTime Payment_Date { get; set; }

        [DataMember] public string Status { get; set; }

        [DataMember] public string Remark { get; set; }

        [DataMember] public string Exclude { get; set; }

        [DataMember] public DateTime Start_Date { get; set; }

        [DataMember] public DateTime End_Date { get; set; }

        [DataMember] public string Active_YN { get; set; }

        [DataMember] public string Call_Price { get; set; }

        [DataMember] public string Coupon_Rate { get; set; }

        [DataMember] public string Frequency { get; set; }

        [DataMember] public string RM_Action_Class { get; set; }

        [DataMember] public string Event { get; set; }

        [DataMember] public string Coupon_Type { get; set; }

        [DataMember] public string ISIN { get; set; }

        [DataMember] public string RS_Coupon_Payment { get; set; }

        [DataMember] public string RS_Principle_Repayment { get; set; }
    }

    /// <summary>
    /// Same members as Product_Details plus ISIN; returned by Get_Product_Details_ForAllScheme.
    /// </summary>
    [DataContract]
    public class ProductForAllScheme_Details
    {
        [DataMember] public long Note_Master_Id { get; set; }

        [DataMember] public string Product_Name { get; set; }

        [DataMember] public String ISIN { get; set; }
    }

    /// <summary>
    /// Returned by Get_Note_Master_Data; all three members are DateTime, Note_Issuer_Date_Offset
    /// included.
    /// </summary>
    [DataContract]
    public class NoteMaster_Details
    {
        [DataMember] public DateTime Value_Date { get; set; }

        [DataMember] public DateTime Note_Issuer_Date_Offset { get; set; }

        [DataMember] public DateTime Maturity_Date { get; set; }
    }

    /// <summary>
    /// Returned as an array by Check_Duplicate_Rule_Master_Data.
    /// </summary>
    [DataContract]
    public class RMID_Details
    {
        [DataMember] public long RM_Id { get; set; }
    }

    /// <summary>
    /// Returned by DB_Get_BondDetails. Interest_Rate is the only numeric member; the issue,
    /// maturity and coupon dates, payment frequency and year basis arrive as strings for the caller
    /// to parse.
    /// </summary>
    [DataContract]
    public class Interest_Rate_DTO
    {
        [DataMember] public double Interest_Rate { get; set; }

        [DataMember] public string ISIN { get; set; }

        [DataMember] public string Product_Name { get; set; }

        [DataMember] public string CouponType { get; set; }

        [DataMember] public string YearBasis { get; set; }

        [DataMember] public string Holiday_CCY { get; set; }

        [DataMember] public string PaymentFrequency { get; set; }

        [DataMember] public string IssueDate { get; set; }
        [DataMember] public string Maturity_Date { get; set; }

        [DataMember] public string NMP_PENULTIMATE_CPN_DT { get; set; }

        [DataMember] public string NM_Last_Coupon_Date { get; set; }

        [DataMember] public string NMP_Int_Acc_Date { get; set; }
    }
    /// <summary>
    /// Travels both into and out of Get_ImportFilePath. Every member sets an explicit Name, so wire
    /// names stay fixed if a property is renamed, and IsRequired makes deserialization throw a
    /// SerializationException when any member's element is missing.
    /// </summary>
    [DataContract]
    public class DC_Global_Var
    {

        /// <summary>
        /// Order 0 puts this member first; the DataContractSerializer writes members by ascending
        /// Order, and the values need not be consecutive.
        /// </summary>
        [DataMember(Name = "blnGUIMode", IsRequired = true, Order = 0)]
        public bool blnGUIMode
        {
            get;
            set;
        }


        #region parameter 2  Boolean blnDebugFlag

        [DataMember(Name = "blnDebugFlag", IsRequired = true, Order = 2)]
        public bool blnDebugFlag
        {
            get;
            set;
        }

        #endregion

        #region parameter 3  String strOutPutFilePath

        [DataMember(Name = "strOutPutFilePath", IsRequired = true, Order = 3)]
        public string strOutPutFilePath
        {
            get;
            set;
        }
        #endregion





        #region parameter 4  String strTempLogFilePath

        [DataMember(Name = "strTempLogFilePath", IsRequired = true, Order = 4)]
        public string strTempLogFilePath
        {
            get;
            set;
        }

        #endregion





        #region parameter 5  String strOutPutFileExtension

        [DataMember(Name = "strOutPutFileExtension", IsRequired = true, Order = 5)]
        public string strOutPutFileExtension
        {
            get;
            set;
        }

        #endregion



        #region parameter 6  String strSourceFilePath

        [DataMember(Name = "strSourceFilePath", IsRequired = true, Order = 6)]
        public string strSourceFilePath
        {
            get;
            set;
        }

        #endregion





        #region parameter 7  String strSourceFileExtension

        [DataMember(Name = "strSourceFileExtension", IsRequired = true, Order = 7)]
        public string strSourceFileExtension
        {
            get;
            set;
        }

        #endregion





        #region parameter 8  String strArchiveFilePath

        [DataMember(Name = "strArchiveFilePath", IsRequired = true, Order = 8)]
        public string strArchiveFilePath
        {
            get;
            set;
        }

        #endregion

        #region parameter 9  String strTradeDate

        [DataMember(Name = "strTradeDate", IsRequired = true, Order = 9)]
        public string strTradeDate
        {
            get;
            set;
        }

        #endregion

        #region parameter 10  String strChkFileExtension

        /// <summary>
        /// Shares Order 10 with strImportFilePath; members with equal Order are written
        /// alphabetically by name, so this one comes before strImportFilePath on the wire.
        /// </summary>
        [DataMember(Name = "strChkFileExtension", IsRequired = true, Order = 10)]
        public string strChkFileExtension
        {
            get;
            set;
        }

        #endregion
        #region parameter 10  String strImportFilePath

        /// <summary>
        /// Ties with strChkFileExtension for the highest Order and sorts after it by name, so it is
        /// the last element written; the serializer expects elements in this sequence when reading,
        /// so changing any Order value changes what clients must send.
        /// </summary>
        [DataMember(Name = "strImportFilePath", IsRequired = true, Order = 10)]
        public string strImportFilePath
        {
            get;
            set;
        }

        #endregion


    }
}
