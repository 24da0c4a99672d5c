using System.Runtime.Serialization;

namespace PelroRio.Services.RMW.DataContract
{
    /// <summary>A bond of a list: the columns that DB_RMW.DB_GetBondList reads.</summary>
    [DataContract]
    public class GetBondList
    {
        [DataMember]
        public string Product_Name { get; set; }
        [DataMember]
        public string Note_Master_Id { get; set; }
    }
}
