/*
 * Carries one account-detail screen parameter: its id, label, on-screen length, format, bitmap and
 * two extra strings, with explicit DataMember orders.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.MetaDataSetup
{
    [DataContract]
    public class Account_Details_Parameters
    {
        [DataMember(Order = 1)]
        public long I_CDM_Id
        {
            get;
            set;
        }

        [DataMember(Order = 2)]
        public string CDL_Screen_Label
        {
            get;
            set;
        }

        [DataMember(Order = 3)]
        public string CDL_Field_Length_On_Screen
        {
            get;
            set;
        }

        [DataMember(Order = 4)]
        public string CDL_Format
        {
            get;
            set;
        }

        [DataMember(Order = 5)]
        public string CDL_Bitmap
        {
            get;
            set;
        }

        /// <summary>
        /// Misk4 shares Order 4 with CDL_Format, and Misk5 shares Order 5 with CDL_Bitmap. Ties
        /// sort by name, so the wire order is I_CDM_Id, CDL_Screen_Label,
        /// CDL_Field_Length_On_Screen, CDL_Format, Misk4, CDL_Bitmap, Misk5.
        /// </summary>
        [DataMember(Order = 4)]
        public string Misk4
        {
            get;
            set;
        }

        [DataMember(Order = 5)]
        public string Misk5
        {
            get;
            set;
        }
    }
}
