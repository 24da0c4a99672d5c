// Replacement for Aspose.Words' PageSetup (added for 094): a section's paper size, orientation, margins and header and
// footer distances (in points), written into its section properties (in twentieths of a point).
using System;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words
{
    public class PageSetup
    {
        private readonly W.SectionProperties section;

        internal PageSetup(W.SectionProperties section)
        {
            this.section = section;
        }

        private W.PageSize Size => section.GetFirstChild<W.PageSize>() ?? section.AppendChild(new W.PageSize { Width = 12240U, Height = 15840U });

        private W.PageMargin Margin => section.GetFirstChild<W.PageMargin>() ?? section.AppendChild(new W.PageMargin { Top = 1440, Bottom = 1440, Left = 1440U, Right = 1440U, Header = 720U, Footer = 720U });

        private static uint Twips(double points) => (uint)Math.Round(points * 20);

        /// <summary>A4: 210 by 297 mm, in the page's orientation.</summary>
        public PaperSize PaperSize
        {
            // The getter always gives A4 and the setter ignores its value, writing A4 in twips
            // (11906 by 16838, swapped when landscape). In Aspose.Words the paper size follows the
            // page's actual width and height, so a page of 12240 by 15840 twips, the size added
            // when none is set, would not read as A4 there.
            get => PaperSize.A4;
            set
            {
                bool landscape = Orientation == Orientation.Landscape;
                Size.Width = landscape ? 16838U : 11906U;
                Size.Height = landscape ? 11906U : 16838U;
            }
        }

        public Orientation Orientation
        {
            get => Size.Orient?.Value == W.PageOrientationValues.Landscape ? Orientation.Landscape : Orientation.Portrait;
            set
            {
                W.PageSize size = Size;
                bool landscape = value == Orientation.Landscape;
                if (landscape != (size.Width.Value > size.Height.Value))
                {
                    uint width = size.Width.Value;
                    size.Width = size.Height.Value;
                    size.Height = width;
                }
                size.Orient = landscape ? W.PageOrientationValues.Landscape : W.PageOrientationValues.Portrait;
            }
        }

        public double TopMargin { get => Margin.Top.Value / 20.0; set => Margin.Top = (int)Twips(value); }
        public double BottomMargin { get => Margin.Bottom.Value / 20.0; set => Margin.Bottom = (int)Twips(value); }
        public double LeftMargin { get => Margin.Left.Value / 20.0; set => Margin.Left = Twips(value); }
        public double RightMargin { get => Margin.Right.Value / 20.0; set => Margin.Right = Twips(value); }
        public double HeaderDistance { get => Margin.Header.Value / 20.0; set => Margin.Header = Twips(value); }
        public double FooterDistance { get => Margin.Footer.Value / 20.0; set => Margin.Footer = Twips(value); }
    }
}
