/*
 * Declares an empty class with only a parameterless constructor.
 */
namespace PelroRio.Services.DateCalculation
{
    class DB_DateCalculation
    {
        public DB_DateCalculation()
        {
        }
    }
}
