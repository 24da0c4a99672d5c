// Replacement for Aspose.Pdf's HtmlSaveOptions (added for 094): the options of saving as HTML (kept; the HTML writer is
// not rebuilt, see Document.HtmlLoadingAndConversion.cs).
namespace Aspose.Pdf
{
    public class HtmlSaveOptions : SaveOptions
    {
        public enum RasterImagesSavingModes
        {
            AsPngImagesEmbeddedIntoSvg,
            AsEmbeddedPartsOfPngPageBackground
        }

        public bool FixedLayout { get; set; }
        public bool SplitIntoPages { get; set; } = true;
        public RasterImagesSavingModes RasterImagesSavingMode { get; set; }
    }
}
