// Not in the code: written from the LRC and NLRC RM responses, which name its members.
namespace API.Services.Contracts
{
    public enum CustomerFilter
    {
        LRC,
        NLRC
    }
}
