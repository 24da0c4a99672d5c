/*
 * Passed by the setup save operations to pick insert or update.
 */
namespace PelroRio.DataContracts.INTMAP.Setup
{
    public enum OperationMode
    {
        Insert,
        Update
    }

}
