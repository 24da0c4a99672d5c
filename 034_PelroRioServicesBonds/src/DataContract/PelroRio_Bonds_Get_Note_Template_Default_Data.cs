/*
 * Data contract for template default amounts and sizes, each a double that deserializes as 0 when
 * the message leaves it out.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
    public class PelroRio_Bonds_Get_Note_Template_Default_Data
    {
        /// <summary>
        /// Being a double, a value such as 0.1 is held approximately, so exact equality tests on
        /// these amounts can fail.
        /// </summary>
        [DataMember]
        public double NTD_PerUnit_Equivalent_Amount
        {
            get;
            set;
        }

        [DataMember]
        public double NTD_Minimum_Investment_Amount
        {
            get;
            set;
        }

        [DataMember]
        public double NTD_Maximum_Issue_Size
        {
            get;
            set;
        }

        [DataMember]
        public double NTD_Minimum_Issue_Size
        {
            get;
            set;
        }

        [DataMember]
        public double NTD_Trigger_Amount_Warning
        {
            get;
            set;
        }
    }
}
