/*
 * Full description of one settlement limit: owner and customer, amount, usage and exposure, tenor,
 * direction, purpose and product flags, review and audit dates, and facility codes with their
 * descriptions. It also carries availability and earmark figures. No member sets an Order, so
 * DataContractSerializer writes them in alphabetical order of property name, whatever their
 * position here. The flags are strings ending in _YN. Every DateTime member is non-nullable, so an
 * unset date travels as DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.LimitServices
{
    [DataContract]
    public class Settlement_Limits
    {
        /// <summary>
        /// LimitID, Limit_CustomerID and EntityID are Int64, while PelroRio_LMTLOG_DTO uses int for
        /// LimitId and CustomerID. Any value moved from here into that log type must fit in 32
        /// bits.
        /// </summary>
        [DataMember]
        public Int64 LimitID { get; set; }

        [DataMember]
        public Int64 Limit_CustomerID { get; set; }

        [DataMember]
        public string Limit_Owner { get; set; }

        [DataMember]
        public double Limit_Usage { get; set; }

        [DataMember]
        public double Limit_Exposure { get; set; }

        [DataMember]
        public string Limit_Ccy { get; set; }

        [DataMember]
        public double Limit_Amount { get; set; }

        /// <summary>
        /// Tenor is carried twice, as the string Max_Tenor and the numeric Max_Tenor_Days. Nothing
        /// in this type keeps the two consistent.
        /// </summary>
        [DataMember]
        public string Max_Tenor { get; set; }

        [DataMember]
        public Int64 Max_Tenor_Days { get; set; }

        [DataMember]
        public string Direction { get; set; }
        
        /// <summary>
        /// Sharing_Percent is a plain double, and this type enforces no range on it.
        /// </summary>
        [DataMember]
        public double Sharing_Percent { get; set; }

        [DataMember]
        public string Limit_Amount_Type { get; set; }

        [DataMember]
        public string Limit_Type { get; set; }

        [DataMember]
        public string Purpose_Trade_YN { get; set; }

        [DataMember]
        public string Purpose_Loan_YN { get; set; }

        [DataMember]
        public string Purpose_Investment_YN { get; set; }

        [DataMember]
        public string Purpose_Deposit_YN { get; set; }

        [DataMember]
        public string Limit_Against_Ccy1 { get; set; }

        [DataMember]
        public string Limit_Against_Ccy2 { get; set; }

        [DataMember]
        public string Limit_Against_CrossCcy { get; set; }

        [DataMember]
        public DateTime Valid_Till { get; set; }

        [DataMember]
        public DateTime Next_Review { get; set; }

        [DataMember]
        public string Active_YN { get; set; }

        [DataMember]
        public string Verified_YN { get; set; }

        [DataMember]
        public string Created_By { get; set; }

        [DataMember]
        public DateTime Created_At { get; set; }

        [DataMember]
        public string Updated_By { get; set; }

        [DataMember]
        public DateTime Updated_At { get; set; }

        [DataMember]
        public string Verified_By { get; set; }

        [DataMember]
        public DateTime Verified_At { get; set; }

        [DataMember]
        public string Facility_ID { get; set; }

        [DataMember]
        public string Rate_Type { get; set; }

        [DataMember]
        public DateTime Last_Review_Date { get; set; }

        [DataMember]
        public string CA_Number { get; set; }

        [DataMember]
        public string Product_Flexi_YN { get; set; }

        [DataMember]
        public string Product_Fwd_YN { get; set; }

        [DataMember]
        public string Product_Spot_YN { get; set; }

        [DataMember]
        public string Product_Swap_YN { get; set; }

        [DataMember]
        public string Dormant_YN { get; set; }

        [DataMember]
        public string Blocked_YN { get; set; }

        [DataMember]
        public DateTime Approved_At { get; set; }

        [DataMember]
        public string Project_Code { get; set; }

        [DataMember]
        public string Special_Lending_Code { get; set; }

        [DataMember]
        public DateTime Setup_Date { get; set; }

        [DataMember]
        public string SharableUpto_YN { get; set; }

        [DataMember]
        public string Commited_YN { get; set; }

        [DataMember]
        public Int64 EntityID { get; set; }

        /// <summary>
        /// Limit_Available, Earmark and Available_After_Earmark are stored values. This type does
        /// not compute any one of them from the others, so whoever fills it must set all three.
        /// </summary>
        [DataMember]
        public double Limit_Available { get; set; }

        [DataMember]
        public double Earmark { get; set; }

        [DataMember]
        public double Available_After_Earmark { get; set; }

        /// <summary>
        /// Each description travels as its own element beside the code it describes (Facility_ID,
        /// Special_Lending_Code, Project_Code), so a code and its description can disagree.
        /// </summary>
        [DataMember]
        public string Facility_ID_Description { get; set; }
        [DataMember]
        public string Special_Lending_Code_Description { get; set; }
        [DataMember]
        public string Project_Code_Description { get; set; }
        [DataMember]
        public string Officer_Code { get; set; }
        [DataMember]
        public string Eng_Name { get; set; }
        [DataMember]
        public string Limit_Denomination { get; set; }
        [DataMember]
        public string CustomerName { get; set; }
        [DataMember]
        public string Add_On { get; set; }
        [DataMember]
        public string Product_FwdFwdSwap_YN { get; set; }
        [DataMember]
        public string Unwindable_YN { get; set; }
        [DataMember]
        public string OTP_YN { get; set; }

    }
}
