/*
 * Holds four string values as one result record, each set by the constructor.
 */
namespace PelroRio.Services.DealEntry.FX.DB_Provider
{
    class EmailResult
    {
        public string Column1;
        public string Column2;
        public string Column3;
        public string Column4;

        /// <summary>
        /// The arguments map in order to Column1 through Column4.
        /// </summary>
        public EmailResult(string Column_1, string Column_2, string Column_3, string Column_4)
        {
            Column1 = Column_1;
            Column2 = Column_2;
            Column3 = Column_3;
            Column4 = Column_4;
        }
    }
}
