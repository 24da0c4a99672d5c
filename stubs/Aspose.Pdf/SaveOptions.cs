// Replacement for Aspose.Pdf's SaveOptions (added for 094): the options of Document.Save (see Document.094.cs).
namespace Aspose.Pdf
{
    public abstract class SaveOptions
    {
    }
}
