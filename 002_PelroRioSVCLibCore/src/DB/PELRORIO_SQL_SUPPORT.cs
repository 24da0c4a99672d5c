namespace PelroRio.SVCLib.Core.DB
{
    /// <summary>
    ///     Microsoft SQL support functions for various SQL server features
    /// </summary>
    internal class PELRORIO_SQL_SUPPORT : IFinIQDBSupport
    {
        /// <summary>
        ///     PELRORIO_SQL_SUPPORT constructor
        /// </summary>
        public PELRORIO_SQL_SUPPORT()
        {
        }


        /// <summary>
        ///     Return the WITH (NOLOCK) Clause
        /// </summary>
        public string WITHNOLOCKClause()
        {
            // Leading and trailing spaces let the clause be concatenated directly after a table
            // name.
            return " WITH (NOLOCK) ";
        }

        public string WITHRowLOCKClause()
        {
            return " WITH (ROWLOCK) ";
        }

        public string WITHREADPASTClause()
        {
            // No trailing space, unlike the other clauses, so callers must add their own
            // separator.
            return " WITH (READPAST)";
        }

        public string DBServerDateFunction()
        {
            return " getdate() ";
        }
    }
}
