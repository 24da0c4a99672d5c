/*
 * WCF service contract whose four operations mirror, by name and parameters, the four
 * DB_LRMMapImport methods: three return arrays of data contracts and one returns a success flag.
 */
using System.ServiceModel;

namespace PelroRio.Services.LRMMapImport.V47
{
    [ServiceContract]
    public interface ILRMMapImport
    {
        [OperationContract]
        DC_RM[] DB_Check_Exist_RM(string strStaffId);

        [OperationContract]
        DC_Login[] DB_Check_Exist_Login(string strLogin);

        [OperationContract]
        DC_LoginRM[] DB_Check_Exist_LoginRM(string strLogin, string strStaffId);

        [OperationContract]
        bool DB_Insert_LoginRMMap(string strLogin, string strRM);
    }
}
