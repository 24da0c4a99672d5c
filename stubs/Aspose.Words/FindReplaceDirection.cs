// Replacement for Aspose.Words' FindReplaceDirection (added for 094): the direction of a find and replace.
namespace Aspose.Words
{
    public enum FindReplaceDirection
    {
        Forward,
        Backward
    }
}
