/*
 * Carries a record of five values: two strings, an integer ID and two doubles. Each has a
 * DataMember attribute that repeats the property name as its wire name, sets IsRequired and gives
 * an Order from 0 to 4.
 */
using System.Runtime.Serialization;

namespace Pelrorio.Services.RuleEngineMaster.DataContract
{
    public class DC_CCy_Share
    {
        [DataMember(Name = "LONGNAME", IsRequired = true, Order = 0)]
        public string LONGNAME { get; set; }
        
        /// <summary>
        /// ID is an int, so when it is never set it reads as 0, not null.
        /// </summary>
        [DataMember(Name = "ID", IsRequired = true, Order = 1)]
	    public int ID{ get; set; }

        [DataMember(Name = "CODE", IsRequired = true, Order = 2)]
        public string CODE { get; set; }

        [DataMember(Name = "YEARBASISSHORTTERM", IsRequired = true, Order = 3)]
	    public double YEARBASISSHORTTERM{ get; set; }

        [DataMember(Name = "LOTSIZE", IsRequired = true, Order = 4)]
        public double LOTSIZE { get; set; }
    }
}
