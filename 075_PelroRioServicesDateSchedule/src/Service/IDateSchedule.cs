/*
 * Declares the service contract: one operation reads schedule records from a date, and the other
 * imports records for a trade date on behalf of a user.
 */
using System.ServiceModel;
using PelroRio.Services.DateSchedule.DataContracts;

namespace PelroRio.Services.DateSchedule.Service
{
    [ServiceContract]
    public interface IDateSchedule
    {
        [OperationContract]
        DC_DateSchedule[] GetDateSchedule_Records(string strFromDate);

        [OperationContract]
        bool ImportPartialDataFromExcel(DateScheduleDef objDateSchedule, string AppUser, DC_DateSchedule[] dschedule);
    }
}
