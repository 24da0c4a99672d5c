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
        DB_No_Table_Exist = 4,
        DONOTAPPLICABLE = 5,
        Data_Exists = 6,
        NONE = 7,
        NO_CHANGE = 8,
        MC_COPY_PENDING = 9,
        ALREADY_EXISTS = 10,
        AlreadyDone = 11,
        NULL_FOUND = 12,
        Save_Message = 13

    }
}
