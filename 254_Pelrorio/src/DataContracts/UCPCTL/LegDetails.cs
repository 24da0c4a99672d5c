/*
 * Serializable record of one leg with 21 required, ordered members: party, RM and book text,
 * quantities and prices as double, and deal identifiers as strings. It shares element names with
 * DealDetails, such as BS_Direction and Deal_Customer_Type, but not always their types.
 */
using System.Runtime.Serialization;
namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class LegDetails
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string Deal_Customer_Type { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public string BS_Direction { get; set; }

        [DataMember(Order = 3, IsRequired = true)]
        public string Customer_Name { get; set; }

        [DataMember(Order = 4, IsRequired = true)]
        public string RM_Name { get; set; }

        [DataMember(Order = 5, IsRequired = true)]
        public string RM_Employee_ID { get; set; }

        [DataMember(Order = 6, IsRequired = true)]
        public string Book_Name { get; set; }

        /// <summary>
        /// A double here but a string in DealDetails. Copying between them needs a conversion, and
        /// text that fails to parse cannot be placed in this field.
        /// </summary>
        [DataMember(Order = 7, IsRequired = true)]
        public double No_Of_Shares { get; set; }

        [DataMember(Order = 8, IsRequired = true)]
        public double Nominal_Amount { get; set; }

        [DataMember(Order = 9, IsRequired = true)]
        public int CustomerID { get; set; }

        [DataMember(Order = 10, IsRequired = true)]
        public double Strike_Price { get; set; }

        [DataMember(Order = 11, IsRequired = true)]
        public double Customer_Price_NR { get; set; }

        [DataMember(Order = 12, IsRequired = true)]
        public double Customer_Yield { get; set; }

        [DataMember(Order = 13, IsRequired = true)]
        public string Remark { get; set; }

        [DataMember(Order = 14, IsRequired = true)]
        public string Currency { get; set; }

        [DataMember(Order = 15, IsRequired = true)]
        public double Spot_Price { get; set; }

        [DataMember(Order = 16, IsRequired = true)]
        public string Deal_Type { get; set; }

        [DataMember(Order = 17, IsRequired = true)]
        public string Note_Deal_Id { get; set; }

        /// <summary>
        /// LegCount is a string, as it is in DynamicCustGridData, so a count sent here is not
        /// parsed or range-checked by the contract.
        /// </summary>
        [DataMember(Order = 18, IsRequired = true)]
        public string LegCount { get; set; }

        [DataMember(Order = 19, IsRequired = true)]
        public string Parent_Deal_ID { get; set; }

        [DataMember(Order = 20, IsRequired = true)]
        public string Order_Status { get; set; }

        /// <summary>
        /// Book_ID here and BookId in DealDetails are separate element names, so a peer must use
        /// the right one for each contract.
        /// </summary>
        [DataMember(Order = 21, IsRequired = true)]
        public string Book_ID { get; set; }


    }




}
