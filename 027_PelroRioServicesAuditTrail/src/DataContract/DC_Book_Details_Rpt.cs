/*
 * Describes one book-details audit row for data contract serialization, with fifteen members in
 * orders 0 to 14. They hold a row number, the record id, the book id and details, and the audit IP
 * address. Then come the image, the action, and the acting time and user.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{
    [DataContract]

    public class DC_Book_Details_Rpt
    {

        [DataMember(Order = 0, Name = "No")]
        public long No { get; set; }

        /// <summary>
        /// Record_Id is text here, while No and Book_Id are 64-bit numbers.
        /// </summary>
        [DataMember(Order = 1, Name = "Record_Id")]
        public string Record_Id { get; set; }

        [DataMember(Order = 2, Name = "Book_Id")]
        public long Book_Id { get; set; }

        [DataMember(Order = 3, Name = "Book_Name")]
        public string Book_Name { get; set; }

        [DataMember(Order = 4, Name = "Phone_Number")]
        public string Phone_Number { get; set; }

        [DataMember(Order = 5, Name = "Book_Type")]
        public string Book_Type { get; set; }

        [DataMember(Order = 6, Name = "Base_Currency")]
        public string Base_Currency { get; set; }

        [DataMember(Order = 7, Name = "Account_Currency")]
        public string Account_Currency { get; set; }

        [DataMember(Order = 8, Name = "Book_Location")]
        public string Book_Location { get; set; }

        [DataMember(Order = 9, Name = "Book_Owner")]
        public string Book_Owner { get; set; }

        /// <summary>
        /// Audit_IP appears only in this row type among those shown.
        /// </summary>
        [DataMember(Order = 10, Name = "Audit_IP")]
        public string Audit_IP { get; set; }


        [DataMember(Order = 11, Name = "Image")]
        public string Image { get; set; }


        [DataMember(Order = 12, Name = "Action")]
        public string Action { get; set; }

        /// <summary>
        /// Audit fields here use underscored names, Audit_Action_At and Audit_Action_By, and both
        /// are text.
        /// </summary>
        [DataMember(Order = 13, Name = "Audit_Action_At")]
        public string Audit_Action_At { get; set; }

        [DataMember(Order = 14, Name = "Audit_Action_By")]
        public string Audit_Action_By { get; set; }

    }


}
