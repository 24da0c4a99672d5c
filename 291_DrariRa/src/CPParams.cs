/*
 * Plain field holder for the values IsValidInput checks, in its order.
 */
namespace DrariRa
{
    public class CPParams
    {
        public string DatabaseUserName;
        public string OldPassword;
        public string NewPassword;
        public string ConfirmedPassword;
        public bool ValidateOldPassword;
    }
}
