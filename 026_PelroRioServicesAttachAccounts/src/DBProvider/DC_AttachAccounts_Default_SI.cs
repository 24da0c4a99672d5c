/*
 * Declares four enumerations with explicitly numbered members. The service contract takes
 * SI_Event_Const and SI_AC_Lookup_Const as parameters of Get_AC_Type_Info, and takes
 * SI_Event_Const also in Fill_AC_Lookup_Drop_Down.
 */
namespace PelroRio.Services.AttachAccounts.DBProvider
{
    /// <summary>
    /// Each value is fixed explicitly, so adding a member does not shift the numbers of existing
    /// ones.
    /// </summary>
    public enum DB_Event_Const
    {
        DB_INSERT = 0,
        DB_DELETE = 1,
        DB_PREUPDATE = 2,
        DB_POSTUPDATE = 3,
    }

    /// <summary>
    /// Passed to Get_AC_Type_Info as i_SI_ACL_Const; its values run without gaps from 0 to 19.
    /// </summary>
    public enum SI_AC_Lookup_Const
    {
        ACL_AC_TYPE_ID = 0,
        ACL_ENTITY_ID = 1,
        ACL_AC_TYPE_CODE = 2,
        ACL_AC_TYPE_DESC = 3,
        ACL_OUR_CODE = 4,
        ACL_OUR_SUBCODE = 5,
        ACL_EXPORT_CODE = 6,
        ACL_VISIBILITY_MAP = 7,
        ACL_AC_NO_BASEDYN = 8,
        ACL_TENOR_BASEDYN = 9,
        ACL_AC_NO_REQUIREDYN = 10,
        ACL_TENOR_REQUIREDYN = 11,
        ACL_EARLY_UPLIFT_REQUIREDYN = 12,
        ACL_RESIDUAL_RELATEDYN = 13,
        ACL_ACTIVEYN = 14,
        ACL_MISC1 = 15,
        ACL_MISC2 = 16,
        ACL_MISC3 = 17,
        ACL_MISC4 = 18,
        ACL_MISC5 = 19,
    }

    public enum SI_Event_Const
    {
        SI_TDE = 0,
        SI_VDE = 1,
        SI_NFD = 2,
        SI_MCO = 3,
        SI_MCA = 4,
        SI_MCI = 5,
        SI_ODA = 6,
    }

    public enum SI_Flag_Const
    {
        SI_Not_Present = 0,
        SI_Read_Only = 1,
        SI_Inserted = 2,
        SI_Edited = 3,
        SI_Deleted = 4,
        SI_From_DB = 5,
        SI_From_DB_Read_Only = 6,
        SI_Not_Present_Read_Only = 7,
        SI_Present = 8,
    }
}
