// Replacement for Aspose.Words' ParagraphFormat (added for 094): a paragraph's alignment and line spacing (in points;
// Multiple: 12 points a line), written into its paragraph properties.
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words
{
    public class ParagraphFormat
    {
        private readonly W.Paragraph paragraph;

        internal ParagraphFormat(W.Paragraph paragraph)
        {
            this.paragraph = paragraph;
        }

        private W.ParagraphProperties Properties => paragraph.ParagraphProperties ?? (paragraph.ParagraphProperties = new W.ParagraphProperties());

        private W.SpacingBetweenLines Spacing => Properties.SpacingBetweenLines ?? (Properties.SpacingBetweenLines = new W.SpacingBetweenLines { Line = "240", LineRule = W.LineSpacingRuleValues.Auto });

        public ParagraphAlignment Alignment
        {
            // Right and justified paragraphs read as Left here, unlike Aspose.Words, which reports
            // each alignment.
            get => Properties.Justification?.Val?.Value == W.JustificationValues.Center ? ParagraphAlignment.Center : ParagraphAlignment.Left;
            set => Properties.Justification = new W.Justification { Val = value == ParagraphAlignment.Center ? W.JustificationValues.Center : W.JustificationValues.Left };
        }

        public double LineSpacing
        {
            get => double.Parse(Spacing.Line.Value) / 20;
            set => Spacing.Line = ((int)System.Math.Round(value * 20)).ToString();
        }

        public LineSpacingRule LineSpacingRule
        {
            // An at-least rule reads as Multiple here, while Aspose.Words reports AtLeast.
            get => Spacing.LineRule?.Value == W.LineSpacingRuleValues.Exact ? LineSpacingRule.Exactly : LineSpacingRule.Multiple;
            set => Spacing.LineRule = value == LineSpacingRule.Exactly ? W.LineSpacingRuleValues.Exact : W.LineSpacingRuleValues.Auto;
        }
    }
}
