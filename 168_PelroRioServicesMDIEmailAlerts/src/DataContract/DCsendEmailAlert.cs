/*
 * Defines a serializable data contract carrying one string member, EmailStatus, which is exchanged
 * in service messages.
 */
using System.Runtime.Serialization;

using System.ServiceModel;

using System.Data.SqlClient;






namespace PelroRio.Services.MDI_EmailAlerts.DataContract

{
    /// <summary>

    /// sendEmailAlert service

    /// </summary>

    [DataContract]

    public class DCsendEmailAlert

    {

        [DataMember]
        public string EmailStatus
        {
            get;

            set;

        }

    }
}
