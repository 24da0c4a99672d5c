/*
 * Data contract holding one user ID, filled from database user rows.
 */
namespace PelroRio.Services.WorkflowCallback.DataContract
{
    using System.Runtime.Serialization;

    [DataContract]
    public class OrderResponseContract
    {
        [DataMember(Order = 1)]
        public string UserID { get; set; }
    }
}
