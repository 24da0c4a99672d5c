// Replacement for Aspose.Pdf's PageSize (added for 094): paper sizes in points (A4: 595 by 842).
namespace Aspose.Pdf
{
    public class PageSize
    {
        public PageSize(double width, double height)
        {
            Width = width;
            Height = height;
        }

        public static PageSize A4 => new PageSize(595, 842);

        public double Width { get; }
        public double Height { get; }
    }
}
