/*
 * Data contracts returned by the collateral report service. Each class is a set of string
 * properties marked for DataContractSerializer, so amounts, dates and counts all travel as text.
 * Many classes carry the same pair of members, ENTITY_ID and ENTITY_NAME. Wire order follows the
 * DataContractSerializer rule: members without Order come first in alphabetical order, then
 * members in ascending Order, with ties sorted alphabetically.
 */
using System.Runtime.Serialization; 
 

namespace PelroRio.Service.CollateralCLPRReport  
{ 
    namespace DataContract 
    { 
        /// <summary>
        /// Returned by DB_Get_Entity; the Order values put ENTITY_ID before ENTITY_NAME on the
        /// wire.
        /// </summary>
        [DataContract] 
        public class GetEntity_DTO 
        { 
            [DataMember(Order = 1)] 
            public string ENTITY_ID { get; set; } 
            [DataMember(Order = 2)] 
            public string ENTITY_NAME { get; set; }
        } 
        /// <summary>
        /// Same members and order as GetEntity_DTO, but a separate contract type, so its data
        /// contract name differs from GetEntity_DTO's.
        /// </summary>
        [DataContract] 
        public class GetEntity1_DTO 
        { 
            [DataMember(Order = 1)] 
            public string ENTITY_ID { get; set; } 
            [DataMember(Order = 2)] 
            public string ENTITY_NAME { get; set; }
        } 
        /// <summary>
        /// Like the entity types above, this class and several below hold only ENTITY_ID and
        /// ENTITY_NAME with Orders 1 and 2. The DTO type named in an operation decides which
        /// contract name a client sees.
        /// </summary>
        [DataContract] 
        public class GET_Customer_Group_Details_DTO 
        { 
            [DataMember(Order = 1)] 
            public string ENTITY_ID { get; set; } 
            [DataMember(Order = 2)] 
            public string ENTITY_NAME { get; set; }
        } 
        [DataContract] 
        public class Get_Customer_Details_DTO 
        { 
            [DataMember(Order = 1)] 
            public string ENTITY_ID { get; set; } 
            [DataMember(Order = 2)] 
            public string ENTITY_NAME { get; set; }
        } 
        /// <summary>
        /// Collateral_MKV_before_cap has Order 1 and each of the other nine members has Order 2, so
        /// it is written first. The rest follow alphabetically, for example After_Earmark_Initial
        /// before Available_Loanable_Initial, not in declared order.
        /// </summary>
        [DataContract] 
        public class Get_Customer_Loan_Collateral_Position_Details_DTO 
        { 
            [DataMember(Order = 1)] 
            public string Collateral_MKV_before_cap { get; set; } 
            [DataMember(Order = 2)] 
            public string Collateral_MKV_after_cap { get; set; }
            [DataMember(Order = 2)] 
            public string Loanable_Value_before_cap { get; set; }
            [DataMember(Order = 2)] 
            public string Loanable_Value_after_cap { get; set; }
            [DataMember(Order = 2)] 
            public string Loanable_After_FX_Haircut { get; set; }
            [DataMember(Order = 2)] 
            public string Available_Loanable_Initial { get; set; }
            [DataMember(Order = 2)] 
            public string After_Earmark_Initial { get; set; }
            [DataMember(Order = 2)] 
            public string Collateral_Shortfall { get; set; }
            [DataMember(Order = 2)] 
            public string Customer_Group_id { get; set; }
            [DataMember(Order = 2)]
            public string Margin_status { get; set; }
        } 

        [DataContract] 
        public class GET_OrderAmt_DTO 
        { 
            [DataMember(Order = 1)] 
            public string ENTITY_ID { get; set; } 
            [DataMember(Order = 2)] 
            public string ENTITY_NAME { get; set; }
        } 
        [DataContract] 
        public class GET_EarmarkAmt_DTO 
        { 
            [DataMember(Order = 1)] 
            public string ENTITY_ID { get; set; } 
            [DataMember(Order = 2)] 
            public string ENTITY_NAME { get; set; }
        } 
        /// <summary>
        /// Orders 1 to 3 keep days, date and status in declared order. Shortfall_date is a string,
        /// so its format is whatever the data layer supplies.
        /// </summary>
        [DataContract] 
        public class Get_Collateral_ShortFall_DTO 
        { 
            [DataMember(Order = 1)] 
            public string Shortfall_Days { get; set; } 
            [DataMember(Order = 2)] 
            public string Shortfall_date { get; set; } 
            [DataMember(Order = 3)]
            public string Shortfall_Status { get; set; } 
        } 
        [DataContract] 
        public class Get_Collateral_ShortFallN_DTO 
        { 
            [DataMember(Order = 1)] 
            public string ENTITY_ID { get; set; } 
            [DataMember(Order = 2)] 
            public string ENTITY_NAME { get; set; }
        } 

