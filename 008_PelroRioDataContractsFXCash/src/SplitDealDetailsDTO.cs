/*
 * Flat record of one deal with 97 serialized members in Order 1 to 97, with no gaps. It mixes
 * references to related deals, original and available amounts, verification fields, a block of
 * fields from CallLogId to StaffExtension, and five repeated FX_Communication_Medium slots.
 * Nullable members can be sent as null. The plain long, bool and DateTime members always carry a
 * value, which defaults to 0, false or DateTime.MinValue. Several dates are plain strings, so
 * their format depends on whatever code fills them.
 */
using System;
using System.Runtime.Serialization;


namespace PelroRio.DataContracts.FXCash
{
    /// <summary>
    /// The explicit Namespace fixes the XML namespace that clients must match, so changing it
    /// breaks messages already in use.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/09/MAR/2018/SplitDealDetailsDTO")]
    public class SplitDealDetailsDTO
    {
        /// <summary>
        /// Deal_No is a plain long here, while DealCancelDTO and DealVerificationDTO carry Deal_No
        /// as a string, so copying it between them needs conversion.
        /// </summary>
        [DataMember(Order = 1)]
        public long Deal_No { get; set; }

        [DataMember(Order = 2)]
        public string Deal_Product { get; set; }

        [DataMember(Order = 3)]
        public string Deal_Dir { get; set; }

        [DataMember(Order = 4)]
        public string Deal_Pair { get; set; }

        /// <summary>
        /// Ccy1_Amt, Deal_Rate and Ccy2_Amt can each be null, and C# lifted arithmetic propagates
        /// that null. For example, a Ccy1_Amt of 1000 times a null Deal_Rate gives null, not 0.
        /// </summary>
        [DataMember(Order = 5)]
        public Nullable<double> Ccy1_Amt { get; set; }

        [DataMember(Order = 6)]
        public Nullable<double> Deal_Rate { get; set; }

        [DataMember(Order = 7)]
        public Nullable<double> Ccy2_Amt { get; set; }

        /// <summary>
        /// Value_Date is a typed nullable DateTime, but Maturity_Date, Trade_Date and Fixing_Date
        /// are strings that carry whatever text they are given.
        /// </summary>
        [DataMember(Order = 8)]
        public Nullable<System.DateTime> Value_Date { get; set; }

        [DataMember(Order = 9)]
        public string Maturity_Date { get; set; }

        [DataMember(Order = 10)]
        public Nullable<double> Profit_Pts { get; set; }

        [DataMember(Order = 11)]
        public string Deal_Customer { get; set; }

        [DataMember(Order = 12)]
        public string Deal_Remark1 { get; set; }

        [DataMember(Order = 13)]
        public string Deal_Remark2 { get; set; }

        [DataMember(Order = 14)]
        public string Deal_Counterparty { get; set; }

        [DataMember(Order = 15)]
        public string Reason_Code { get; set; }

        /// <summary>
        /// Parent_Ref and Child_Ref are nullable longs and are separate members from
        /// Parent_Ref_DealsFX and Child_Ref_DealsFX further down. Null and 0 are distinct values on
        /// the wire.
        /// </summary>
        [DataMember(Order = 16)]
        public Nullable<long> Parent_Ref { get; set; }

        [DataMember(Order = 17)]
        public Nullable<long> Child_Ref { get; set; }

        /// <summary>
        /// Entered_At is nullable here, whereas DealInsertResponseDTO declares Entered_At as a
        /// non-nullable DateTime.
        /// </summary>
        [DataMember(Order = 18)]
        public Nullable<System.DateTime> Entered_At { get; set; }

        [DataMember(Order = 19)]
        public string Entered_By { get; set; }

        [DataMember(Order = 20)]
        public string Completed_By { get; set; }

        [DataMember(Order = 21)]
        public string Verified_By { get; set; }

        [DataMember(Order = 22)]
        public string Misc_Short1 { get; set; }

        /// <summary>
        /// Cust_PAN has the same nullable long type as in SplitChildDealDTO and SplitParentDealDTO,
        /// so values copy across without conversion.
        /// </summary>
        [DataMember(Order = 23)]
        public Nullable<long> Cust_PAN { get; set; }

        [DataMember(Order = 24)]
        public string Cust_Name { get; set; }

        /// <summary>
        /// ActiveYN_Flag and Deal_Status are free strings, and the contract places no restriction
        /// on their values.
        /// </summary>
        [DataMember(Order = 25)]
        public string ActiveYN_Flag { get; set; }

        [DataMember(Order = 26)]
        public string Deal_Status { get; set; }

