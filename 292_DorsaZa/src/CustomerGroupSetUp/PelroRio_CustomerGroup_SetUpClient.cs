namespace DorsaZa.CustomerGroupSetUp {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class PelroRio_CustomerGroup_SetUpClient : System.ServiceModel.ClientBase<IPelroRio_CustomerGroup_SetUp>, IPelroRio_CustomerGroup_SetUp {
        public CustomerSegment_Parameter[] Get_CustomerGroup_Data(Customer_Segment_Fields I_Customer_Segment_Fields, string sGroup, long I_EntityId) {
            return Channel.Get_CustomerGroup_Data(I_Customer_Segment_Fields, sGroup, I_EntityId);
        }

        public System.Threading.Tasks.Task<CustomerSegment_Parameter[]> Get_CustomerGroup_DataAsync(Customer_Segment_Fields I_Customer_Segment_Fields, string sGroup, long I_EntityId) {
            return Channel.Get_CustomerGroup_DataAsync(I_Customer_Segment_Fields, sGroup, I_EntityId);
        }

        public CustomerSegment_Parameter[] Get_All_CustomerGroup_Data(Customer_Segment_Fields I_Customer_Segment_Fields, string strMode, long I_EntityId) {
            return Channel.Get_All_CustomerGroup_Data(I_Customer_Segment_Fields, strMode, I_EntityId);
        }

        public System.Threading.Tasks.Task<CustomerSegment_Parameter[]> Get_All_CustomerGroup_DataAsync(Customer_Segment_Fields I_Customer_Segment_Fields, string strMode, long I_EntityId) {
            return Channel.Get_All_CustomerGroup_DataAsync(I_Customer_Segment_Fields, strMode, I_EntityId);
        }

        public DC_CustomerGroupName[] CustomerGroupName(long I_EntityId) {
            return Channel.CustomerGroupName(I_EntityId);
        }

        public System.Threading.Tasks.Task<DC_CustomerGroupName[]> CustomerGroupNameAsync(long I_EntityId) {
            return Channel.CustomerGroupNameAsync(I_EntityId);
        }

        public bool Insert_Update_Delete_Customer_Segment(Customer_Segment_Fields I_Customer_Segment_Fields, InsertUpdateOption I_Option, CustomerSegment_Parameter I_UdtCustSeg, string strMode, long I_EntityId, bool bRemMap) {
            return Channel.Insert_Update_Delete_Customer_Segment(I_Customer_Segment_Fields, I_Option, I_UdtCustSeg, strMode, I_EntityId, bRemMap);
        }

        public System.Threading.Tasks.Task<bool> Insert_Update_Delete_Customer_SegmentAsync(Customer_Segment_Fields I_Customer_Segment_Fields, InsertUpdateOption I_Option, CustomerSegment_Parameter I_UdtCustSeg, string strMode, long I_EntityId, bool bRemMap) {
            return Channel.Insert_Update_Delete_Customer_SegmentAsync(I_Customer_Segment_Fields, I_Option, I_UdtCustSeg, strMode, I_EntityId, bRemMap);
        }

        public object[] Get_CustomerGroup_BookList(string TableName) {
            return Channel.Get_CustomerGroup_BookList(TableName);
        }

        public System.Threading.Tasks.Task<object[]> Get_CustomerGroup_BookListAsync(string TableName) {
            return Channel.Get_CustomerGroup_BookListAsync(TableName);
        }

        public bool Is_Duplicate_GroupName_Exist(string GroupName, string EnableCustomerGroupMakerChecker, string EntityID) {
            return Channel.Is_Duplicate_GroupName_Exist(GroupName, EnableCustomerGroupMakerChecker, EntityID);
        }

        public System.Threading.Tasks.Task<bool> Is_Duplicate_GroupName_ExistAsync(string GroupName, string EnableCustomerGroupMakerChecker, string EntityID) {
            return Channel.Is_Duplicate_GroupName_ExistAsync(GroupName, EnableCustomerGroupMakerChecker, EntityID);
        }

        public bool Is_Duplicate_GroupCode_Exist(string GroupCode, string EnableCustomerGroupMakerChecker) {
            return Channel.Is_Duplicate_GroupCode_Exist(GroupCode, EnableCustomerGroupMakerChecker);
        }

        public System.Threading.Tasks.Task<bool> Is_Duplicate_GroupCode_ExistAsync(string GroupCode, string EnableCustomerGroupMakerChecker) {
            return Channel.Is_Duplicate_GroupCode_ExistAsync(GroupCode, EnableCustomerGroupMakerChecker);
        }

        public bool Is_CustomerGroup_Mapping_Exists(string CustomerGroupName, bool I_blnAccessType) {
            return Channel.Is_CustomerGroup_Mapping_Exists(CustomerGroupName, I_blnAccessType);
        }

        public System.Threading.Tasks.Task<bool> Is_CustomerGroup_Mapping_ExistsAsync(string CustomerGroupName, bool I_blnAccessType) {
            return Channel.Is_CustomerGroup_Mapping_ExistsAsync(CustomerGroupName, I_blnAccessType);
        }

        public int GetCustomerGroupMappingCount(string CustomerGroupName, bool I_blnAccessType) {
            return Channel.GetCustomerGroupMappingCount(CustomerGroupName, I_blnAccessType);
        }

        public System.Threading.Tasks.Task<int> GetCustomerGroupMappingCountAsync(string CustomerGroupName, bool I_blnAccessType) {
            return Channel.GetCustomerGroupMappingCountAsync(CustomerGroupName, I_blnAccessType);
        }

        public bool VerifyRequest(string Group_Id, string strUser) {
            return Channel.VerifyRequest(Group_Id, strUser);
        }

        public System.Threading.Tasks.Task<bool> VerifyRequestAsync(string Group_Id, string strUser) {
            return Channel.VerifyRequestAsync(Group_Id, strUser);
        }

        public bool Insert_Update_Delete_Customer_Segment_SYVORIX(Customer_Segment_Fields I_Customer_Segment_Fields, InsertUpdateOption I_Option, CustomerSegment_Parameter I_UdtCustSeg, string strMode, long I_EntityId, bool bRemMap) {
            return Channel.Insert_Update_Delete_Customer_Segment_SYVORIX(I_Customer_Segment_Fields, I_Option, I_UdtCustSeg, strMode, I_EntityId, bRemMap);
        }

        public System.Threading.Tasks.Task<bool> Insert_Update_Delete_Customer_Segment_SYVORIXAsync(Customer_Segment_Fields I_Customer_Segment_Fields, InsertUpdateOption I_Option, CustomerSegment_Parameter I_UdtCustSeg, string strMode, long I_EntityId, bool bRemMap) {
            return Channel.Insert_Update_Delete_Customer_Segment_SYVORIXAsync(I_Customer_Segment_Fields, I_Option, I_UdtCustSeg, strMode, I_EntityId, bRemMap);
        }
    }
}
