/*
 * Status codes for database operations, numbered 0 to 32 in declaration order.
 */
namespace PelroRio.SVCLib.Core.DB
{
    public enum Database_Transaction_Response
    {
        /// <summary>
        /// Db_Error is 0, so a default or unassigned value of this type reads as Db_Error.
        /// </summary>
        Db_Error = 0,
        /// <summary>
        /// Db_Successful, Success, DB_SUCCESS, dtrSuccessful, RES_OK and TR_SUCCESSFUL all hold
        /// different values, so comparing against one of them does not match the others.
        /// </summary>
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
        Save_Message = 13,
        Success = 14,
        FunctionFailed = 15,
        NodataFound = 16,
        DataAvailable = 17,
        RecordLocked = 18,
        One_Record_Effected = 19,
        No_Records_Effected = 20,
        DB_SUCCESS = 21,
        DB_FAIL = 22,
        DB_FAIL_NO_ROWS_RETURN = 23,
        dtrSuccessful = 24,
        dtrUnknownError = 25,
        dtrInsufficientBalance = 26,
        dtrLimitExceeded = 27,
        RES_OK = 28,
        RES_ERROR = 29,
        TR_SUCCESSFUL = 30,
        TR_DATABASE_ERROR = 31,
        TR_DB_CONTEXT_NOT_CREATED = 32

    }
}
