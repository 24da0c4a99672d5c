// Replacement for Microsoft.Reporting.WebForms' ProcessingMode: where the report is processed.
namespace Microsoft.Reporting.WebForms
{
    public enum ProcessingMode
    {
        Local,
        Remote
    }
}
