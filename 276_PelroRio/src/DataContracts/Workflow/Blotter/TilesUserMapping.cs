/*
 * Maps a user name to a tile id with a display sequence and update audit fields as a data
 * contract; every member is a string.
 */
namespace PelroRio.DataContracts.Workflow.Blotter
{
    /// <summary>
    /// This contract gives the mapted user and their Tiles Information.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class TilesUserMapping
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ID { get; set; }                

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName { get; set; }          

        /// <summary>
        /// A string, so ordering by it compares text, where "10" sorts before "2".
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Sequence { get; set; }         

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UpdatedAt { get; set; }       

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UpdatedBy { get; set; }     
    }
}
