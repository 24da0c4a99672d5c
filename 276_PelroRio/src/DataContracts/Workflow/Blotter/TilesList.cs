/*
 * Describes one tile as a data contract, holding its identity, size, style class, visibility flag
 * and audit fields. Every member is a string, so sizes, the flag and timestamps travel as text and
 * are only parsed, if at all, by the caller.
 */
namespace PelroRio.DataContracts.Workflow.Blotter
{
    /// <summary>
    /// This will get the Tiles information of the logged user.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class TilesList
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ID { get; set; }                 

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TileName { get; set; }          

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TileCode { get; set; }           

        /// <summary>
        /// Height and Width are strings, so a value such as "200px" or "200" passes through
        /// unchecked.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Height { get; set; }             

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Width { get; set; }             

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CssClass { get; set; }           

        /// <summary>
        /// A text flag; the contract does not limit it to particular values.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VisibleYN { get; set; }          

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CreatedAt { get; set; }            

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CreatedBy { get; set; }        
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UpdatedAt { get; set; }        
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UpdatedBy { get; set; }       
    }
}
