namespace PelroRio.SVCLib.Core.DB
{
    /// <summary>
    /// Db_Error is 0, so an unset value reads as an error rather than as success.
    /// </summary>
    public enum Database_Transaction_Response
    {
        Db_Error = 0,
        Db_Successful = 1,
        DB_Unsuccessful = 2,
        Db_No_Data = 3,
        DB_No_Table_Exist = 4

    }
}
