/*
 * Data contract for a guarantor row with a long id plus code and name strings; an omitted id
 * deserializes as 0, omitted strings as null.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
    public class PelroRio_Bonds_Get_Guarantor
    {
        [DataMember]
        public long Guarantor_Id
        {
            get;
            set;
        }

        [DataMember]
        public string Guarantor_Code
        {
            get;
            set;
        }

        [DataMember]
        public string Guarantor_Name
        {
            get;
            set;
        }
    }
}
