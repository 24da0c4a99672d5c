using System;
using System.Linq;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.RMBranchMigration
{
    /// <summary>
    /// Carries one RM migration request: the RM being moved (old id and name), the RM taking over
    /// (new id and name), and the customer group keys on both sides. Only properties marked
    /// DataMember cross the service boundary. Because the class has no DataContract attribute,
    /// those marks only count once the class is made a data contract.
    /// </summary>
    public class RMCustomerInfo
    {
        /**********  stores Old RM Names ***********/
        [DataMember]
        public string RMToBeMigrated { get; set; }
        /**********  stores Old RM Id ***********/
        [DataMember]
        public Int64 RMIdToBeMigrated { get; set; }
        /********   stores BookName Name ********/
        [DataMember]
        public string BookName { get; set; }
        /**********  stores New RM Id ***********/
        [DataMember]
        public Int64 RMIdMigrated { get; set; }
        /**********  stores New RM Name ***********/
        [DataMember]
        public string RMMigrated { get; set; }
        /****** store EntityId ********/
        [DataMember]
        public Int64 EntityId { get; set; }
        /****** RM/Branch/Desk Group Name ********/
        [DataMember]
        public string RMGroupName { get; set; }
        /******* CustomerGroup Key or key of Group from which RM is migrating*********/
        [DataMember]
        public string OldRMGroupKey { get; set; }
        /***** CustomerGroup Key or key of Group to which RM is migrating ******/
        [DataMember]
        public string NewRMGroupKey { get; set; }
        /****** CustomerGroup Name in newly created CustomerGroup ***********/
        [DataMember]
        public string CustomerGroupName { get; set; }
        /***** Need to migrate Customer Name ************/
        [DataMember]
        public string CustomerName { get; set; }

    }
}
