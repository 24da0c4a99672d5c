/*
 * Carries one booking leg from BookOrder to the order-booking procedure, and is marked as a data
 * contract for serialization. BookOrder.GetNoteMasterDetails fills it from an order row and the
 * note master details. Database.DB_BookNewOrder then hands the array to StoredProcedureParameters
 * to build the procedure parameters. That code does not set Strike_Price, Remark or Book_ID, so
 * they keep their defaults of 0.0 and null.
 */
namespace PelroRio.Services.UCP_RFQ
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Each member has an explicit Order from 1 to 21, which fixes the element sequence in
    /// serialized output. Each also has IsRequired set, so DataContractSerializer rejects incoming
    /// data missing any of the 21 members with a SerializationException. As BookOrder builds a leg,
    /// BS_Direction is Sell or Buy, Deal_Customer_Type is CounterParty or Customer, Deal_Type and
    /// Order_Status are Electronic and New, and No_Of_Shares is the rounded whole-number form of
    /// Nominal_Amount.
    /// </summary>
    [DataContract]
    public class ProductLegDetails
    {
        /// <summary>
        /// Deal_Customer_Type.
        /// </summary>
        [DataMember(Order = 1, IsRequired = true)]
        public string Deal_Customer_Type { get; set; }

        /// <summary>
        /// BS_Direction.
        /// </summary>
        [DataMember(Order = 2, IsRequired = true)]
        public string BS_Direction { get; set; }

        /// <summary>
        /// CustomerName.
        /// </summary>
        [DataMember(Order = 3, IsRequired = true)]
        public string Customer_Name { get; set; }

        /// <summary>
        /// RM_Name.
        /// </summary>
        [DataMember(Order = 4, IsRequired = true)]
        public string RM_Name { get; set; }

        /// <summary>
        /// RM_Employee_ID.
        /// </summary>
        [DataMember(Order = 5, IsRequired = true)]
        public string RM_Employee_ID { get; set; }

        /// <summary>
        /// Book_Name.
        /// </summary>
        [DataMember(Order = 6, IsRequired = true)]
        public string Book_Name { get; set; }

        /// <summary>
        /// No_Of_Shares.
        /// </summary>
        [DataMember(Order = 7, IsRequired = true)]
        public long No_Of_Shares { get; set; }

        /// <summary>
        /// Nominal_Amount.
        /// </summary>
        [DataMember(Order = 8, IsRequired = true)]
        public double Nominal_Amount { get; set; }

        /// <summary>
        /// CustomerID.
        /// </summary>
        [DataMember(Order = 9, IsRequired = true)]
        public int CustomerID { get; set; }

        /// <summary>
        /// Strike_Price.
        /// </summary>
        [DataMember(Order = 10, IsRequired = true)]
        public double Strike_Price { get; set; }

        /// <summary>
        /// Customer_Price_NR.
        /// </summary>
        [DataMember(Order = 11, IsRequired = true)]
        public double Customer_Price_NR { get; set; }

        /// <summary>
        /// Customer_Yield.
        /// </summary>
        [DataMember(Order = 12, IsRequired = true)]
        public double Customer_Yield { get; set; }

        /// <summary>
        /// Remark.
        /// </summary>
        [DataMember(Order = 13, IsRequired = true)]
        public string Remark { get; set; }

        /// <summary>
        /// Currency.
        /// </summary>
        [DataMember(Order = 14, IsRequired = true)]
        public string Currency { get; set; }

        /// <summary>
        /// Spot_Price.
        /// </summary>
        [DataMember(Order = 15, IsRequired = true)]
        public double Spot_Price { get; set; }

        /// <summary>
        /// Deal_Type.
        /// </summary>
        [DataMember(Order = 16, IsRequired = true)]
        public string Deal_Type { get; set; }

        /// <summary>
        /// Note_Deal_Id.
        /// </summary>
        [DataMember(Order = 17, IsRequired = true)]
        public string Note_Deal_Id { get; set; }

        /// <summary>
        /// LegCount.
        /// </summary>
        [DataMember(Order = 18, IsRequired = true)]
        public string LegCount { get; set; }

        /// <summary>
        /// Parent_Deal_ID.
        /// </summary>
        [DataMember(Order = 19, IsRequired = true)]
        public string Parent_Deal_ID { get; set; }

        /// <summary>
        /// Order_Status.
        /// </summary>
        [DataMember(Order = 20, IsRequired = true)]
        public string Order_Status { get; set; }

        /// <summary>
        /// Book_ID.
        /// </summary>
        [DataMember(Order = 21, IsRequired = true)]
        public string Book_ID { get; set; }
    }
}
