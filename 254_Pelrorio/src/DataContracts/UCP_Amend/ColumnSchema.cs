namespace PelroRio.DataContracts.UCP_Amend
{
    using System;

    /// <summary>
    /// This class defines the data contract for DEALGRID COLUMN
    /// </summary>
    [Serializable]
    public class ColumnSchema
    {
        public string fieldName { get; set; }

        public string fieldDisplayName { get; set; }

        public string fieldType { get; set; }

        /// <summary>
        /// This matches the Format column of DB_GetColumnName_DealAmend, where missing formats come
        /// back as 0.
        /// </summary>
        public int fieldFormat { get; set; }
    }
}
