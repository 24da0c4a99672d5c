// Replacement for Aspose.Pdf's PageCollection: a document's pages, in order (see Document.cs).
using System.Collections;
using System.Collections.Generic;

namespace Aspose.Pdf
{
    public class PageCollection : IEnumerable<Page>
    {
        internal List<Page> Items { get; } = new List<Page>();

        /// <summary>Adds the pages of another document at the end.</summary>
        public void Add(PageCollection pages)
        {
            Items.AddRange(pages.Items);
        }

        public IEnumerator<Page> GetEnumerator() => Items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
