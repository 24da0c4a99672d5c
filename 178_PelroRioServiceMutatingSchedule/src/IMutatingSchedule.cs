/*
 * Declares the WCF service contract: list the fields for a note master id, list schedule rows for
 * one field, and update one row's value.
 */
using System.ServiceModel;

namespace PelroRio.Service.MutatingSchedule
{
    [ServiceContract]
    public interface IMutatingSchedule
    {
        #region Mutating Schedule
        [OperationContract]
        DC_FieldDropDown[] FillFieldDddl(int noteMasterId);

        [OperationContract]
        DC_MutatingSchedule[] FillGridMutationSchedule(int noteMasterID,string fieldName);

        [OperationContract]
        bool UpdateMutatingScheduleTable(int UML_ID,double newValue, string updatedBy);
        #endregion Mutating Schedule
    }
}
