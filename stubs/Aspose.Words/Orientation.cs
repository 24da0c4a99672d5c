// Replacement for Aspose.Words' Orientation (added for 094): a page's orientation.
namespace Aspose.Words
{
    public enum Orientation
    {
        Portrait,
        Landscape
    }
}
