using System.Collections.Generic;

namespace PelroRio.NDLib.SpreadSheetUtilLib.HelperClasses
{
    /// <summary>
    /// One data row of a Worksheet, its cells from column A onwards.
    /// </summary>
    public class Row
    {
        public List<Cell> Cells { get; set; }
    }
}
