// Replacement for Microsoft.Reporting.WebForms' Warning: a warning of a render (the stand-in's renders give none).
namespace Microsoft.Reporting.WebForms
{
    public sealed class Warning
    {
    }
}
