namespace PelroRio.DataContracts.UCP_Amend
{
    /// <summary>
    /// This class defines the data contract for GetUCP_Amend
    /// </summary>
    public class GetUCPAmend
    {
        /// <summary>
        /// The note identifier travels as a string and is not checked here.
        /// </summary>
        public string Noteid { get; set; }
    }
}
