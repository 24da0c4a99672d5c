/*
 * Shared bond data contracts. The partial note price class gets extra date and price members here.
 * A separate history class holds one stored snapshot of a note's prices and yields, with audit
 * fields. The API class nests the message headers: a common base plus request and response
 * variants. Envelope classes elsewhere place these headers first in every request and response.
 * The header types add only their timestamp and status members after the base fields.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.APIBonds
{
    public partial class PelroRioBondsCommonTblDataContracts
    {
        public partial class Note_MTM_Price
        {
            /// <summary>
            /// These members join those declared in the other parts of the partial Note_MTM_Price.
            /// Dates are non-nullable DateTime, so an unset date is serialized as DateTime.MinValue
            /// rather than omitted, and an unset price as 0.
            /// </summary>
            [DataMember] public double NMP_Latest_MTM { get; set; }
            [DataMember] public double NMP_Latest_PFE { get; set; }
            [DataMember] public DateTime NMP_PFE_Updated_at { get; set; }
            [DataMember] public string NMP_PFE_Updated_by { get; set; }
            [DataMember] public string NMP_Series_No { get; set; }
            [DataMember] public DateTime NMP_Int_Acc_Date { get; set; }
            [DataMember] public DateTime NMP_Prev_Coupon_Date { get; set; }
            [DataMember] public DateTime NMP_Last_Call_Date { get; set; }
            [DataMember] public double  NMP_Last_Call_Price { get; set; }
            [DataMember] public DateTime NMP_NXT_CALL_DT { get; set; }
            [DataMember] public double NMP_NXT_CALL_PX { get; set; }
            [DataMember] public DateTime NMP_NXT_PUT_DT { get; set; }
            [DataMember] public double NMP_NXT_PUT_PX { get; set; }
            [DataMember] public DateTime NMP_CALC_MATURITY { get; set; }
            [DataMember] public DateTime NMP_WORKOUT_DT { get; set; }
            [DataMember]public DateTime NMP_NXT_REFIX_DT { get; set; }
            [DataMember] public double NMP_WORKOUT_PX { get; set; }
            [DataMember] public double NMP_STEP_UP_COUPON { get; set; }
            [DataMember] public DateTime NMP_STEP_UP_DATE { get; set; }
            [DataMember] public DateTime NMP_PENULTIMATE_CPN_DT { get; set; }
            [DataMember] public DateTime NMP_FIRST_CPN_DT { get; set; }
            [DataMember] public double NMP_Discounted_Margin_Bid { get; set; }
            [DataMember] public double NMP_Discounted_Margin_Ask { get; set; }
        }



        /// <summary>
        /// Holds a note's bid, mid, ask and last prices and yields for one price date, plus who
        /// created, updated, activated and authorised the row. NMPH_Note_Master_Id refers to the
        /// note by id.
        /// </summary>
        [DataContract]
        public class Note_MTM_Price_Hostory
        {
            /// <summary>
            /// No Order is given on these members, so DataContractSerializer writes them
            /// alphabetically by name, not in declaration order.
            /// </summary>
            [DataMember]public long NMPH_Id { get; set; }
            [DataMember]public long NMPH_Note_Master_Id { get; set; }
            [DataMember]public string NMPH_Note_Product_Name { get; set; }
            [DataMember]public double NMPH_Bid_Price { get; set; }
            [DataMember]public double NMPH_Mid_Price { get; set; }
            [DataMember]public double NMPH_Ask_Price { get; set; }
            [DataMember]public double NMPH_Bid_Yield { get; set; }
            [DataMember]public double NMPH_Mid_Yield { get; set; }
            [DataMember]public double NMPH_Ask_Yield { get; set; }
            [DataMember]public double NMPH_Last_Price { get; set; }
            [DataMember]public double NMPH_Last_Yield { get; set; }
            [DataMember]public DateTime NMPH_Price_Date { get; set; }
            [DataMember]public string NMPH_Price_Provider { get; set; }
            [DataMember]public string NMPH_Price_Time_Reference { get; set; }
            [DataMember]public string NMPH_Created_By { get; set; }
            [DataMember]public DateTime NMPH_Created_At { get; set; }
            [DataMember]public string NMPH_Updated_By { get; set; }
            [DataMember]public DateTime NMPH_Updated_At { get; set; }
            [DataMember]public double NMPH_Variable_Price { get; set; }
            [DataMember]public double NMPH_Last_Variable_Price { get; set; }
            [DataMember]public DateTime NMPH_VP_Updated_At { get; set; }
            [DataMember]public string NMPH_VP_Updated_By { get; set; }
            /// <summary>
            /// Flags such as NMPH_Active_YN and NMPH_Authorised_YN are strings, not booleans, so
            /// readers compare text values.
            /// </summary>
            [DataMember]public string NMPH_Active_YN { get; set; }
            [DataMember]public string NMPH_Activated_By { get; set; }
            [DataMember]public DateTime NMPH_Activated_At { get; set; }
            [DataMember] public double NMPH_Issuer_Bid_Price { get; set; }
            [DataMember]public string NMPH_Authorised_By { get; set; }
            [DataMember] public double NMPH_Dirty_Price { get; set; }
            [DataMember]public string NMPH_Authorised_YN { get; set; }
            [DataMember]public DateTime NMPH_Authorised_At { get; set; }
            [DataMember] public double NMPH_Issuer_Ask_Price { get; set; }
            [DataMember]public long NMPH_Link_No { get; set; }
        }
    }

    /// <summary>
    /// Serves only as a container for the nested header types; the empty constructor adds no state.
    /// </summary>
    public class PelroRio_Req_Res_Param_Details_API
    {
        public PelroRio_Req_Res_Param_Details_API()
        {
        }

        /// <summary>
        /// Common header fields at orders 1 to 5, which both the request header and the response
        /// header inherit.
        /// </summary>
        [DataContract]
        public class PelroRioMessageHeaderDTO
        {
            [DataMember(Order = 1)] public string EntityCode { get; set; }
            [DataMember(Order = 2)] public string LoginID { get; set; }
            [DataMember(Order = 3)] public string SourceSystem { get; set; }
            [DataMember(Order = 4)] public string MachineIP { get; set; }
            [DataMember(Order = 5)] public string RequestID { get; set; }
        }

        /// <summary>
        /// DataContractSerializer writes base-class members before derived ones, so RequestAt at
        /// order 6 follows the five inherited fields. It is a string, so its format is whatever the
        /// sender writes.
        /// </summary>
        [DataContract]
        public class PelroRioRequestHeaderDTO : PelroRioMessageHeaderDTO
        {
            [DataMember(Order = 6)] public string RequestAt { get; set; }
        }

        /// <summary>
        /// Adds ResponseAt and Status after the inherited fields. Both are plain strings, so no
        /// value set or format is enforced here.
        /// </summary>
        [DataContract]
        public class PelroRioResponseHeaderDTO : PelroRioMessageHeaderDTO
        {
            [DataMember(Order = 6)] public string ResponseAt { get; set; }
            [DataMember(Order = 7)] public string Status { get; set; }
        }
    }
}
