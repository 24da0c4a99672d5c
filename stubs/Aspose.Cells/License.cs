// Replacement for Aspose.Cells' License (Aspose.Cells for .NET, a paid product that can't be had here). It stays
// unlicensed: an empty name keeps the evaluation mode, as Aspose's does; a named licence file must exist, and no key is
// accepted from it or from a stream.
using System;
using System.IO;

namespace Aspose.Cells
{
    public class License
    {
        public void SetLicense(string licenseName)
        {
            if (string.IsNullOrEmpty(licenseName))
            {
                return;
            }
            if (!File.Exists(licenseName))
            {
                throw new FileNotFoundException("Cannot find license '" + licenseName + "'.", licenseName);
            }
            throw new InvalidOperationException("The license is not valid: this replacement of Aspose.Cells accepts no license.");
        }

        public void SetLicense(Stream stream)
        {
            throw new InvalidOperationException("The license is not valid: this replacement of Aspose.Cells accepts no license.");
        }
    }
}
