/*
 * Describes one recent activity row as a data contract; all members serialize under their property
 * names in alphabetical order, and only Notional is numeric.
 */
namespace PelroRio.DataContracts.Workflow.Blotter
{
    /// <summary>
    /// This contains Information about Recent Activities, them time taken and its Counterparty dteails.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class RecentActivitiesDetails
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string S_ID { get; set; }                    

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Underlying { get; set; }               

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Status { get; set; }                      

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Product_Name { get; set; }                

        /// <summary>
        /// A long, so fractional notionals cannot be carried, and a missing element deserializes as
        /// 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Notional { get; set; }                      

        /// <summary>
        /// Kept as a string, so the processing time is passed through unparsed in whatever format
        /// the sender used.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TS_Processed_At { get; set; }             

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Counterparty { get; set; }                
    }
}
