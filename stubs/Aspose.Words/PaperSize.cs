// Replacement for Aspose.Words' PaperSize (added for 094): a page's paper size (see PageSetup).
namespace Aspose.Words
{
    public enum PaperSize
    {
        A4
    }
}
