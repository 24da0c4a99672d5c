/*
 * Groups a mode string, a string flag, an integer product ID, a user string and a DateTime as
 * settable properties. Each has a DataMember attribute repeating its name, marking it required and
 * giving Orders 0 to 4.
 */
using System;
using System.Runtime.Serialization;

namespace Pelrorio.Services.RuleEngineMaster.DataContract
{
    public class DC_Save_Data
    {
        [DataMember(Name = "strUpdateInsertMode", IsRequired = true, Order = 0)]
	    public string strUpdateInsertMode{ get; set; }

        [DataMember(Name = "strNewRuleEngineFlow_YN", IsRequired = true, Order = 1)]
        public string strNewRuleEngineFlow_YN { get; set; }

        /// <summary>
        /// I_Product_ID is an int, so it reads as 0 if never set. It cannot hold IDs above
        /// 2,147,483,647.
        /// </summary>
        [DataMember(Name = "I_Product_ID", IsRequired = true, Order = 2)]
        public int I_Product_ID { get; set; }

        [DataMember(Name = "UserID", IsRequired = true, Order = 3)]
        public string UserID { get; set; }

        /// <summary>
        /// Global_Server_Date is a non-nullable DateTime and reads as DateTime.MinValue when never
        /// assigned.
        /// </summary>
        [DataMember(Name = "Global_Server_Date", IsRequired = true, Order = 4)]
        public DateTime Global_Server_Date { get; set; }
        
    }
}
