/*
 * Carries the eight values of Customer_Definition_Master_Details under unprefixed names (ID,
 * Field_Name, Default_Screen_Label, Misc1 to Misc5), in declaration order through Orders 1 to 8.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.MetaDataSetup
{
    [DataContract]
    public class Customer_Definition_Master_Parameters
    {
        /// <summary>
        /// ID is a non-nullable long and IsRequired is set on no member, so a request without ID
        /// binds as 0 rather than failing.
        /// </summary>
        [DataMember(Order = 1)]
        public long ID
        {
            get;
            set;
        }

        [DataMember(Order = 2)]
        public string Field_Name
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
