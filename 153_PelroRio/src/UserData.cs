/*
 * Holds one user record as public fields, all strings starting empty. The second constructor does
 * the same and then sets L_Id from its argument.
 */
using Microsoft.VisualBasic.CompilerServices;

namespace PelroRio
{
    /// <summary>
    /// The type has no validation or behaviour; each field accepts any value directly.
    /// </summary>
    public class UserData
    {
        public string L_Status;
        public string Active;
        public string U_Id;
        public string L_Id;
        public string Password_1;
        public string Password_2;
        public string Host;
        public string NL_Entity_Id;
        public string External_ID;
        public string Primary_Email_Address;
        public string DeptName;

        public UserData()
        {
            L_Status = string.Empty;
            Active = string.Empty;
            U_Id = string.Empty;
            L_Id = string.Empty;
            Password_1 = string.Empty;
            Password_2 = string.Empty;
            Host = string.Empty;
            NL_Entity_Id = string.Empty;
            External_ID = string.Empty;
            Primary_Email_Address = string.Empty;
            DeptName = string.Empty;
        }

        /// <summary>
        /// L_Id is first set to empty and then overwritten with the argument, so passing null
        /// leaves L_Id null while every other field stays empty.
        /// </summary>
        public UserData(string _L_ID)
        {
            L_Status = string.Empty;
            Active = string.Empty;
            U_Id = string.Empty;
            L_Id = string.Empty;
            Password_1 = string.Empty;
            Password_2 = string.Empty;
            Host = string.Empty;
            NL_Entity_Id = string.Empty;
            External_ID = string.Empty;
            Primary_Email_Address = string.Empty;
            DeptName = string.Empty;

            L_Id = _L_ID;
        }
    }

}
