/*
 * Holds one customer definition master row: its id, database field name, default screen label and
 * five misc strings. Orders 1 to 8 make the members go on the wire in declaration order.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.MetaDataSetup
{
    [DataContract]
    public class Customer_Definition_Master_Details
    {
        /// <summary>
        /// CDM_Id is a non-nullable long, so an absent element leaves it at 0.
        /// </summary>
        [DataMember(Order = 1)]
        public long CDM_Id
        {
            get;
            set;
        }

        [DataMember(Order = 2)]
        public string CDM_DB_Field_Name
        {
            get;
            set;
        }

        [DataMember(Order = 3)]
        public string CDM_Default_Screen_Label
        {
            get;
            set;
        }

        [DataMember(Order = 4)]
        public string CDM_Misc1
        {
            get;
            set;
        }

        /// <summary>
        /// cdm_Misc2 is lower-case while its siblings use CDM_. Data contract names are
        /// case-sensitive, so this element binds only when it is sent as cdm_Misc2.
        /// </summary>
        [DataMember(Order = 5)]
        public string cdm_Misc2
        {
            get;
            set;
        }

        [DataMember(Order = 6)]
        public string CDM_Misc3
        {
            get;
            set;
        }

        [DataMember(Order = 7)]
        public string CDM_Misc4
        {
            get;
            set;
        }

        [DataMember(Order = 8)]
        public string CDM_Misc5
        {
            get;
            set;
        }
    }
}
