/*
 * Declares an internal class with no members, so nothing in it runs.
 */
namespace PelroRio.Services.ConfigurableFIXExpressions.DB_Provider
{
    class DB_ConfigurableFIXExpressions
    {

    }
}
