/*
 * Groups seven settable properties: destination and source product IDs, destination and source
 * template IDs, a string flag, a user string and a DateTime. Each has a DataMember attribute that
 * repeats its property name, marks it required and assigns an Order.
 */
using System;
using System.Runtime.Serialization;

namespace Pelrorio.Services.RuleEngineMaster.DataContract
{
    public class DC_Copy_All_Details
    {
        [DataMember(Name = "I_DestinationProduct_ID", IsRequired = true, Order = 0)]
        public int I_DestinationProduct_ID { get; set; }

        [DataMember(Name = "DestinationTemplate_ID", IsRequired = true, Order = 1)]
        public int DestinationTemplate_ID { get; set; }

        [DataMember(Name = "SourceTemplate_ID", IsRequired = true, Order = 2)]
        public int SourceTemplate_ID { get; set; }

        /// <summary>
        /// I_SourceProduct_ID is a long while I_DestinationProduct_ID is an int. A source value
        /// above 2,147,483,647 fits here but cannot be assigned to the destination property without
        /// an explicit cast.
        /// </summary>
        [DataMember(Name = "I_SourceProduct_ID", IsRequired = true, Order = 3)]
        public long I_SourceProduct_ID { get; set; }

        [DataMember(Name = "strNewRuleEngineFlow_YN", IsRequired = true, Order = 4)]
        public string strNewRuleEngineFlow_YN { get; set; }

        [DataMember(Name = "g_DB_User", IsRequired = true, Order = 5)]
        public string g_DB_User { get; set; }

        /// <summary>
        /// DateTime is a value type, so a GlobalServerDate that is never assigned reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        [DataMember(Name = "GlobalServerDate", IsRequired = true, Order = 5)]
        public DateTime GlobalServerDate { get; set; }
    }
}
