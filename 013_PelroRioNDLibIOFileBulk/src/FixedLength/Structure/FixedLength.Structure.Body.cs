/*
 * Body section schema; it starts with an empty field list and a new, unset DataSource.
 */
using System.Collections.Generic;

namespace PelroRio.NDLib.IO.File_Bulk.FixedLength.Structure
{
    public class Body : Schema
    {
        public Body()
        {
            this.Fields = new List<FieldSchema>();
            this.dataSource = new DataSource();
        }
    }
}