        /// <summary>
        /// Deleted_At and Deleted_By match DealCancelDTO by name and type, with Deleted_At nullable
        /// in both.
        /// </summary>
        [DataMember(Order = 27)]
        public Nullable<System.DateTime> Deleted_At { get; set; }

        [DataMember(Order = 28)]
        public string Deleted_By { get; set; }

        [DataMember(Order = 29)]
        public Nullable<long> Template_ID { get; set; }

        [DataMember(Order = 30)]
        public Nullable<long> Entity_ID { get; set; }

        [DataMember(Order = 31)]
        public string D_Entity_Name { get; set; }

        /// <summary>
        /// Counterparty is a nullable long and is a separate member from the Deal_Counterparty
        /// string at Order 14.
        /// </summary>
        [DataMember(Order = 32)]
        public Nullable<long> Counterparty { get; set; }

        [DataMember(Order = 33)]
        public string Deposit_Ccy { get; set; }

        [DataMember(Order = 34)]
        public string Alternate_Ccy { get; set; }

        [DataMember(Order = 35)]
        public string Trade_Date { get; set; }

        [DataMember(Order = 36)]
        public string FX_product_Code { get; set; }

        /// <summary>
        /// The temp_id and Tm_Sr_No pairs come in four sets. Sets 1 and 2, at Orders 37 to 40, are
        /// nullable longs. Sets 3 and 4, at Orders 64 to 67, are plain longs that read 0 when
        /// unset, so for them an unset value cannot be told apart from 0.
        /// </summary>
        [DataMember(Order = 37)]
        public Nullable<long> temp_id { get; set; }

        [DataMember(Order = 38)]
        public Nullable<long> Tm_Sr_No { get; set; }

        [DataMember(Order = 39)]
        public Nullable<long> temp_id2 { get; set; }

        [DataMember(Order = 40)]
        public Nullable<long> Tm_Sr_No2 { get; set; }

        /// <summary>
        /// Lowercase remarks1 and remarks2 are different members from Deal_Remark1 and
        /// Deal_Remark2. With no Name given on DataMember, the element names keep this exact case.
        /// </summary>
        [DataMember(Order = 41)]
        public string remarks1 { get; set; }

        [DataMember(Order = 42)]
        public string remarks2 { get; set; }

        [DataMember(Order = 43)]
        public string Data_Input { get; set; }

        [DataMember(Order = 44)]
        public string GU_ID { get; set; }

        /// <summary>
        /// CVR_Rate, USD_Eqvi and THB_Eqvi are independent nullable doubles, and the contract
        /// computes none of them from the others.
        /// </summary>
        [DataMember(Order = 45)]
        public Nullable<double> CVR_Rate { get; set; }

        [DataMember(Order = 46)]
        public Nullable<double> USD_Eqvi { get; set; }

        [DataMember(Order = 47)]
        public Nullable<double> THB_Eqvi { get; set; }

        [DataMember(Order = 48)]
        public Nullable<long> Parent_Ref_DealsFX { get; set; }

        [DataMember(Order = 49)]
        public string Split_Send_YN { get; set; }

        [DataMember(Order = 50)]
        public string Splited_By { get; set; }

        [DataMember(Order = 51)]
        public Nullable<System.DateTime> Splited_At { get; set; }

        /// <summary>
        /// OrgAmtCCY1/2 and AvailableAmtCCY1/2 are separate nullable fields. Any relation between
        /// the original and available amounts has to be kept by the code that sets them.
        /// </summary>
        [DataMember(Order = 52)]
        public Nullable<double> OrgAmtCCY1 { get; set; }

        [DataMember(Order = 53)]
        public Nullable<double> OrgAmtCCY2 { get; set; }

        [DataMember(Order = 54)]
        public Nullable<double> AvailableAmtCCY1 { get; set; }

        [DataMember(Order = 55)]
        public Nullable<double> AvailableAmtCCY2 { get; set; }

        [DataMember(Order = 56)]
        public string TLT_ID { get; set; }

        [DataMember(Order = 57)]
        public string External_Ref_No { get; set; }

        [DataMember(Order = 58)]
        public Nullable<long> Child_Ref_DealsFX { get; set; }

        [DataMember(Order = 59)]
        public string DFM_SplitRemark { get; set; }

        [DataMember(Order = 60)]
        public string USD_LocalCCY { get; set; }

        [DataMember(Order = 61)]
        public Nullable<double> Alternate_DealRate { get; set; }

        [DataMember(Order = 62)]
        public string BO_Verified_YN { get; set; }

