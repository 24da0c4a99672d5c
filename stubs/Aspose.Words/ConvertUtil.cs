// Replacement for Aspose.Words' ConvertUtil (added for 094): unit conversion (72 points an inch).
namespace Aspose.Words
{
    public static class ConvertUtil
    {
        public static double InchToPoint(double inches)
        {
            return inches * 72;
        }
    }
}
