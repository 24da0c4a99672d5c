/*
 * Holds one layout override row (Application, Type, Worflow_Type, Target_Value, Layout_Code and an
 * active flag) as six strings serialized in Order.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.DSN_Report
{
    [DataContract]
    public class ucp_LayoutOverrideMapping_GetDefaultLogins
    {
        [DataMember(Order = 1)]
        public string Application { get; set; }

        [DataMember(Order = 2)]
        public string Type { get; set; }

        /// <summary>
        /// The property name is also the wire element name, so renaming Worflow_Type stops it
        /// matching data serialized under the current name.
        /// </summary>
        [DataMember(Order = 3)]
        public string Worflow_Type { get; set; }

        [DataMember(Order = 4)]
        public string Target_Value { get; set; }

        [DataMember(Order = 5)]
        public string Layout_Code { get; set; }

        [DataMember(Order = 6)]
        public string Active_YN { get; set; }
    }
}
