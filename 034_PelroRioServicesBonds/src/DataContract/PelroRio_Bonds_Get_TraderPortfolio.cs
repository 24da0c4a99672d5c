/*
 * Data contract carrying one PM_Name string for a trader portfolio entry.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
    public class PelroRio_Bonds_Get_TraderPortfolio
    {
        [DataMember]
        public string PM_Name
        {
            get;
            set;
        }
    }
}
