namespace PelroRio.DataContracts.UCP_Amend
{
    /// <summary>  
    /// This class defines the data contract for Mapping Inside Page Tab Management. 
    /// </summary> 
    public class SetAuditDetails_DealAmend : RequestHeader
    {
        public string template_id { get; set; }

        public string NDL_Note_Deal_Id { get; set; }

        public string NDL_AuditID { get; set; }

        public string NDL_Note_Master_Id { get; set; }
    }
}
