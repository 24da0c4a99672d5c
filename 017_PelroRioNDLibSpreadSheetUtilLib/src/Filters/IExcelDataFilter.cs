/*
 * Declares a per-row filter hook; the ref parameter lets an implementation alter or replace the
 * row.
 */
using System.Data;

namespace PelroRio.NDLib.SpreadSheetUtilLib.Filters
{
    public interface IExcelDataFilter
    {
        #region Methods
        void Apply(ref DataRow Row);
        #endregion
    }
}
