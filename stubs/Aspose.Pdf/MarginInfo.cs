// Replacement for Aspose.Pdf's MarginInfo (added for 094): a page's margins, in points.
namespace Aspose.Pdf
{
    public class MarginInfo
    {
        public double Left { get; set; }
        public double Right { get; set; }
        public double Top { get; set; }
        public double Bottom { get; set; }
    }
}
