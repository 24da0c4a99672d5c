/*
 * Holds only an empty internal class whose parameterless constructor does nothing.
 */
namespace PelroRio.Services.TaskSchedule.DB_Provider
{
    class Public
    {
        public Public()
        {
        }
     
    }
}
