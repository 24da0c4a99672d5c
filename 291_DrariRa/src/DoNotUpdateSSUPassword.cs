namespace DrariRa
{

    /// <summary>
    /// Performs no operation and returns true.
    /// </summary>
    public class DoNotUpdateSSUPassword : IFinIQDBPasswordManager
    {
        /// <summary>
        /// Used where the server password must stay unchanged; always succeeds and leaves the
        /// message untouched.
        /// </summary>
        public bool ChangePassword(string DatabaseUserName, string OldPassword, string NewPassword, string Cipher, ref string ProcessResponseMessage)
        {
            return true;
        }
    }

}
