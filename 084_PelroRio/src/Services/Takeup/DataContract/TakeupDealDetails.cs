/*
 * Carries one deal's details for the take-up service as a WCF data contract. It holds currencies
 * and amounts, dates, identifiers, book and limit, per-currency available, remaining and original
 * amounts, and take-up cost figures. It has no logic; DataContractSerializer fills it by element
 * name and, with no Order set, writes members in alphabetical order. Most amounts and dates are
 * nullable, so an absent value stays null and is distinct from zero, while the long ids default to
 * 0.
 */
namespace PelroRio.Services.TakeUp.DataContract
{
    using System.ServiceModel.Channels;
    using System.Runtime.Serialization;
    using System;

    [DataContract]
    public class TakeupDealDetails
    {
     
        [DataMember]
        public string Misc_Short1 { get; set; }

        [DataMember]
        public string DF_Buy_Ccy { get; set; }

        [DataMember]
        public string DF_Sell_Ccy { get; set; }

        [DataMember]
        public string Deposit_Ccy { get; set; }

        [DataMember]
        public string Alternate_Ccy { get; set; }

        /// <summary>
        /// Because these are nullable, arithmetic on them follows C# lifted-operator rules and
        /// yields null whenever either operand is null.
        /// </summary>
        [DataMember]
        public double? Ccy1_Amt { get; set; }

        [DataMember]
        public double? Ccy2_Amt { get; set; }

        [DataMember]
        public DateTime? Maturity_Date { get; set; }

        [DataMember]
        public DateTime? Trade_Date { get; set; }

        [DataMember]
        public DateTime? Value_Date { get; set; }

        /// <summary>
        /// Deal_No is a non-nullable long, so a missing element leaves 0, which cannot be told
        /// apart from a real zero.
        /// </summary>
        [DataMember]
        public long Deal_No { get; set; }

        [DataMember]
        public string Entered_By { get; set; }
        [DataMember]
        public string D_Entity_Name { get; set; }
        [DataMember]
        public string Cust_Name { get; set; }
        [DataMember]
        public string Transaction_Type { get; set; }

        [DataMember]
        public double? Deal_Rate { get; set; }

        [DataMember]
        public string FX_product_Code { get; set; }

        [DataMember]
        public string DFD_Method { get; set; }
        [DataMember]
        public string DFM_UserGroup { get; set; }
        [DataMember]
        public string BCFX_Deal_ID { get; set; }
        [DataMember]
        public string Product_Acronym { get; set; }

        [DataMember]
        public int? Fwd_Days { get; set; }

        /// <summary>
        /// The contract does not check that remaining amounts stay within available or original
        /// ones.
        /// </summary>
        [DataMember]
        public double? AvailableAmtCCY1 { get; set; }

        [DataMember]
        public double? AvailableAmtCCY2 { get; set; }

        [DataMember]
        public double? RemainingAmtCCY1 { get; set; }

        [DataMember]
        public double? RemainingAmtCCY2 { get; set; }

        [DataMember]
        public long Book_ID { get; set; }
        [DataMember]
        public string Book_Name { get; set; }
        [DataMember]
        public long Limit_ID { get; set; }
        [DataMember]
        public long Cust_PAN { get; set; }
        [DataMember]
        public long Entity_ID { get; set; }
        [DataMember]
        public long purpose_code { get; set; }
        [DataMember]
        public double? OrgAmtCCY1 { get; set; }

        [DataMember]
        public double? OrgAmtCCY2 { get; set; }

        [DataMember]
        public string QM_Name { get; set; }

        [DataMember]
        public string FWD_Contract_No { get; set; }

        [DataMember]
        public double? TakeUp_Maturity_Amount_Difference { get; set; }

        [DataMember]
        public int? TakeUp_No_Of_Days { get; set; }

        [DataMember]
        public double? TakeUp_Interest { get; set; }

        [DataMember]
        public double? TakeUp_THB_Interest_Rate { get; set; }

        [DataMember]
        public double? TakeUp_Swap_Cost { get; set; }

        [DataMember]
        public long TLT_ID { get; set; }

      

    }
}
