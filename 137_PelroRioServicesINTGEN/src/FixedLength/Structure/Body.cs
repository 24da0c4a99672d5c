/*
 * Body section layout; it starts with no fields, an empty DataSource and no Report.
 */
using System.Collections.Generic;

namespace PelroRio.Services.INTGEN.FixedLength.Structure
{

    public class Body : Schema
    {
        public Body()
        {
            Fields = new List<FieldSchema>();
            dataSource = new DataSource();
        }
    }

}
