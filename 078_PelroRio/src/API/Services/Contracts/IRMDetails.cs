// Not in the code: written from NLRC_RM and RelManager, which implement it.
namespace API.Services.Contracts
{
    /// <summary>
    /// The book, phone number and staff id of an RM.
    /// </summary>
    public interface IRMDetails
    {
        string BookName { get; set; }
        string PhoneNumber { get; set; }
        string StaffID { get; set; }
    }
}
