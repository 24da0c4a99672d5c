/*
 * One-field data contract; UpdateEmail_Notification_Status turns an array of these into a
 * DataTable for the data layer.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DocGen.DocumentHistory
{
    [DataContract(
     Name = "EmailNotificationStatus")]
    public class EmailNotificationStatus
    {
        [DataMember(
            Order = 1)]
        public string PrimaryTransactionNo { get; set; }

    }
}
