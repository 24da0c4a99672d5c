// Replacement for Aspose.Words' ImportFormatMode (added for 094): which styles appended content keeps.
namespace Aspose.Words
{
    public enum ImportFormatMode
    {
        UseDestinationStyles,
        KeepSourceFormatting
    }
}
