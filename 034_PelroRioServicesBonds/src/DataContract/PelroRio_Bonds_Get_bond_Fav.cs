/*
 * Data contract with a single favourite name string, PFM_Favourite_Name, which is null if absent.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
    public class PelroRio_Bonds_Get_bond_Fav
    {
        [DataMember]
        public string PFM_Favourite_Name
        {
            get;
            set;
        }
    }
}
