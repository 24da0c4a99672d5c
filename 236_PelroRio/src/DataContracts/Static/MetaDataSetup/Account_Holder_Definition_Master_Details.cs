/*
 * Holds one account-holder definition master row: its id, database field name, default screen
 * label and five misc strings. Orders 1 to 8 follow declaration order, so DataContractSerializer
 * writes the members as they appear, not alphabetically.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.MetaDataSetup
{
    [DataContract]
    public class Account_Holder_Definition_Master_Details
    {
        /// <summary>
        /// CAM_Id is a non-nullable long; a missing element deserializes as 0.
        /// </summary>
        [DataMember(Order = 1)]
        public long CAM_Id
        {
            get;
            set;
        }

        /// <summary>
        /// These members carry the same values as Account_Holder_Definition_Master_Parameters but
        /// with CAM_ prefixes. The element names differ, so one contract's XML does not bind to the
        /// other.
        /// </summary>
        [DataMember(Order = 2)]
        public string CAM_DB_Field_Name
        {
            get;
            set;
        }

        [DataMember(Order = 3)]
        public string CAM_Default_Screen_Label
        {
            get;
            set;
        }

        [DataMember(Order = 4)]
        public string CAM_Misc1
        {
            get;
            set;
        }

        [DataMember(Order = 5)]
        public string CAM_Misc2
        {
            get;
            set;
        }

        [DataMember(Order = 6)]
        public string CAM_Misc3
        {
            get;
            set;
        }

        [DataMember(Order = 7)]
        public string CAM_Misc4
        {
            get;
            set;
        }

        [DataMember(Order = 8)]
        public string CAM_Misc5
        {
            get;
            set;
        }
    }
}
