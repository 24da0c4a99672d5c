// Replacement for Aspose.Words' Font (added for 094): a run's font name and size (in points), written into the run
// properties that it is given, each as it is set (a run's), or into those of each run a DocumentBuilder inserts.
using System;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words
{
    public class Font
    {
        private readonly Func<W.RunProperties> properties;
        private string name;
        private double size;

        internal Font(Func<W.RunProperties> properties)
        {
            this.properties = properties;
        }

        public string Name
        {
            get => name;
            set { name = value; ApplyTo(properties?.Invoke()); }
        }

        public double Size
        {
            get => size;
            set { size = value; ApplyTo(properties?.Invoke()); }
        }

        internal void ApplyTo(W.RunProperties runProperties)
        {
            if (runProperties == null)
            {
                return;
            }
            if (name != null)
            {
                runProperties.RunFonts = new W.RunFonts { Ascii = name, HighAnsi = name, ComplexScript = name, EastAsia = name };
            }
            if (size > 0)
            {
                runProperties.FontSize = new W.FontSize { Val = ((int)Math.Round(size * 2)).ToString() };
            }
        }
    }
}
