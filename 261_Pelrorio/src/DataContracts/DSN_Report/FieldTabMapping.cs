/*
 * Pairs a UDF_Field with a Tab_Name plus Action, Buttons and Message_Box settings, six strings
 * serialized in Order.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.DSN_Report
{
    [DataContract]
    public class FieldTabMapping
    {
        /// <summary>
        /// No member sets IsRequired, so any of them may be absent on the wire and arrive as null.
        /// </summary>
        [DataMember(Order = 1)]
        public string UDF_Field { get; set; }

        [DataMember(Order = 2)]        
        public string Tab_Name { get; set; }

        [DataMember(Order = 3)]
        public string Action { get; set; }

        [DataMember(Order = 4)]
        public string Buttons { get; set; }

        [DataMember(Order = 5)]
        public string Message_Box { get; set; }

        [DataMember(Order = 6)]
        public string Active_YN { get; set; }
    }
}
