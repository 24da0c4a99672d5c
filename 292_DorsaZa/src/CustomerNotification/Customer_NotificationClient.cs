namespace DorsaZa.CustomerNotification {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class Customer_NotificationClient : System.ServiceModel.ClientBase<ICustomer_Notification>, ICustomer_Notification {
        public DC_Customer_Notification[] GetCustomer_Notification_data(string Customer_Name, string Event_Name) {
            return Channel.GetCustomer_Notification_data(Customer_Name, Event_Name);
        }

        public System.Threading.Tasks.Task<DC_Customer_Notification[]> GetCustomer_Notification_dataAsync(string Customer_Name, string Event_Name) {
            return Channel.GetCustomer_Notification_dataAsync(Customer_Name, Event_Name);
        }

        public bool Get_InsertCustomerNotification(DC_Customer_Notification[] Dto) {
            return Channel.Get_InsertCustomerNotification(Dto);
        }

        public System.Threading.Tasks.Task<bool> Get_InsertCustomerNotificationAsync(DC_Customer_Notification[] Dto) {
            return Channel.Get_InsertCustomerNotificationAsync(Dto);
        }

        public bool Get_UpdateCustomerNotification(DC_Customer_Notification[] Dto) {
            return Channel.Get_UpdateCustomerNotification(Dto);
        }

        public System.Threading.Tasks.Task<bool> Get_UpdateCustomerNotificationAsync(DC_Customer_Notification[] Dto) {
            return Channel.Get_UpdateCustomerNotificationAsync(Dto);
        }

        public DC_Customer_Notification[] Get_Event_Name() {
            return Channel.Get_Event_Name();
        }

        public System.Threading.Tasks.Task<DC_Customer_Notification[]> Get_Event_NameAsync() {
            return Channel.Get_Event_NameAsync();
        }

        public DC_Customer_Notification[] Get_Event_Name_Filter(string Event_Name) {
            return Channel.Get_Event_Name_Filter(Event_Name);
        }

        public System.Threading.Tasks.Task<DC_Customer_Notification[]> Get_Event_Name_FilterAsync(string Event_Name) {
            return Channel.Get_Event_Name_FilterAsync(Event_Name);
        }
    }
}
