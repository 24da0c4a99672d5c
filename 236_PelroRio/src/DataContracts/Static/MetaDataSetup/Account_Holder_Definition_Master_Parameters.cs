/*
 * Carries the same eight values as Account_Holder_Definition_Master_Details under unprefixed
 * names. Order 1 to 8 fixes the wire order to the declaration order.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.MetaDataSetup
{
    [DataContract]
    public class Account_Holder_Definition_Master_Parameters
    {
        [DataMember(Order = 1)]
        public long ID
        {
            get;
            set;
        }

        /// <summary>
        /// The element name on the wire is Filed_Name exactly as declared. It differs from
        /// Field_Name in Customer_Definition_Master_Parameters, so the two contracts do not share
        /// that element.
        /// </summary>
        [DataMember(Order = 2)]
        public string Filed_Name
        {
            get;
            set;
        }

        [DataMember(Order = 3)]
        public string Default_Screen_Label
        {
            get;
            set;
        }

        [DataMember(Order = 4)]
        public string Misc1
        {
            get;
            set;
        }

        [DataMember(Order = 5)]
        public string Misc2
        {
            get;
            set;
        }

        [DataMember(Order = 6)]
        public string Misc3
        {
            get;
            set;
        }

        [DataMember(Order = 7)]
        public string Misc4
        {
            get;
            set;
        }

        [DataMember(Order = 8)]
        public string Misc5
        {
            get;
            set;
        }
    }
}
