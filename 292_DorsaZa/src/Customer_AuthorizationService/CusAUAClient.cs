namespace DorsaZa.Customer_AuthorizationService {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CusAUAClient : System.ServiceModel.ClientBase<ICusAUA>, ICusAUA {
        
        public DC_Read_All_Customers[] DB_Read_All_Customers(VerifyType I_udtVerifyType, DC_ReadCustArr objReadCustArr, int PageNumber, int PageSize) {
            return base.Channel.DB_Read_All_Customers(I_udtVerifyType, objReadCustArr, PageNumber, PageSize);
        }
        
        public System.Threading.Tasks.Task<DC_Read_All_Customers[]> DB_Read_All_CustomersAsync(VerifyType I_udtVerifyType, DC_ReadCustArr objReadCustArr, int PageNumber, int PageSize) {
            return base.Channel.DB_Read_All_CustomersAsync(I_udtVerifyType, objReadCustArr, PageNumber, PageSize);
        }
        
        public DC_Read_All_Customers[] DB_Read_Customers(VerifyType I_udtVerifyType, DC_ReadCustArr objReadCustArr) {
            return base.Channel.DB_Read_Customers(I_udtVerifyType, objReadCustArr);
        }
        
        public System.Threading.Tasks.Task<DC_Read_All_Customers[]> DB_Read_CustomersAsync(VerifyType I_udtVerifyType, DC_ReadCustArr objReadCustArr) {
            return base.Channel.DB_Read_CustomersAsync(I_udtVerifyType, objReadCustArr);
        }
        
        public DC_Read_All_Accholders[] DB_Read_All_Accholders(VerifyType I_udtVerifyType, DC_ReadCustArr objReadCustArr, int PageNumber, int PageSize) {
            return base.Channel.DB_Read_All_Accholders(I_udtVerifyType, objReadCustArr, PageNumber, PageSize);
        }
        
        public System.Threading.Tasks.Task<DC_Read_All_Accholders[]> DB_Read_All_AccholdersAsync(VerifyType I_udtVerifyType, DC_ReadCustArr objReadCustArr, int PageNumber, int PageSize) {
            return base.Channel.DB_Read_All_AccholdersAsync(I_udtVerifyType, objReadCustArr, PageNumber, PageSize);
        }
    }
}
