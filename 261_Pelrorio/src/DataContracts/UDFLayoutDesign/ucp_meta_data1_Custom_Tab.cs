/*
 * Data contract holding a field's display name and its field name as two optional strings.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UDFLayoutDesign
{
    [DataContract]
    public class ucp_meta_data1_Custom_Tab
    {



        [DataMember]

        public String Field_Display_Name { get; set; }

        [DataMember]

        public String Field_Name { get; set; }




    }
}
