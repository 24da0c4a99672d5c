// Replacement for Aspose.Words.Saving's SaveOptions (added for 094): the options of Document.Save.
namespace Aspose.Words.Saving
{
    public abstract class SaveOptions
    {
    }
}
