/*
 * Data contract for one group rights row: group name, id and type, UDF field, template id, queue,
 * visibility and activity markers, target value, and creation info.
 */
using System;
using System.Runtime.Serialization;


namespace PelroRio.DataContracts.UDFLayoutDesign
{
    [DataContract]
    public class ucp_get_group_data
    {

        [DataMember]
        public int ER_ID { get; set; }
        [DataMember]
        public string ER_Group_Name { get; set; }
        [DataMember]
        public string ER_UDF_Field { get; set; }
        [DataMember]
        public string ER_Template_Id { get; set; }
        [DataMember]
        public string ER_Active_YN { get; set; }

        [DataMember]
        public string ER_GroupUDF { get; set; }

        [DataMember]
        public string ER_Queue { get; set; }

        [DataMember]

        public string ER_Group_ID { get; set; }

        [DataMember]

        public string ER_Group_Type { get; set; }

        [DataMember]

        public string ER_Visible_YN { get; set; }

        [DataMember]

        public string ER_Created_By { get; set; }
        /// <summary>
        /// ER_Created_At is a non-nullable DateTime, so an unset value travels as
        /// DateTime.MinValue; the empty parentheses on the attribute change nothing.
        /// </summary>
        [DataMember()]
        public DateTime ER_Created_At { get; set; }

        [DataMember]

        public string ER_Misc4 { get; set; }

        [DataMember]
        public string ER_Type { get; set; }
        [DataMember]
        public string ER_Target_Value { get; set; }


    }
}
