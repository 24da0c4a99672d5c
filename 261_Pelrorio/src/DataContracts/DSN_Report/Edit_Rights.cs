/*
 * Holds seven string members, including the Visible, Read_Only and Mandatory settings for a
 * Group_Name and UDF_Pointer, serialized in their fixed Order.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.DSN_Report
{
    [DataContract]
    public class Edit_Rights
    {
        [DataMember(Order = 1)]
        public string Group_Name { get; set; }

        [DataMember(Order = 2)]
        public string Type { get; set; }

        [DataMember(Order = 3)]
        public string UDF_Pointer { get; set; }

        /// <summary>
        /// These settings are strings, not bools, so whatever text arrives is kept unconverted and
        /// readers must interpret it.
        /// </summary>
        [DataMember(Order = 4)]
        public string Visible { get; set; }

        [DataMember(Order = 5)]
        public string Read_Only { get; set; }

        [DataMember(Order = 6)]
        public string Mandatory { get; set; }

        [DataMember(Order = 7)]
        public string Active_YN { get; set; }
    }
}
