// Replacement for Aspose.Pdf.Text's TableAbsorber and the tables it finds (see Document.cs: a page is plain text). A
// table is a run of consecutive lines that hold tab characters: each line a row, its tab-separated parts the cells,
// each cell's text one fragment of one segment.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Aspose.Pdf.Text
{
    public class TableAbsorber
    {
        public List<AbsorbedTable> TableList { get; } = new List<AbsorbedTable>();

        public void Visit(Page page)
        {
            AbsorbedTable table = null;
            foreach (string line in page.Text.Replace("\r", "").Split('\n'))
            {
                if (!line.Contains('\t'))
                {
                    table = null;
                    continue;
                }
                if (table == null)
                {
                    table = new AbsorbedTable();
                    TableList.Add(table);
                }
                table.RowList.Add(new AbsorbedRow(line.Split('\t').Select(t => new AbsorbedCell(t)).ToList()));
            }
        }
    }

    public class AbsorbedTable
    {
        public List<AbsorbedRow> RowList { get; } = new List<AbsorbedRow>();
    }

    public class AbsorbedRow
    {
        internal AbsorbedRow(List<AbsorbedCell> cells)
        {
            CellList = cells;
        }

        public List<AbsorbedCell> CellList { get; }
    }

    public class AbsorbedCell
    {
        internal AbsorbedCell(string text)
        {
            TextFragments = new TextFragmentCollection(new TextFragment(text));
        }

        public TextFragmentCollection TextFragments { get; }
    }

    public class TextFragmentCollection : IEnumerable<TextFragment>
    {
        private readonly List<TextFragment> fragments;

        internal TextFragmentCollection(params TextFragment[] fragments)
        {
            this.fragments = fragments.ToList();
        }

        public IEnumerator<TextFragment> GetEnumerator() => fragments.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class TextFragment
    {
        public TextFragment()
            : this("")
        {
        }

        internal TextFragment(string text)
        {
            Segments = new List<TextSegment> { new TextSegment { Text = text } };
        }

        public List<TextSegment> Segments { get; }
    }

    public class TextSegment
    {
        public string Text { get; set; }
    }
}
