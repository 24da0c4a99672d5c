/*
 * Holds one definition detail: its screen label, field length, format, bitmap, CAM_ID and two misc
 * strings, with Orders 1 to 7 matching declaration order.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.MetaDataSetup
{
    [DataContract]
    public class Definition_Details
    {
        [DataMember(Order = 1)]
        public string Screen_Label
        {
            get;
            set;
        }

        [DataMember(Order = 2)]
        public string Field_Length
        {
            get;
            set;
        }

        [DataMember(Order = 3)]
        public string Format
        {
            get;
            set;
        }

        [DataMember(Order = 4)]
        public string Bitmap
        {
            get;
            set;
        }

        /// <summary>
        /// Misc5 has Order 5 and Misc4 has Order 7, so Misc5 goes on the wire before CAM_ID and
        /// Misc4, following the Order values rather than the numbering in the names.
        /// </summary>
        [DataMember(Order = 5)]
        public string Misc5
        {
            get;
            set;
        }

        /// <summary>
        /// CAM_ID is a string here, while CAM_Id in Account_Holder_Definition_Master_Details is a
        /// long.
        /// </summary>
        [DataMember(Order = 6)]
        public string CAM_ID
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
    }
}
