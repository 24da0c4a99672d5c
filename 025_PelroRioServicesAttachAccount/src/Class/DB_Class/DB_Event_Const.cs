/*
 * Numbers the database events insert, delete, pre-update and post-update as integers 0 to 3.
 */
namespace PelroRio.Services.AttachAccount.Class.DB_Class
{
    public enum DB_Event_Const : int
    {
        DB_INSERT = 0,
        DB_DELETE = 1,
        DB_PREUPDATE = 2,
        DB_POSTUPDATE = 3
    }
}
