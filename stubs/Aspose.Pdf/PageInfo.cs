// Replacement for Aspose.Pdf's PageInfo (added for 094): a page's size and margins, in points.
namespace Aspose.Pdf
{
    public class PageInfo
    {
        public double Width { get; set; }
        public double Height { get; set; }
        public bool IsLandscape { get; set; }
        public MarginInfo Margin { get; set; } = new MarginInfo();
    }
}
