/*
 * Declares an empty public class with no members or behavior.
 */
namespace PelroRio.Services.ProductSearch
{
    public class EmptyProductSearch
    {
    }
}
