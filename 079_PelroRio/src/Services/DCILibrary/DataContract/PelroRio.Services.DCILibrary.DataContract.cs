namespace PelroRio.Services.DCILibrary.DataContract
{
    /// <summary>
    /// Selects which rate set to fetch; the ordinal values 0 to 3 are serialized, so append new
    /// members at the end only.
    /// </summary>
    public enum GetOtherInterestRatesFor
    {

        /// <summary>
        /// 0 
        /// </summary>
        BOARDRATE,

        /// <summary>
        /// 1 
        /// </summary>
        MMSPREAD,

        /// <summary>
        /// 2 
        /// </summary>
        OPTIONSPREAD,

        /// <summary>
        /// 3 
        /// </summary>
        RMSP,
    }

    /// <summary>
    /// The pricing quantity to solve for while the others stay fixed; the ordinals are serialized,
    /// so do not reorder.
    /// </summary>
    public enum SolveFor
    {

        /// <summary>
        /// 0 
        /// </summary>
        YIELD,

        /// <summary>
        /// 1 
        /// </summary>
        MARGIN,

        /// <summary>
        /// 2 
        /// </summary>
        STRIKE,
    }
}
