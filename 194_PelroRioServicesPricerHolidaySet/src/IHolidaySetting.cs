/*
 * Declares the WCF contract for holiday settings: reading product lists, date modes and grid rows,
 * and inserting, updating or deleting batches of rows passed as arrays.
 */
using PelroRio.Services.PricerHolidaySetting.DataContract;
using System.ServiceModel;
namespace PelroRio.Services.PricerHolidaySetting
{
    [ServiceContract]
    public interface IHolidaySetting
    {
        [OperationContract]
        DC_ProductList[] Get_ProductList();
        [OperationContract]
        DC_FillGrid_Holiday[] Get_HolidayGrid(string entityid, string productid);
        [OperationContract]
        DC_DateMode[] Get_DateMode();
        [OperationContract]
        string Get_InsertHoliday(DC_InsertHoliday[] I_DC_InsertHoliday);
        [OperationContract]
        bool Get_DeleteHoliday(DC_DeleteHoliday[] I_DC_DeleteHoliday);
        /// <summary>
        /// Update takes the insert contract type, so insert and update share one field set.
        /// </summary>
        [OperationContract]
        bool Get_UpdateHoliday(DC_InsertHoliday[] I_DC_InsertHoliday);
    }
}
