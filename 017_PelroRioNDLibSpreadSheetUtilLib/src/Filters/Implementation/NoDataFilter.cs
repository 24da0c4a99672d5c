/*
 * Implements the row filter as a no-op: Apply neither reads, changes nor replaces the row.
 */
using System.Data;


namespace PelroRio.NDLib.SpreadSheetUtilLib.Filters.Implementation
{
    internal class NoDataFilter : IExcelDataFilter
    {

        #region Public Methods

        public void Apply(ref DataRow Row)
        {
            
        }


        #endregion

    }
}
