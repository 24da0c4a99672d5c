/*
 * Data contract joining a guarantor's id and code with three credit rating strings, all serialized
 * as data members.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
    public class PelroRio_Bonds_Get_Guarantor_Rating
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
        public string Credit_Rating
        {
            get;
            set;
        }

        /// <summary>
        /// Capital C here, unlike credit_Rating1 in the add-on contract; names match
        /// case-sensitively, so the two members are distinct on the wire.
        /// </summary>
        [DataMember]
        public string Credit_Rating1
        {
            get;
            set;
        }

        [DataMember]
        public string Credit_Rating2
        {
            get;
            set;
        }
    }
}
