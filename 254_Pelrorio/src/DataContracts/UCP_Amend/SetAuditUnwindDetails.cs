namespace PelroRio.DataContracts.UCP_Amend
{
    /// <summary>
    /// This class defines the data contract for deal_amend >Select event for unwind Amend
    /// </summary>
    public class SetAuditUnwindDetails
    {
        /// <summary>
        /// These are the same four fields as SetAuditDetails_DealAmend, and they go to the same
        /// stored procedure.
        /// </summary>
        public string template_id { get; set; }

        public string NDL_Note_Deal_Id { get; set; }

        public string NDL_AuditID { get; set; }

        public string NDL_Note_Master_Id { get; set; }
    }
}
