/*
 * Returns provider-specific SQL text: table hint clauses and the server date function.
 */
namespace PelroRio.SVCLib.Core.DB
{
    public interface IFinIQDBSupport
    {
        string WITHNOLOCKClause();
        string WITHRowLOCKClause();
        string WITHREADPASTClause();
        string DBServerDateFunction();
    }
}
