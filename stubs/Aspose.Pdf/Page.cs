// Replacement for Aspose.Pdf's Page: here a page holds the text it was read with (see Document.cs).
namespace Aspose.Pdf
{
    public class Page
    {
        internal Page(string text)
        {
            Text = text;
        }

        internal string Text { get; }
    }
}
