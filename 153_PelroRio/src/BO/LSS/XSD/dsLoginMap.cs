/*
 * Defines a typed DataSet holding one table that maps a login to its group, role, previous login
 * and logout times, mapped entity IDs, home entity and external user ID. The data set constructor
 * creates the table and adds it to Tables. The table constructor defines nine columns. Its
 * row-factory overrides make NewRow return the typed row class, whose read-only properties look up
 * each column by name and cast the stored value.
 */
using System;
using System.Data;

namespace PelroRio.BO.LSS.XSD
{
    /// <summary>
    /// Typed data set of the PelroRio logins mapped to an external (AD) user id.
    /// </summary>
    public class dsLoginMap : DataSet
    {
        public dsLoginMap()
        {
            DataSetName = "dsLoginMap";
            // The table is created and registered here, so the property always refers to the same
            // instance held in Tables.
            PelroRioLoginExternalIDMap = new PelroRioLoginExternalIDMapDataTable();
            Tables.Add(PelroRioLoginExternalIDMap);
        }

        public PelroRioLoginExternalIDMapDataTable PelroRioLoginExternalIDMap { get; }

        public class PelroRioLoginExternalIDMapDataTable : TypedTableBase<PelroRioLoginExternalIDMapRow>
        {
            public PelroRioLoginExternalIDMapDataTable()
            {
                TableName = "PelroRioLoginExternalIDMap";
                // Column order matters, because AddPelroRioLoginExternalIDMapRow fills ItemArray
                // by position; a new column needs its value at the same position in that array.
                Columns.Add("LoginID", typeof(string));
                Columns.Add("GroupID", typeof(string));
                Columns.Add("LoginRole", typeof(string));
                Columns.Add("PreviousLoginTime", typeof(DateTime));
                Columns.Add("PreviousLogoutTime", typeof(DateTime));
                Columns.Add("CSVOfMappedEntityIDs", typeof(string));
                Columns.Add("HomeEntityID", typeof(int));
                Columns.Add("HomeEntityName", typeof(string));
                Columns.Add("ExternalUserID", typeof(string));
            }

            public PelroRioLoginExternalIDMapRow AddPelroRioLoginExternalIDMapRow(string LoginID, string GroupID, string LoginRole, DateTime PreviousLoginTime, DateTime PreviousLogoutTime, string CSVOfMappedEntityIDs, int HomeEntityID, string HomeEntityName, string ExternalUserID)
            {
                var row = (PelroRioLoginExternalIDMapRow)NewRow();
                // ItemArray assigns values by column index, so the first argument goes to LoginID
                // and the ninth to ExternalUserID.
                row.ItemArray = new object[] { LoginID, GroupID, LoginRole, PreviousLoginTime, PreviousLogoutTime, CSVOfMappedEntityIDs, HomeEntityID, HomeEntityName, ExternalUserID };
                Rows.Add(row);
                return row;
            }

            protected override Type GetRowType()
            {
                return typeof(PelroRioLoginExternalIDMapRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                // Together with GetRowType, this override makes NewRow produce the typed row,
                // which the cast in AddPelroRioLoginExternalIDMapRow relies on.
                return new PelroRioLoginExternalIDMapRow(builder);
            }
        }

        public class PelroRioLoginExternalIDMapRow : DataRow
        {
            internal PelroRioLoginExternalIDMapRow(DataRowBuilder rb) : base(rb)
            {
            }

            /// <summary>
            /// Each getter casts the stored value directly, so reading a column that holds DBNull
            /// throws InvalidCastException.
            /// </summary>
            public string LoginID { get { return (string)this["LoginID"]; } }
            public string GroupID { get { return (string)this["GroupID"]; } }
            public string LoginRole { get { return (string)this["LoginRole"]; } }
            public DateTime PreviousLoginTime { get { return (DateTime)this["PreviousLoginTime"]; } }
            public DateTime PreviousLogoutTime { get { return (DateTime)this["PreviousLogoutTime"]; } }
            public string CSVOfMappedEntityIDs { get { return (string)this["CSVOfMappedEntityIDs"]; } }
            public int HomeEntityID { get { return (int)this["HomeEntityID"]; } }
            public string HomeEntityName { get { return (string)this["HomeEntityName"]; } }
            public string ExternalUserID { get { return (string)this["ExternalUserID"]; } }
        }
    }
}
