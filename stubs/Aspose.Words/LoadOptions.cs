// Replacement for Aspose.Words' LoadOptions (added for 094): how a document file is read (its text encoding).
using System.Text;

namespace Aspose.Words
{
    public class LoadOptions
    {
        public Encoding Encoding { get; set; }
    }
}
