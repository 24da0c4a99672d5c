/*
 * Declares a WCF contract with one call that turns a holiday request into holiday information.
 */
using PelroRio.Services.DealEntry.FX;
using System.ServiceModel;

namespace PelroRio.Services.DateCalculation
{
    [ServiceContract]
    public interface IDateCalculator
    {
        [OperationContract]
        HolidayInfo CalculateDate(HolidayReq HolidayReq);
    }
}