        /// <summary>
        /// Used by Get_Exposure_Initial_facility_AvaliableLimit; EP comes before AL on the wire.
        /// </summary>
        [DataContract] 
        public class Get_Exposure_Initial_facility_AvaliableLimit_DTO 
        { 
            [DataMember(Order = 1)] 
            public string EP { get; set; } 
            [DataMember(Order = 2)] 
            public string AL { get; set; }
        } 
        [DataContract] 
        public class Get_LimitSource_DTO 
        { 
            [DataMember(Order = 1)] 
            public string ENTITY_ID { get; set; } 
            [DataMember(Order = 2)] 
            public string ENTITY_NAME { get; set; }
        } 
        /// <summary>
        /// HKDEqvAmtN has Order 1 and ENTITY_NAME Order 2, so the amount is written first.
        /// </summary>
        [DataContract] 
        public class Get_Exposure_HKDEqvAmt_DTO 
        { 
            [DataMember(Order = 1)] 
            public string HKDEqvAmtN { get; set; } 
            [DataMember(Order = 2)] 
            public string ENTITY_NAME { get; set; }
        } 
       
        [DataContract] 
        public class Get_Exposure_HKDEqvAmtNegative_DTO 
        { 
            [DataMember(Order = 1)] 
            public string ENTITY_ID { get; set; } 
            [DataMember(Order = 2)] 
            public string ENTITY_NAME { get; set; }
        } 

        /// <summary>
        /// Get_checkInterfaceDetails maps its rows onto these two members.
        /// </summary>
        [DataContract] 
        public class Get_checkInterfaceDetails_DTO 
        { 
            [DataMember(Order = 1)] 
            public string ENTITY_ID { get; set; } 
            [DataMember(Order = 2)] 
            public string ENTITY_NAME { get; set; }
        } 
        [DataContract] 
        public class Get_CustPoolDetails_DTO 
        { 
            [DataMember(Order = 1)] 
            public string ENTITY_ID { get; set; } 
            [DataMember(Order = 2)] 
            public string ENTITY_NAME { get; set; }
        } 
        
        [DataContract] 
        public class Get_RM_Names_DTO 
        { 
            [DataMember(Order = 1)] 
            public string ENTITY_ID { get; set; } 
            [DataMember(Order = 2)] 
            public string ENTITY_NAME { get; set; }
        } 
      
        [DataContract] 
        public class Get_Customer_Group_DTO 
        { 
            [DataMember(Order = 1)] 
            public string ENTITY_ID { get; set; } 
            [DataMember(Order = 2)] 
            public string ENTITY_NAME { get; set; }
        } 
        /// <summary>
        /// No member sets Order, so DataContractSerializer writes all seventeen members
        /// alphabetically rather than in declared order. A client expecting declared order would,
        /// for example, see Available_Limit before CustomerID and FacilityType.
        /// </summary>
        [DataContract] 
        public class Get_ReportSource_CreditSummary_DTO 
        { 
            [DataMember] 
            public string FacilityType { get; set; } 
            [DataMember] 
            public string CustomerID { get; set; } 
            [DataMember] 
            public string Facility { get; set; } 
            [DataMember] 
            public string Limit { get; set; } 
            [DataMember] 
            public string Limit_Used { get; set; } 
            [DataMember] 
            public string Earmark { get; set; } 
            [DataMember] 
            public string Available_Limit { get; set; } 
            [DataMember] 
            public string Limit_Excess { get; set; } 
            [DataMember] 
            public string Exposure { get; set; } 
            [DataMember] 
            public string Collateral_MKV_before_after_cap { get; set; } 
            [DataMember] 
            public string Loanable_Value_before_after_cap { get; set; } 
            [DataMember] 
            public string Loanable_After_FX_Haircut { get; set; } 
            [DataMember] 
            public string Avail_Loanable_before_after_Earmark { get; set; } 
            [DataMember] 
            public string Collateral_Shortfall { get; set; } 
            [DataMember] 
            public string Customer_Group_id { get; set; } 
            [DataMember] 
            public string Total_Limit { get; set; } 
            [DataMember] 
            public string Total_Exposure { get; set; } 
        } 

        /// <summary>
        /// Has the same ten members as Get_Customer_Loan_Collateral_Position_Details_DTO but no
        /// Order values. Its wire order is therefore purely alphabetical and differs from that
        /// class, which writes Collateral_MKV_before_cap first.
        /// </summary>
        [DataContract] 
        public class Get_ReportSource_CreditSummary1_DTO 
        { 
            [DataMember] 
            public string Collateral_MKV_before_cap { get; set; } 
            [DataMember] 
            public string Collateral_MKV_after_cap { get; set; } 
            [DataMember] 
            public string Loanable_Value_before_cap { get; set; } 
            [DataMember] 
            public string Loanable_Value_after_cap { get; set; } 
            [DataMember] 
            public string Loanable_After_FX_Haircut { get; set; } 
            [DataMember] 
            public string Available_Loanable_Initial { get; set; } 
            [DataMember] 
            public string After_Earmark_Initial { get; set; } 
            [DataMember] 
            public string Collateral_Shortfall { get; set; } 
            [DataMember] 
            public string Customer_Group_id { get; set; } 
            [DataMember] 
            public string Margin_status { get; set; } 
        } 
    } 
}
