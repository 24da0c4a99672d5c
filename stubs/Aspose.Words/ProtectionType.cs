// Replacement for Aspose.Words' ProtectionType (added for 094): the kind of protection of a document.
namespace Aspose.Words
{
    public enum ProtectionType
    {
        ReadOnly
    }
}