        /// <summary>
        /// FWD_Contract_No has the same name and string type as in DealInsertResponseDTO.
        /// </summary>
        [DataMember(Order = 63)]
        public string FWD_Contract_No { get; set; }

        [DataMember(Order = 64)]
        public long temp_id3 { get; set; }

        [DataMember(Order = 65)]
        public long Tm_Sr_No3 { get; set; }

        [DataMember(Order = 66)]
        public long temp_id4 { get; set; }

        [DataMember(Order = 67)]
        public long Tm_Sr_No4 { get; set; }

        /// <summary>
        /// Splited_YN is a different member from Split_Send_YN at Order 49, and both are free
        /// strings.
        /// </summary>
        [DataMember(Order = 68)]
        public string Splited_YN { get; set; }

        /// <summary>
        /// BO_Verified_At is a nullable DateTime here but a string in DealVerificationDTO, so
        /// passing it between them needs parsing or formatting.
        /// </summary>
        [DataMember(Order = 69)]
        public Nullable<System.DateTime> BO_Verified_At { get; set; }

        [DataMember(Order = 70)]
        public string BO_Verified_By { get; set; }

        [DataMember(Order = 71)]
        public string Misc2 { get; set; }

        /// <summary>
        /// CallLogId, AbleToContact and CallDate are non-nullable, so they are always written, as
        /// 0, false and DateTime.MinValue when unset. CallTime is a separate string alongside the
        /// DateTime CallDate.
        /// </summary>
        [DataMember(Order = 72)]
        public long CallLogId { get; set; }

        /// <summary>
        /// An unset AbleToContact reads the same as an explicit false.
        /// </summary>
        [DataMember(Order = 73)]
        public bool AbleToContact { get; set; }

        [DataMember(Order = 74)]
        public string Verification { get; set; }

        [DataMember(Order = 75)]
        public string OtherVerification { get; set; }

        [DataMember(Order = 76)]
        public DateTime CallDate { get; set; }

        [DataMember(Order = 77)]
        public string CallTime { get; set; }

        [DataMember(Order = 78)]
        public string TelNumber { get; set; }

        [DataMember(Order = 79)]
        public string StaffExtension { get; set; }

        [DataMember(Order = 80)]
        public string Underlying_Type { get; set; }

        [DataMember(Order = 81)]
        public string Deal_Branch { get; set; }

        /// <summary>
        /// There are five FX_Communication_Medium slots, each made of a Type string, a Value string
        /// and a nullable DateTime at three consecutive Orders. Slot n uses Orders 79+3n to 81+3n,
        /// so slot 1 takes 82 to 84 and slot 5 takes 94 to 96.
        /// </summary>
        [DataMember(Order = 82)]
        public string FX_Communication_Medium_Type1 { get; set; }

        [DataMember(Order = 83)]
        public string FX_Communication_Medium_Value1 { get; set; }

        [DataMember(Order = 84)]
        public Nullable<System.DateTime> FX_Communication_Medium_DateTime1 { get; set; }

        [DataMember(Order = 85)]
        public string FX_Communication_Medium_Type2 { get; set; }

        [DataMember(Order = 86)]
        public string FX_Communication_Medium_Value2 { get; set; }

        [DataMember(Order = 87)]
        public Nullable<System.DateTime> FX_Communication_Medium_DateTime2 { get; set; }

        [DataMember(Order = 88)]
        public string FX_Communication_Medium_Type3 { get; set; }

        [DataMember(Order = 89)]
        public string FX_Communication_Medium_Value3 { get; set; }

        [DataMember(Order = 90)]
        public Nullable<System.DateTime> FX_Communication_Medium_DateTime3 { get; set; }

        [DataMember(Order = 91)]
        public string FX_Communication_Medium_Type4 { get; set; }

        [DataMember(Order = 92)]
        public string FX_Communication_Medium_Value4 { get; set; }

        [DataMember(Order = 93)]
        public Nullable<System.DateTime> FX_Communication_Medium_DateTime4 { get; set; }

        [DataMember(Order = 94)]
        public string FX_Communication_Medium_Type5 { get; set; }

        [DataMember(Order = 95)]
        public string FX_Communication_Medium_Value5 { get; set; }

        [DataMember(Order = 96)]
        public Nullable<System.DateTime> FX_Communication_Medium_DateTime5 { get; set; }

        /// <summary>
        /// Fixing_Date is the last member at Order 97. Adding a new member with a higher Order
        /// leaves the position of every existing element unchanged.
        /// </summary>
        [DataMember(Order = 97)]
        public string Fixing_Date { get; set; }



    }
}
