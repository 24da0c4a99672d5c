// Replacement for Aspose.Words.Tables' TableCollection, Table, Row and Cell (see the project file), over the
// DocumentFormat.OpenXml elements of a document read by Document.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words.Tables
{
    public class TableCollection : IEnumerable<Table>
    {
        private readonly List<Table> tables;

        internal TableCollection(W.Body body)
        {
            // The tables, and in turn their rows and cells, are gathered once, when the collection
            // is made, so later changes to the body don't show, unlike Aspose.Words, whose node
            // collections are live.
            tables = body.Elements<W.Table>().Select(t => new Table(t)).ToList();
        }

        public int Count => tables.Count;

        public IEnumerator<Table> GetEnumerator() => tables.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Table
    {
        internal Table(W.Table table)
        {
            Rows = new RowCollection(table.Elements<W.TableRow>().Select(r => new Row(r)).ToList());
        }

        public RowCollection Rows { get; }
    }

    public class RowCollection : IEnumerable<Row>
    {
        private readonly List<Row> rows;

        internal RowCollection(List<Row> rows)
        {
            this.rows = rows;
        }

        public int Count => rows.Count;

        public IEnumerator<Row> GetEnumerator() => rows.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Row
    {
        internal Row(W.TableRow row)
        {
            Cells = new CellCollection(row.Elements<W.TableCell>().Select(c => new Cell(c)).ToList());
        }

        public CellCollection Cells { get; }
    }

    public class CellCollection : IEnumerable<Cell>
    {
        private readonly List<Cell> cells;

        internal CellCollection(List<Cell> cells)
        {
            this.cells = cells;
        }

        public int Count => cells.Count;

        public IEnumerator<Cell> GetEnumerator() => cells.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Cell
    {
        internal Cell(W.TableCell cell)
        {
            Range = new Range(string.Join("\r", cell.Elements<W.Paragraph>().Select(p => p.InnerText)) + "\a");
        }

        public Range Range { get; }
    }
}
