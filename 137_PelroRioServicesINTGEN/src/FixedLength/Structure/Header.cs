/*
 * Header and sub-header layout; it starts with no fields, an empty DataSource and no Report.
 */
using System.Collections.Generic;

namespace PelroRio.Services.INTGEN.FixedLength.Structure
{

    public class Header : Schema
    {
        public Header()
        {
            Fields = new List<FieldSchema>();
            dataSource = new DataSource();
        }
    }

}
