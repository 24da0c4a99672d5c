/*
 * Declares the WCF service contract with the five operations clients may call: reading, inserting
 * and updating notifications, and listing event names.
 */
using System.ServiceModel;


namespace PelroRio.Services.Customer_Notification
{
    [ServiceContract]
    public interface ICustomer_Notification
    {
        [OperationContract]
        DC_Customer_Notification[] GetCustomer_Notification_data(string Customer_Name, string Event_Name);
        /// <summary>
        /// Both write operations take a batch and return a single flag for the whole array.
        /// </summary>
        [OperationContract]
        bool Get_InsertCustomerNotification(DC_Customer_Notification[] Dto);
        [OperationContract]
        bool Get_UpdateCustomerNotification(DC_Customer_Notification[] Dto);

        [OperationContract]
        DC_Customer_Notification[] Get_Event_Name();

        [OperationContract]
        DC_Customer_Notification[] Get_Event_Name_Filter(string Event_Name);
    }

}
