// Not in the code: written from the LRC and NLRC RM responses, which implement it.
namespace API.Services.Contracts
{
    /// <summary>
    /// A response that tells which customer filter (LRC or NLRC) it answers.
    /// </summary>
    public interface ICustomerFilterResponse
    {
        CustomerFilter GetCustomerFilter();
    }
}
