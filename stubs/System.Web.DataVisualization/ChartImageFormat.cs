// Replacement for System.Web.DataVisualization's ChartImageFormat: the file format that Chart.SaveImage writes.
namespace System.Web.UI.DataVisualization.Charting
{
    public enum ChartImageFormat
    {
        Jpeg,
        Png,
        Bmp,
        Gif
    }
}
