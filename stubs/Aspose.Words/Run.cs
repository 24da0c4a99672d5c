// Replacement for Aspose.Words' Run (added for 094): a run of text and its font.
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words
{
    public class Run : Node
    {
        internal Run(W.Run run)
            : base(run)
        {
            Font = new Font(() => run.RunProperties ?? (run.RunProperties = new W.RunProperties()));
        }

        public Font Font { get; }
    }
}
