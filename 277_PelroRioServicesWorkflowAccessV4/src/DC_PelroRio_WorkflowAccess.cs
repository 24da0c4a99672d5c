/*
 * Declares an empty class that has only a parameterless constructor.
 */
namespace PelroRio.Services.WorkflowAccess.V47
{
    public class DC_PelroRio_WorkflowAccess
    {
        public DC_PelroRio_WorkflowAccess()
        {

        }
    }
}
