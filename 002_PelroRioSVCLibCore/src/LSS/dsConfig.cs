/*
 * Builds a data set that holds one typed table whose four columns are created in code. Because of
 * the table's row-builder override, its rows are vu_PelroRio_ConfigsRow objects, which read the
 * two text columns with DBNull turned into an empty string.
 */
using System;
using System.Data;

namespace PelroRio.SVCLib.Core.LSS
{
    /// <summary>
    /// Typed data set of the configuration view VU_PELRORIO_CONFIGS: one row a setting and entity.
    /// </summary>
    public class dsConfig : DataSet
    {
        public dsConfig()
        {
            DataSetName = "dsConfig";
            vu_PelroRio_Configs = new vu_PelroRio_ConfigsDataTable();
            Tables.Add(vu_PelroRio_Configs);
        }

        public vu_PelroRio_ConfigsDataTable vu_PelroRio_Configs { get; }

        public class vu_PelroRio_ConfigsDataTable : TypedTableBase<vu_PelroRio_ConfigsRow>
        {
            public vu_PelroRio_ConfigsDataTable()
            {
                TableName = "vu_PelroRio_Configs";
                Columns.Add("SETTING_NAME", typeof(string));
                Columns.Add("SOLVEDVALUE", typeof(string));
                Columns.Add("ENTITY_ID", typeof(long));
                Columns.Add("DEFAULT_VALUE", typeof(string));
            }

            protected override Type GetRowType()
            {
                return typeof(vu_PelroRio_ConfigsRow);
            }

            /// <summary>
            /// DataTable calls this whenever it creates a row, so any row this table makes is a
            /// vu_PelroRio_ConfigsRow and can be cast to it.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new vu_PelroRio_ConfigsRow(builder);
            }
        }

        public class vu_PelroRio_ConfigsRow : DataRow
        {
            internal vu_PelroRio_ConfigsRow(DataRowBuilder rb) : base(rb)
            {
            }

            public string SOLVEDVALUE
            {
                // A DBNull value comes back as "", so a caller can't tell a null setting from an
                // empty one.
                get { return IsNull("SOLVEDVALUE") ? "" : (string)this["SOLVEDVALUE"]; }
            }

            public string DEFAULT_VALUE
            {
                get { return IsNull("DEFAULT_VALUE") ? "" : (string)this["DEFAULT_VALUE"]; }
            }
        }
    }
}
