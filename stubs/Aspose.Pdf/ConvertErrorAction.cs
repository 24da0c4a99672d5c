// Replacement for Aspose.Pdf's ConvertErrorAction (added for 094): what a conversion does with what does not comply.
namespace Aspose.Pdf
{
    public enum ConvertErrorAction
    {
        Delete
    }
}
