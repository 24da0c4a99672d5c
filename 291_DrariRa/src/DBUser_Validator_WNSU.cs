namespace DrariRa
{

    /// <summary>
    /// Validator for PelroRioApp and PelroRioAlt db users.
    /// Behavior -
    /// For PelroRioApp and PelroRioAlt, "Old Password" will not be checked - validation will be treated to be true
    /// </summary>
    public class DBUser_Validator_WNSU : DBUSERPWD_Validator
    {
        /// <summary>
        /// Old passwords are never checked for these users; any value passes.
        /// </summary>
        protected override bool ValidateOldPassword(string OldPassword)
        {
            return true;
        }
    }

}
