/*
 * Declares SI_Direction, an enum whose members CREDIT and DEBIT take the values 0 and 1.
 */
namespace PelroRio.DataContracts.PelroRio_GetAll_Static_Data
{
    public enum SI_Direction
    {

        /// <summary>
        /// 0 
        /// </summary>
        CREDIT,

        /// <summary>
        /// 1 
        /// </summary>
        DEBIT,
    }
}
