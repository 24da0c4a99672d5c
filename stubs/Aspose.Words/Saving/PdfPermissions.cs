// Replacement for Aspose.Words' PdfPermissions (added for 094): what a protected PDF lets its reader do.
namespace Aspose.Words.Saving
{
    [System.Flags]
    public enum PdfPermissions
    {
        DisallowAll = 0,
        Printing = 4
    }
}
