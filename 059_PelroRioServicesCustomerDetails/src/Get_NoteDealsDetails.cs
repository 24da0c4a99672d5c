/*
 * Data contract for one note-deal row returned by DB_Get_Transaction_Details. All members are
 * strings, including the amount and the dates, which the query already formats as text.
 */
using System.Runtime.Serialization;


namespace PelroRio.Services.Customer_Details
{
    [DataContract]
    public class Get_NoteDealsDetails
    {
        [DataMember]
        public string Customer_Id { get; set; }

        [DataMember]
        public string Note_Deal_Id { get; set; }

        [DataMember]
        public string Note_Ref { get; set; }

        [DataMember]
        public string Customer_Name { get; set; }

        [DataMember]
        public string Note_Product_Name { get; set; }

        /// <summary>
        /// Held as a string, so numeric formatting depends on how the column value is turned into
        /// text.
        /// </summary>
        [DataMember]
        public string Nominal_Amt { get; set; }

        [DataMember]
        public string Note_Ccy { get; set; }

        [DataMember]
        public string Start_Date { get; set; }

        [DataMember]
        public string Maturity_Date { get; set; }

        [DataMember]
        public string Tenor_Code { get; set; }

        [DataMember]
        public string Template_Name { get; set; }

        [DataMember]
        public string Created_At { get; set; }

        [DataMember]
        public string Created_By { get; set; }

        /// <summary>
        /// Empty rather than null when the deal has no RM name, because of the query's CASE.
        /// </summary>
        [DataMember]
        public string RM_Name { get; set; }
    }
}
