namespace PelroRio.NDLib.IO.File
{
    /// <summary>
    /// Describes the three direction that a string value can be padded to fit the required length.
    /// </summary>
    public enum padDirection
    {
        /// <summary>
        /// Padding should go to the left of the string.
        /// </summary>
        LEFT,
        /// <summary>
        /// Padding should go to the right of the string.
        /// </summary>
        RIGHT,
        /// <summary>
        /// Do not pad the string.
        /// </summary>
        NONE
    }   // public enum padDirection

    /// <summary>
    /// Denotes the three type of objects that can be output from a file line.
    /// </summary>
    public enum fieldValueType
    {
        /// <summary>
        /// Value type comes from a database column.
        /// </summary>
        DatabaseField,
        /// <summary>
        /// A specific constant value goes here.  This value will be the same for all records to be outputted.
        /// </summary>
        HardCoded,
        /// <summary>
        /// The count of total records as they are printed.
        /// </summary>
        RecordCount
    }   // enum fieldValueType

    /// <summary>
    /// These are the potential sources for data to output.
    /// </summary>
    public enum DbSource
    {
        /// <summary>
        /// Use a data table from a dataset.
        /// </summary>
        DataTable,
        /// <summary>
        /// Use a stored procedure.
        /// </summary>
        StoredProcedure,
        /// <summary>
        /// Use a view.
        /// </summary>
        View
    }   // public enum DbSource
}   // namespace PelroRio.NDLib.IO.File
