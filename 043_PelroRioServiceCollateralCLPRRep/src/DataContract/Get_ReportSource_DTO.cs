/*
 * Header data for one report: account, customer and group identity, relationship manager, loan
 * grade and a review date, all serialized as strings in alphabetical order.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.CollateralCLPRReport.DataContract
{
    [DataContract]
    public class Get_ReportSource_DTO
    {
        [DataMember]
        public string AccountNo { get; set; }
        [DataMember]
        public string Temp { get; set; }
        [DataMember]
        public string CustomerType { get; set; }
        [DataMember]
        public string GroupID { get; set; }
        [DataMember]
        public string CustomerName { get; set; }
        [DataMember]
        public string CustomerID { get; set; }
        [DataMember]
        public string Group_Name { get; set; }
        [DataMember]
        public string RM { get; set; }
        [DataMember]
        public string RM_name { get; set; }
        [DataMember]
        public string LoanGrade { get; set; }
        /// <summary>
        /// FAC_Review_date is text, so its format is whatever the producer writes, and the
        /// serializer does not parse it as a date.
        /// </summary>
        [DataMember]
        public string FAC_Review_date { get; set; }
    }
}
