/*
 * Two integer enums: eight event codes numbered 0 to 7, and eight flag states numbered 0 to 7 that
 * cover not present, read only, inserted, edited, deleted and loaded from the database.
 */
namespace PelroRio.Services.AttachAccount.Class.DB_Class
{
    public enum SI_Event_Const : int
    {
        SI_TDE = 0,
        SI_VDE = 1,
        SI_NFD = 2,
        SI_MCO = 3,
        SI_MCA = 4,
        SI_MCI = 5,
        SI_ODA = 6,
        SI_MCL = 7
    }

    public enum SI_Flag_Const : int
    {
        SI_Not_Present = 0,
        SI_Read_Only = 1,
        SI_Inserted = 2,
        SI_Edited = 3,
        SI_Deleted = 4,
        SI_From_DB = 5,
        SI_From_DB_Read_Only = 6,
        SI_Not_Present_Read_Only = 7
    }
}
