/*
 * Builds a typed DataSet with a single "Login" table of ten text columns that hold one login
 * record together with the maker's action details. Callers get a row from NewLoginRow, fill it
 * through LoginRow's typed properties, and add it to the table themselves. The table overrides
 * GetRowType and NewRowFromBuilder so that every row it creates is a LoginRow, which is what lets
 * NewLoginRow cast the result of NewRow.
 */
using System;
using System.Data;

namespace PelroRio.BO.LSSLIB.XSD
{
    /// <summary>
    /// Typed data set of a login maker proposal; its XML (namespace removed) is passed to the maker procedures.
    /// </summary>
    public class dsMakerAction : DataSet
    {
        public dsMakerAction()
        {
            DataSetName = "dsMakerAction";
            Namespace = "http://tempuri.org/dsMakerAction.xsd";
            // Login is created once and then registered in Tables, so the property and
            // Tables["Login"] refer to the same table object.
            Login = new LoginDataTable();
            Tables.Add(Login);
        }

        public LoginDataTable Login { get; }

        public class LoginDataTable : TypedTableBase<LoginRow>
        {
            public LoginDataTable()
            {
                TableName = "Login";
                // Every column is typed string, so IDs, statuses and the modified-details XML are
                // all stored as text. Each name here must match the indexer string of the matching
                // LoginRow property exactly.
                foreach (string col in new[] { "L_Id", "U_Id", "l_Status", "l_Status_Reason", "Maker_ActionBy", "Maker_GroupID", "Maker_IUDType", "Maker_IUDSubType", "Maker_Request_IP", "ModifiedDetailsXML" })
                    Columns.Add(col, typeof(string));
            }

            public LoginRow NewLoginRow()
            {
                // NewRow only creates a detached row bound to this table's schema; it is not in
                // Rows until the caller adds it.
                return (LoginRow)NewRow();
            }

            protected override Type GetRowType()
            {
                return typeof(LoginRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new LoginRow(builder);
            }
        }

        public class LoginRow : DataRow
        {
            /// <summary>
            /// The constructor is internal, so rows can only come from this table's
            /// NewRowFromBuilder.
            /// </summary>
            internal LoginRow(DataRowBuilder rb) : base(rb)
            {
            }

            /// <summary>
            /// Each getter casts the stored cell to string. A new row's columns hold DBNull.Value
            /// until they are set, and reading one of them throws InvalidCastException.
            /// </summary>
            public string L_Id { get { return (string)this["L_Id"]; } set { this["L_Id"] = value; } }
            public string U_Id { get { return (string)this["U_Id"]; } set { this["U_Id"] = value; } }
            public string l_Status { get { return (string)this["l_Status"]; } set { this["l_Status"] = value; } }
            public string l_Status_Reason { get { return (string)this["l_Status_Reason"]; } set { this["l_Status_Reason"] = value; } }
            public string Maker_ActionBy { get { return (string)this["Maker_ActionBy"]; } set { this["Maker_ActionBy"] = value; } }
            public string Maker_GroupID { get { return (string)this["Maker_GroupID"]; } set { this["Maker_GroupID"] = value; } }
            public string Maker_IUDType { get { return (string)this["Maker_IUDType"]; } set { this["Maker_IUDType"] = value; } }
            public string Maker_IUDSubType { get { return (string)this["Maker_IUDSubType"]; } set { this["Maker_IUDSubType"] = value; } }
            public string Maker_Request_IP { get { return (string)this["Maker_Request_IP"]; } set { this["Maker_Request_IP"] = value; } }
            public string ModifiedDetailsXML { get { return (string)this["ModifiedDetailsXML"]; } set { this["ModifiedDetailsXML"] = value; } }
        }
    }
}
