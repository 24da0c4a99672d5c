namespace DorsaZa.BookingCenterMapping {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class UserGrup_BookingCentr_MappingClient : System.ServiceModel.ClientBase<DorsaZa.BookingCenterMapping.IUserGrup_BookingCentr_Mapping>, DorsaZa.BookingCenterMapping.IUserGrup_BookingCentr_Mapping {
        public UserGroupDetails_DTO[] Get_UserGroup(string EntityId) {
            return base.Channel.Get_UserGroup(EntityId);
        }
        
        public System.Threading.Tasks.Task<UserGroupDetails_DTO[]> Get_UserGroupAsync(string EntityId) {
            return base.Channel.Get_UserGroupAsync(EntityId);
        }
        
        public BookingCenterDetails_DTO[] Get_BookingCenter(string EntityId) {
            return base.Channel.Get_BookingCenter(EntityId);
        }
        
        public System.Threading.Tasks.Task<BookingCenterDetails_DTO[]> Get_BookingCenterAsync(string EntityId) {
            return base.Channel.Get_BookingCenterAsync(EntityId);
        }
        
        public UserGrpBookingCenter_dto[] Get_UserGrpBookingCenter(string EntityId) {
            return base.Channel.Get_UserGrpBookingCenter(EntityId);
        }
        
        public System.Threading.Tasks.Task<UserGrpBookingCenter_dto[]> Get_UserGrpBookingCenterAsync(string EntityId) {
            return base.Channel.Get_UserGrpBookingCenterAsync(EntityId);
        }
        
        public string Insert_UserGrpBookingCenter(string entityId, string UserGroup, string BookingCenter, string StrAppUser) {
            return base.Channel.Insert_UserGrpBookingCenter(entityId, UserGroup, BookingCenter, StrAppUser);
        }
        
        public System.Threading.Tasks.Task<string> Insert_UserGrpBookingCenterAsync(string entityId, string UserGroup, string BookingCenter, string StrAppUser) {
            return base.Channel.Insert_UserGrpBookingCenterAsync(entityId, UserGroup, BookingCenter, StrAppUser);
        }
        
        public bool Unmap_record(string recordID) {
            return base.Channel.Unmap_record(recordID);
        }
        
        public System.Threading.Tasks.Task<bool> Unmap_recordAsync(string recordID) {
            return base.Channel.Unmap_recordAsync(recordID);
        }
    }
}
