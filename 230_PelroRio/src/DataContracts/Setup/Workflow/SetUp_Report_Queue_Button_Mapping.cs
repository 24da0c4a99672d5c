/*
 * Describes how a workflow button behaves in one queue. It holds the button's mapping ID, an
 * enabled flag, the queues to move to on success or failure, a stored procedure name, three free
 * text slots and three audit pairs. Workflow title, queue name and button caption come first as
 * display text. Each DataMember sets the element name and Order, so changing a Name or reusing an
 * Order value changes the contract that clients exchange.
 */
#region using

using System;
using System.Runtime.Serialization;

#endregion

namespace PelroRio.DataContracts.Setup.Workflow
{
    [DataContract()]
    public class SetUp_Report_Queue_Button_Mapping
    {
        [DataMember(Order = 1, Name = "WTM_Title")]
        public string WTM_Title { get; set; }
        [DataMember(Order = 2, Name = "QM_Name")]
        public string QM_Name { get; set; }
        [DataMember(Order = 3, Name = "WB_Caption")]
        public string WB_Caption { get; set; }
        /// <summary>
        /// The mapping ID and both target queue IDs are 16-bit shorts, so only values from -32768
        /// to 32767 fit; a queue number of 40000 cannot be assigned to them.
        /// </summary>
        [DataMember(Order = 4, Name = "QBM_ID")]
        public short QBM_ID { get; set; }
        /// <summary>
        /// The enabled flag is a plain string, and nothing in this contract restricts which values
        /// it may hold.
        /// </summary>
        [DataMember(Order = 5, Name = "QBM_Enabled_YN")]
        public string QBM_Enabled_YN { get; set; }
        [DataMember(Order = 6, Name = "QBM_Success_Queue_ID")]
        public short QBM_Success_Queue_ID { get; set; }
        [DataMember(Order = 7, Name = "QBM_Fail_Queue_ID")]
        public short QBM_Fail_Queue_ID { get; set; }
        [DataMember(Order = 8, Name = "QBM_SP")]
        public string QBM_SP { get; set; }
        /// <summary>
        /// Three free text slots that this contract carries without giving them any meaning.
        /// </summary>
        [DataMember(Order = 9, Name = "QBM_Text1")]
        public string QBM_Text1 { get; set; }
        [DataMember(Order = 10, Name = "QBM_Text2")]
        public string QBM_Text2 { get; set; }
        [DataMember(Order = 11, Name = "QBM_Text3")]
        public string QBM_Text3 { get; set; }
        /// <summary>
        /// Created, Modified and Updated each pair a non-nullable DateTime with a user string, so
        /// an unset time reads as DateTime.MinValue.
        /// </summary>
        [DataMember(Order = 12, Name = "QBM_Created_At")]
        public DateTime QBM_Created_At { get; set; }
        [DataMember(Order = 13, Name = "QBM_Created_By")]
        public string QBM_Created_By { get; set; }
        [DataMember(Order = 14, Name = "QBM_Modified_At")]
        public DateTime QBM_Modified_At { get; set; }
        [DataMember(Order = 15, Name = "QBM_Modified_By")]
        public string QBM_Modified_By { get; set; }
        [DataMember(Order = 16, Name = "QBM_Updated_At")]
        public DateTime QBM_Updated_At { get; set; }
        [DataMember(Order = 17, Name = "QBM_Updated_By")]
        public string QBM_Updated_By { get; set; }
    }
}
