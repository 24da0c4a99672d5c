namespace PelroRio.BO.LSSLIB
{
    /// <summary>
    /// Names of the logged-in user's filter values; DB_GetGroupDivisionInfoForAppAccess builds its
    /// filter XML (DataSet and column names) from these member names.
    /// </summary>
    internal class FilterParams
    {
        internal string LoggedInUserID { get; set; }
        internal string LoggedInUserGroupID { get; set; }
        internal string LoggedInUserGroupRole { get; set; }
        internal int LoggedInUserHomeEntityID { get; set; }
    }
}
