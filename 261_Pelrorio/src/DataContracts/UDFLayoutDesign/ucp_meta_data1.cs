/*
 * Data contract for one field metadata row: a serial number, display and field names, a type, and
 * mandatory, deal-entry, read-only, visibility and reference settings as strings. Sr_No is
 * nullable, so a row can be sent without a number.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UDFLayoutDesign
{
    [DataContract]
    public class ucp_meta_data1
    {

        [DataMember]
        public Nullable<long> Sr_No { get; set; }

        [DataMember]
        public String Display_Name { get; set; }

        [DataMember]

        public String Field_Name { get; set; }
        [DataMember]

        public String Field_PelroRio_Type { get; set; }
        [DataMember]

        public String Mandatory { get; set; }

        [DataMember]

        public String DealEntry { get; set; }

        [DataMember]

        public String ReadOnly { get; set; }

        [DataMember]

        public String Field_Visible_YN { get; set; }

        [DataMember]

        public String Reference { get; set; }


    }
}
