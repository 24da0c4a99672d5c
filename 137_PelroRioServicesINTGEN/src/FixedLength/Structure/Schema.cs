/*
 * Shared base holding the field layout, data source and report settings for each section.
 */
using System.Collections.Generic;

namespace PelroRio.Services.INTGEN.FixedLength.Structure
{
    public abstract class Schema
    {
        public List<FieldSchema> Fields;

        public DataSource dataSource;

        public Report Report;
    }
}
