/*
 * Holds one group record as public fields, with every string starting empty and Flag false so no
 * field begins as null.
 */
using Microsoft.VisualBasic.CompilerServices;

namespace PelroRio
{
    /// <summary>
    /// The type has no validation or behaviour; each field accepts any value directly.
    /// </summary>
    public class GroupData
    {
        public string NU_ID;
        public string NU_Status;
        public string Name;
        public string Group;
        public string Address;
        public string Mobile;
        public string Phone;
        public string Fax;
        public string Email;
        public string Role;
        public string NU_Entity_Id;
        public bool Flag;
        public string LoginID;

        public GroupData()
        {
            NU_ID = string.Empty;
            NU_Status = string.Empty;
            Name = string.Empty;
            Group = string.Empty;
            Address = string.Empty;
            Mobile = string.Empty;
            Phone = string.Empty;
            Fax = string.Empty;
            Email = string.Empty;
            Role = string.Empty;
            NU_Entity_Id = string.Empty;
            Flag = false;
            LoginID = string.Empty;
        }
    }

}
