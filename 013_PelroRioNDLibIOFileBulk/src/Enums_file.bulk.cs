/*
 * Declares three enumerations: a data source kind, a field value origin, and a padding direction.
 */
namespace PelroRio.NDLib.IO.File_Bulk
{
    public enum DbSource
    {
        DataTable,
        StoredProcedure,
        View
    }

    public enum fieldValueType
    {
        DatabaseField,
        HardCoded,
        RecordCount
    }

    public enum padDirection
    {
        LEFT,
        RIGHT,
        NONE
    }
}
