/*
 * Declares the WCF data contracts that the per-day trading service exchanges. The result types
 * hold only strings, each marked required and given a fixed element order. PerDayTradingTypeDef is
 * the input for insert and update and carries the three limit values as doubles.
 */
using System.Runtime.Serialization;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System.ServiceModel;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.PerDayTrading.DataContract;

namespace PelroRio.Services.PerDayTrading.DataContract
{
    [DataContract]
    public class LoggerDC
    {
        [DataMember]
        public string sUserId { get; set; }
        [DataMember]
        public string sEntityName { get; set; }
        [DataMember]
        public string strLogFilePath { get; set; }
    }
    /// <summary>
    /// Holds one grid row. The property names match the columns and aliases the grid queries
    /// select, and every value, numeric ones included, travels as text. CurrentOrderTotal and
    /// PP_Code can be null when the LEFT joins find no match.
    /// </summary>
    [DataContract]
    public class FillDataGridDTO
    {
        /// <summary>
        /// IsRequired makes the DataContractSerializer reject a message that lacks the element;
        /// Order fixes where each element appears.
        /// </summary>
        [DataMember(IsRequired = true, Order = 1)]
        public string ID { get; set; }
        [DataMember(IsRequired = true, Order = 2)]
        public string PP_Code { get; set; }
        [DataMember(IsRequired = true, Order = 3)]
        public string Product { get; set; }
        [DataMember(IsRequired = true, Order = 4)]
        public string MaxOrderLimit { get; set; }
        [DataMember(IsRequired = true, Order = 5)]
        public string TriggerAlert { get; set; }
        [DataMember(IsRequired = true, Order = 6)]
        public string TriggerValue { get; set; }
        [DataMember(IsRequired = true, Order = 7)]
        public string CurrentOrderTotal { get; set; }
        [DataMember(IsRequired = true, Order = 8)]
        public string CreatedAt { get; set; }
        [DataMember(IsRequired = true, Order = 9)]
        public string CreateBy { get; set; }
        [DataMember(IsRequired = true, Order = 10)]
        public string UpdatedAt { get; set; }
        [DataMember(IsRequired = true, Order = 11)]
        public string UpdatedBy { get; set; }
    }
    [DataContract]
    public class Insert_PerDayTradingDTO
    {
        [DataMember(IsRequired = true, Order = 1)]
        public string ID { get; set; }
        [DataMember(IsRequired = true, Order = 2)]
        public string PP_ID { get; set; }
        [DataMember(IsRequired = true, Order = 3)]
        public string Product { get; set; }
        [DataMember(IsRequired = true, Order = 4)]
        public string MaxOrderLimit { get; set; }
        [DataMember(IsRequired = true, Order = 5)]
        public string TriggerAlert { get; set; }
        [DataMember(IsRequired = true, Order = 6)]
        public string TriggerValue { get; set; }
        [DataMember(IsRequired = true, Order = 7)]
        public string CurrentOrderTotal { get; set; }
        [DataMember(IsRequired = true, Order = 8)]
        public string CreatedAt { get; set; }
        /// <summary>
        /// This member is named CreatedBy, while FillDataGridDTO and the query use CreateBy.
        /// </summary>
        [DataMember(IsRequired = true, Order = 9)]
        public string CreatedBy { get; set; }
        [DataMember(IsRequired = true, Order = 10)]
        public string UpdatedAt { get; set; }
        [DataMember(IsRequired = true, Order = 11)]
        public string UpdatedBy { get; set; }
    }
    /// <summary>
    /// Input to insert and update. For insert, PP_ID carries a provider code, which is looked up;
    /// for update, it carries the provider ID itself, which is passed straight through. No member
    /// is required, so an omitted limit deserializes as 0.
    /// </summary>
    [DataContract]
    public class PerDayTradingTypeDef
    {
        [DataMember]
        public string ID { get; set; }
        [DataMember]
        public string PP_ID { get; set; }

        [DataMember]
        public string Product { get; set; }

        [DataMember]
        public double MaxOrderLimit { get; set; }

        [DataMember]
        public double TriggerAlert { get; set; }

        /// <summary>
        /// EntityID is trimmed before use on insert and used untrimmed on update.
        /// </summary>
        [DataMember]
        public string EntityID { get; set; }

        [DataMember]
        public double TriggerValue { get; set; }

        [DataMember]
        public string CreateBy { get; set; }

        [DataMember]
        public string CreatedAt { get; set; }

        [DataMember]
        public string UpdatedBy { get; set; }

        [DataMember]
        public string UpdatedAt { get; set; }
        [DataMember]
        public string AuditActionAt { get; set; }

        [DataMember]
        public string AuditActionBy { get; set; }

        [DataMember]
        public double CurrentOrderNotional { get; set; }

    }
    [DataContract]
    public class GetCounterpartyDTO
    {
        /// <summary>
        /// Matches the single column the counterparty query returns.
        /// </summary>
        [DataMember(IsRequired = true, Order = 1)]
        public string Price_Provider { get; set; }
    }

    [DataContract]
    public class Get_LoginEntityDTO
    {
        /// <summary>
        /// Filled from the login-entity view, which is read with SELECT *.
        /// </summary>
        [DataMember(IsRequired = true, Order = 1)]
        public string entity_name { get; set; }
        [DataMember(IsRequired = true, Order = 2)]
        public string entity_id { get; set; }
        [DataMember(IsRequired = true, Order = 3)]
        public string Member_Id { get; set; }

    }
}
