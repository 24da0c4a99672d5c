using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace PelroRio.Services.ContractTypes
{
    [Serializable]
    [GeneratedCode("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [XmlRoot(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable = true)]
    public class PHXDetailsDC
    {
        #region Properties
        [XmlElement(IsNullable = true)]
        public string AvgPrice
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string CashCurrency
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string CashOrderQuantity
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string ConversionStrikePercentage
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string CouponPercentage
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string Created_At
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string Created_By
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string Direction
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string ELN_Order_Type
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string EP_Client_Price
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string EP_Client_Yield
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string EP_Deal_Booking_Branch
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string EP_GuaranteedDurationType
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string EP_LastPrice
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string EP_OrderType
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string EP_RM_Margin
        {
            get;
            set;
        }

        #region ER_Details
        [XmlElement(IsNullable = true)]
        public string ER_CashOrderQuantity
        {
            get;
            set;
        }
        [XmlElement(IsNullable = true)]
        public string ER_EmailId
        {
            get;
            set;
        }
        [XmlElement(IsNullable = true)]
        public string ER_LimitPrice1
        {
            get;
            set;
        }
        [XmlElement(IsNullable = true)]
        public string ER_LimitPrice2
        {
            get;
            set;
        }
        [XmlElement(IsNullable = true)]
        public string ER_LimitPrice3
        {
            get;
            set;
        }
        [XmlElement(IsNullable = true)]
        public string ER_RMName
        {
            get;
            set;
        }
        #endregion

        [XmlElement(IsNullable = true)]
        public string Exchange
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string Execution_Price1
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string Execution_Price2
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string Execution_Price3
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string ExpiryDate
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string External_Order_ID
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string External_Quote_ID
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string Filled_Qty
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string Frequency
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string GuaranteedDuration
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string Internal_Order_ID
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string Internal_RFQ_ID
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string KI_Level
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string KI_ObservationFrequency
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string KI_Type
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string KOPercentage
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string KOSettlement
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string KO_Level
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string KO_Type
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string LeverageRatio
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string LimitPrice1
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string LimitPrice2
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string LimitPrice3
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string Maturity_Date
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string Notional_Amount1
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string OTC_YN
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string Order_Execution_Status
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string Order_Requested_At
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string Order_Response_At
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string PPID
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string Price
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string QuoteType
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string Quote_Ack_At
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string Quote_Remark
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string Quote_Request_At
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string Quote_Request_By
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string Quote_Request_ID
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string Quote_Request_YN
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string Quote_Response_At
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string Quote_Status
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string SettlmentDate
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string SolveFor
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string StrikePercentage
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string Tenor
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string TenorType
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string TradeDate
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string Type
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string Underlying
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string UnderlyingType
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string Upfront
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string User_RFQ_ID
        {
            get;
            set;
        }
        #endregion
    }


    [Serializable]
    [GeneratedCode("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://tempuri.org/")]
    [XmlRoot(Namespace = "http://tempuri.org/", IsNullable = false)]
    public class GetPHXPoolRecordData
    {
        #region Property
        [XmlElement(IsNullable = true)]
        public string strPoolId { get; set; }
        #endregion
    }


    [Serializable]
    [GeneratedCode("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://tempuri.org/")]
    [XmlRoot(Namespace = "http://tempuri.org/", IsNullable = false)]
    public class GetPHXPoolRecordDataResponse
    {
        #region Property
        [XmlArray(IsNullable = true)]
        [XmlArrayItem(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
        public PHXPoolRecordDataDC[] GetPHXPoolRecordDataResult { get; set; }
        #endregion
    }


    [Serializable]
    [GeneratedCode("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [XmlRoot(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable = true)]
    public class PHXPoolRecordDataDC
    {
        #region Properties

        [XmlElement(IsNullable = true)]
        public string CouponPercentage
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string Currency
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string ELNType
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string EOP_BookingCenter
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string EOP_OrderPoolCode
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string Exchange
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string GuDuration
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string GuDurationType
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string KI_Level
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string KI_ObservationFrequency
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string KI_Type
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string KO_Level
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string KO_Type
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string LockVal
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string MinIncrement
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string MinOrderSize
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string Notional
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string OfferPrice
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string PHXType
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string PPCODE
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string PPID
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string PoolMaximum
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string PoolMinimum
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string RFQID
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string RecommendedFlag
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string Share
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string SolveFor
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string StrikePercentage
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string Tenor
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string TenorType
        {
            get;
            set;
        }

        [XmlElement(IsNullable = true)]
        public string Upfront
        {
            get;
            set;
        }
        #endregion
    }


    [Serializable]
    [GeneratedCode("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://tempuri.org/")]
    [XmlRoot(Namespace = "http://tempuri.org/", IsNullable = false)]
    public class GetCustBookingBranch
    {
        #region Property
        [XmlElement(IsNullable = true)]
        public string entityId { get; set; }
        #endregion
    }


    [Serializable]
    [GeneratedCode("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://tempuri.org/")]
    [XmlRoot(Namespace = "http://tempuri.org/", IsNullable = false)]
    public class GetCustBookingBranchResponse
    {
        #region Property
        [XmlArray(IsNullable = true)]
        [XmlArrayItem(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
        public CDECustBookBranch[] GetCustBookingBranchResult { get; set; }
        #endregion
    }


    [Serializable]
    [GeneratedCode("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [XmlRoot(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable = true)]
    public class CDECustBookBranch
    {
        #region Property
        [XmlElement(IsNullable = true)]
        public string BookName { get; set; }
         
        #endregion 
    }


    [Serializable]
    [GeneratedCode("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://tempuri.org/")]
    [XmlRoot(Namespace = "http://tempuri.org/", IsNullable = false)]
    public class Insert_PHX_DefaultSettings
    {
        #region Properties
        [XmlElement(IsNullable = true)]
        public string o_strXMLNote_DefaultValues { get; set; }

        [XmlElement(IsNullable = true)]
        public string Entity_ID { get; set; }

        [XmlElement(IsNullable = true)]
        public string Login_Id { get; set; }

        [XmlElement(IsNullable = true)]
        public string Application_ID { get; set; }

        [XmlElement(IsNullable = true)]
        public string Setting_Type { get; set; }

        [XmlElement(IsNullable = true)]
        public string Created_By { get; set; }
        #endregion
    }
}
