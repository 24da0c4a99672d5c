namespace DorsaZa.CommonFunctionService
{
    using System;
    using ServiceModel = System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ELNRFQCommonFunctionsClient : ServiceModel.ClientBase<IELNRFQCommonFunctions>, IELNRFQCommonFunctions
    {
        public CommonFunctionDC[] GetCommonData(string Data_Type)
        {
            return base.Channel.GetCommonData(Data_Type);
        }
        
        public System.Threading.Tasks.Task<CommonFunctionDC[]> GetCommonDataAsync(string Data_Type)
        {
            return base.Channel.GetCommonDataAsync(Data_Type);
        }
        
        public CommonFunctionDC[] GetCommonData_Reason(string Data_Type, string Entity_ID)
        {
            return base.Channel.GetCommonData_Reason(Data_Type, Entity_ID);
        }
        
        public System.Threading.Tasks.Task<CommonFunctionDC[]> GetCommonData_ReasonAsync(string Data_Type, string Entity_ID)
        {
            return base.Channel.GetCommonData_ReasonAsync(Data_Type, Entity_ID);
        }
        
        public string GetLoginByGUID(string strGUID)
        {
            return base.Channel.GetLoginByGUID(strGUID);
        }
        
        public System.Threading.Tasks.Task<string> GetLoginByGUIDAsync(string strGUID)
        {
            return base.Channel.GetLoginByGUIDAsync(strGUID);
        }
        
        public DefaultPersonalSettingsInfoDC[] GetDefaultPersonalSettingsInfo(long Entity_Id, string Login_Id, string Application_ID)
        {
            return base.Channel.GetDefaultPersonalSettingsInfo(Entity_Id, Login_Id, Application_ID);
        }
        
        public System.Threading.Tasks.Task<DefaultPersonalSettingsInfoDC[]> GetDefaultPersonalSettingsInfoAsync(long Entity_Id, string Login_Id, string Application_ID)
        {
            return base.Channel.GetDefaultPersonalSettingsInfoAsync(Entity_Id, Login_Id, Application_ID);
        }
        
        public LoginEntityDC[] Get_Entity_List_From_Login(string LoginId)
        {
            return base.Channel.Get_Entity_List_From_Login(LoginId);
        }
        
        public System.Threading.Tasks.Task<LoginEntityDC[]> Get_Entity_List_From_LoginAsync(string LoginId)
        {
            return base.Channel.Get_Entity_List_From_LoginAsync(LoginId);
        }
        
        public LoginEntityDC[] Get_All_Entities_for_Adm()
        {
            return base.Channel.Get_All_Entities_for_Adm();
        }
        
        public System.Threading.Tasks.Task<LoginEntityDC[]> Get_All_Entities_for_AdmAsync()
        {
            return base.Channel.Get_All_Entities_for_AdmAsync();
        }
        
        public Entities_DTO[] GetEntitiesOnRoleBasis(string sRole, string EntityID)
        {
            return base.Channel.GetEntitiesOnRoleBasis(sRole, EntityID);
        }
        
        public System.Threading.Tasks.Task<Entities_DTO[]> GetEntitiesOnRoleBasisAsync(string sRole, string EntityID)
        {
            return base.Channel.GetEntitiesOnRoleBasisAsync(sRole, EntityID);
        }
        
        public GetDeptNameDetails[] GetAllDeptName(string EntityID)
        {
            return base.Channel.GetAllDeptName(EntityID);
        }
        
        public System.Threading.Tasks.Task<GetDeptNameDetails[]> GetAllDeptNameAsync(string EntityID)
        {
            return base.Channel.GetAllDeptNameAsync(EntityID);
        }
        
        public bool saveDeptName(DeptNameDetails[] DeptNameDetails, string EntityID)
        {
            return base.Channel.saveDeptName(DeptNameDetails, EntityID);
        }
        
        public System.Threading.Tasks.Task<bool> saveDeptNameAsync(DeptNameDetails[] DeptNameDetails, string EntityID)
        {
            return base.Channel.saveDeptNameAsync(DeptNameDetails, EntityID);
        }
        
        public CommonFunctionDC[] GetCommonDataEntityWise(string Data_Type, string Entity_ID, string Misc3)
        {
            return base.Channel.GetCommonDataEntityWise(Data_Type, Entity_ID, Misc3);
        }
        
        public System.Threading.Tasks.Task<CommonFunctionDC[]> GetCommonDataEntityWiseAsync(string Data_Type, string Entity_ID, string Misc3)
        {
            return base.Channel.GetCommonDataEntityWiseAsync(Data_Type, Entity_ID, Misc3);
        }
        
        public int UpdateKIDRequestFlag(string strRFQID, string PP_Code, string strLoginId)
        {
            return base.Channel.UpdateKIDRequestFlag(strRFQID, PP_Code, strLoginId);
        }
        
        public System.Threading.Tasks.Task<int> UpdateKIDRequestFlagAsync(string strRFQID, string PP_Code, string strLoginId)
        {
            return base.Channel.UpdateKIDRequestFlagAsync(strRFQID, PP_Code, strLoginId);
        }
        
        public bool Check_Validity(string Booking_Center, string strLoginId, System.DateTime localTime)
        {
            return base.Channel.Check_Validity(Booking_Center, strLoginId, localTime);
        }
        
        public System.Threading.Tasks.Task<bool> Check_ValidityAsync(string Booking_Center, string strLoginId, System.DateTime localTime)
        {
            return base.Channel.Check_ValidityAsync(Booking_Center, strLoginId, localTime);
        }
        
        public bool insertCrossBorderUserMapping(RestrictOrderCaptureData_DTO[] struct_detail)
        {
            return base.Channel.insertCrossBorderUserMapping(struct_detail);
        }
        
        public System.Threading.Tasks.Task<bool> insertCrossBorderUserMappingAsync(RestrictOrderCaptureData_DTO[] struct_detail)
        {
            return base.Channel.insertCrossBorderUserMappingAsync(struct_detail);
        }
        
        public string Fill_DataGridCrossBorderUserMapping(string loginId, int pageNo)
        {
            return base.Channel.Fill_DataGridCrossBorderUserMapping(loginId, pageNo);
        }
        
        public System.Threading.Tasks.Task<string> Fill_DataGridCrossBorderUserMappingAsync(string loginId, int pageNo)
        {
            return base.Channel.Fill_DataGridCrossBorderUserMappingAsync(loginId, pageNo);
        }
        
        public string Get_BookingCenter(string user)
        {
            return base.Channel.Get_BookingCenter(user);
        }
        
        public System.Threading.Tasks.Task<string> Get_BookingCenterAsync(string user)
        {
            return base.Channel.Get_BookingCenterAsync(user);
        }
        
        public bool Delete_CBUM(int id)
        {
            return base.Channel.Delete_CBUM(id);
        }
        
        public System.Threading.Tasks.Task<bool> Delete_CBUMAsync(int id)
        {
            return base.Channel.Delete_CBUMAsync(id);
        }
        
        public string getUID()
        {
            return base.Channel.getUID();
        }
        
        public System.Threading.Tasks.Task<string> getUIDAsync()
        {
            return base.Channel.getUIDAsync();
        }
        
        public bool Delete_Allocated_orders(string sAlloOrder, string strLoginID)
        {
            return base.Channel.Delete_Allocated_orders(sAlloOrder, strLoginID);
        }
        
        public System.Threading.Tasks.Task<bool> Delete_Allocated_ordersAsync(string sAlloOrder, string strLoginID)
        {
            return base.Channel.Delete_Allocated_ordersAsync(sAlloOrder, strLoginID);
        }
        
        public bool Insert_PostOrderAllocation(string strXMLPostOrderAllocation, string strXMLPostOrderAllocationUpdate, string strFill_Source, string strAlloOrPool, string strPoolID, string strRMName)
        {
            return base.Channel.Insert_PostOrderAllocation(strXMLPostOrderAllocation, strXMLPostOrderAllocationUpdate, strFill_Source, strAlloOrPool, strPoolID, strRMName);
        }
        
        public System.Threading.Tasks.Task<bool> Insert_PostOrderAllocationAsync(string strXMLPostOrderAllocation, string strXMLPostOrderAllocationUpdate, string strFill_Source, string strAlloOrPool, string strPoolID, string strRMName)
        {
            return base.Channel.Insert_PostOrderAllocationAsync(strXMLPostOrderAllocation, strXMLPostOrderAllocationUpdate, strFill_Source, strAlloOrPool, strPoolID, strRMName);
        }
        
        public long Get_NoOfDaysAccrual(string strExchange, int Tenor, char strTenorType, string strBase_Ccy, string strEntityID, string strSettleFrequency)
        {
            return base.Channel.Get_NoOfDaysAccrual(strExchange, Tenor, strTenorType, strBase_Ccy, strEntityID, strSettleFrequency);
        }
        
        public System.Threading.Tasks.Task<long> Get_NoOfDaysAccrualAsync(string strExchange, int Tenor, char strTenorType, string strBase_Ccy, string strEntityID, string strSettleFrequency)
        {
            return base.Channel.Get_NoOfDaysAccrualAsync(strExchange, Tenor, strTenorType, strBase_Ccy, strEntityID, strSettleFrequency);
        }
        
        public bool Update_Validated_SuitabilityFlag(string strRFQID, string Flag, string Reason)
        {
            return base.Channel.Update_Validated_SuitabilityFlag(strRFQID, Flag, Reason);
        }
        
        public System.Threading.Tasks.Task<bool> Update_Validated_SuitabilityFlagAsync(string strRFQID, string Flag, string Reason)
        {
            return base.Channel.Update_Validated_SuitabilityFlagAsync(strRFQID, Flag, Reason);
        }
    }
}
