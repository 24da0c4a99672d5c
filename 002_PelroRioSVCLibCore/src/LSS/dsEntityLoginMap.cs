/*
 * Holds one typed table of ten columns keyed on entity_id, with typed getters and null checks on
 * its rows. The row-builder override makes every row an Entity_MasterRow, so the indexer and
 * FindByentity_id can cast entries of Rows. The primary key lets Find look up a row by id and also
 * forbids two rows with the same entity_id.
 */
using System;
using System.Data;

namespace PelroRio.SVCLib.Core.LSS
{
    /// <summary>
    /// Typed data set of the entities that a login is mapped to, as PELRORIO_GET_LOGIN_INFO returns them.
    /// </summary>
    public class dsEntityLoginMap : DataSet
    {
        public dsEntityLoginMap()
        {
            DataSetName = "dsEntityLoginMap";
            Entity_Master = new Entity_MasterDataTable();
            Tables.Add(Entity_Master);
        }

        public Entity_MasterDataTable Entity_Master { get; }

        public class Entity_MasterDataTable : TypedTableBase<Entity_MasterRow>
        {
            public Entity_MasterDataTable()
            {
                TableName = "Entity_Master";
                DataColumn entityId = Columns.Add("entity_id", typeof(long));
                Columns.Add("entity_name", typeof(string));
                Columns.Add("entity_code", typeof(string));
                Columns.Add("LoginID", typeof(string));
                Columns.Add("MapType", typeof(string));
                Columns.Add("Role", typeof(string));
                Columns.Add("group_id", typeof(string));
                Columns.Add("Login_Time", typeof(DateTime));
                Columns.Add("PrevLoginTime", typeof(DateTime));
                Columns.Add("PrevLogoutTime", typeof(DateTime));
                // Setting the key makes entity_id unique and non-null, so adding a second row with
                // an existing id throws a ConstraintException. Rows.Find in FindByentity_id
                // depends on this key.
                PrimaryKey = new[] { entityId };
            }

            public int Count
            {
                get { return Rows.Count; }
            }

            public Entity_MasterRow this[int index]
            {
                get { return (Entity_MasterRow)Rows[index]; }
            }

            /// <summary>
            /// Returns null when no row has the id; for example, a lookup of 7 in a table holding
            /// ids 3 and 5 gives null.
            /// </summary>
            public Entity_MasterRow FindByentity_id(long entity_id)
            {
                return (Entity_MasterRow)Rows.Find(entity_id);
            }

            protected override Type GetRowType()
            {
                return typeof(Entity_MasterRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new Entity_MasterRow(builder);
            }
        }

        public class Entity_MasterRow : DataRow
        {
            internal Entity_MasterRow(DataRowBuilder rb) : base(rb)
            {
            }

            /// <summary>
            /// These getters cast the raw value, so a DBNull in a column throws
            /// InvalidCastException. Check the matching Is...Null method first where one exists.
            /// </summary>
            public long entity_id { get { return (long)this["entity_id"]; } }
            public string entity_name { get { return (string)this["entity_name"]; } }
            public string entity_code { get { return (string)this["entity_code"]; } }
            public string LoginID { get { return (string)this["LoginID"]; } }
            public string MapType { get { return (string)this["MapType"]; } }
            public string Role { get { return (string)this["Role"]; } }
            public string group_id { get { return (string)this["group_id"]; } }
            public DateTime Login_Time { get { return (DateTime)this["Login_Time"]; } }
            public DateTime PrevLoginTime { get { return (DateTime)this["PrevLoginTime"]; } }
            public DateTime PrevLogoutTime { get { return (DateTime)this["PrevLogoutTime"]; } }

            /// <summary>
            /// entity_id needs no null check because it is the key; LoginID and MapType have no
            /// check method, so their getters throw on null.
            /// </summary>
            public bool Isentity_nameNull() { return IsNull("entity_name"); }
            public bool Isentity_codeNull() { return IsNull("entity_code"); }
            public bool IsRoleNull() { return IsNull("Role"); }
            public bool Isgroup_idNull() { return IsNull("group_id"); }
            public bool IsLogin_TimeNull() { return IsNull("Login_Time"); }
            public bool IsPrevLoginTimeNull() { return IsNull("PrevLoginTime"); }
            public bool IsPrevLogoutTimeNull() { return IsNull("PrevLogoutTime"); }
        }
    }
}
