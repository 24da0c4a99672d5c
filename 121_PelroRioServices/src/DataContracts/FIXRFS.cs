/*
 * Four wrapper classes each expose one public list field that starts empty, and
 * DC_FXO_QuoteCancel_Data holds four string properties per entry, the item type of the last
 * wrapper's list.
 */
using System.Collections.Generic;
using PelroRio.Services.DataContracts;
using System.Data.SqlClient;
using System.Runtime.Serialization;
using PelroRio.Services.ContractTypes;
using System.Web.Script.Serialization;
using System.Xml.Serialization;
using QuickFix;

namespace PelroRio.Services.DataContracts
{
    [DataContract]
    public class FXO_RFQ_Details
    {
        /// <summary>
        /// The list is created at construction, so callers can Add at once without a null check;
        /// assigning null to this public field would make a later Add throw.
        /// </summary>
        public List<DC_FXO_RFQ_Data> DC_FXO_RFQ_Data = new List<DC_FXO_RFQ_Data>();
        
    }

    public class FXO_Order_Details
    {
        public List<DC_FXO_Order_Data> DC_FXO_Order_Data = new List<DC_FXO_Order_Data>();
    }

    public class FXO_OrderExecAck_Data
    {
        public List<DC_FXO_OrderExecAck_Data> DC_FXO_OrderExecAck_Data = new List<DC_FXO_OrderExecAck_Data>();
    }

    public class FXO_QuoteCancel_Data
    {
        public List<DC_FXO_QuoteCancel_Data> DC_FXO_QuoteCancel_Data = new List<DC_FXO_QuoteCancel_Data>();
    }

    public class DC_FXO_QuoteCancel_Data
    {
        /// <summary>
        /// All four properties stay null until set.
        /// </summary>
        [DataMember]
        public string FR_RFQ_ID { get; set; }
        [DataMember]
        public string FPRD_GFPRD_ID { get; set; }
        [DataMember]
        public string FR_Entity_ID { get; set; }
        [DataMember]
        public string FR_Product_Type { get; set; }
    }
}
