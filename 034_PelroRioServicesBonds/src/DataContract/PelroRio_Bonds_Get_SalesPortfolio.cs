/*
 * Data contract carrying one PM_Name string for a sales portfolio entry.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
    public class PelroRio_Bonds_Get_SalesPortfolio
    {
        [DataMember]
        public string PM_Name
        {
            get;
            set;
        }
    }
}
