/*
 * Exposes the four data-layer operations over WCF. It defines the data contracts the lookups
 * return and a service class whose methods each build a new DB_LRMMapImport and call the method of
 * the same name. Lookup results are turned from a DataTable into a contract array through the
 * ToList extension. Any exception is wrapped in PelroRioServiceException before it leaves the
 * service.
 */
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core; 
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.LRMMapImport.V47
{
    /// <summary>
    /// Result shape for DB_Check_Exist_RM; only properties marked DataMember are serialized to
    /// clients.
    /// </summary>
    [DataContract]
    public class DC_RM
    {
        [DataMember]
        public string DealerName { get; set; }

        [DataMember]
        public string Misc5 { get; set; }       
    }

    /// <summary>
    /// Result shape for DB_Check_Exist_LoginRM, carrying login, staff id, RM name and status.
    /// </summary>
    [DataContract]
    public class DC_LoginRM
    {
        [DataMember]
        public string Login_Id { get; set; }

        [DataMember]
        public string Staff_Id { get; set; }

        [DataMember]
        public string RM_Name { get; set; }

        [DataMember]
        public string Status { get; set; }
    }

    [DataContract]
    public class DC_Login
    {
        [DataMember]
        public string L_Id { get; set; }
    }

    /// <summary>
    /// Each operation creates its own DB_LRMMapImport, so the accessor field in the data class is
    /// never shared between operations.
    /// </summary>
    public class LRMMapImport : ILRMMapImport
    {
        public DC_RM[] DB_Check_Exist_RM(string strStaffId)
        {
            DB_LRMMapImport objDB_LoginRMMapImport = new DB_LRMMapImport();
            try
            {
                // The generic ToList comes from the ExtendedMethods namespace; ToArray then gives
                // the array type the contract declares.
                return objDB_LoginRMMapImport.DB_Check_Exist_RM(strStaffId).ToList<DC_RM>().ToArray();
            }
            catch (Exception ex)
            {
                // Any failure, including a rethrow from the data layer, reaches the client as a
                // PelroRioServiceException.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDB_LoginRMMapImport = null;
            }
        }

        public DC_Login[] DB_Check_Exist_Login(string strLogin)
        {
            DB_LRMMapImport objDB_LoginRMMapImport = new DB_LRMMapImport();
            try
            {
                return objDB_LoginRMMapImport.DB_Check_Exist_Login(strLogin).ToList<DC_Login>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDB_LoginRMMapImport = null;
            }
        }
        public DC_LoginRM[] DB_Check_Exist_LoginRM(string strLogin, string strStaffId)
        {
            DB_LRMMapImport objDB_LoginRMMapImport = new DB_LRMMapImport();
            try
            {
                // The returned array holds whatever the ToList extension builds from the table's
                // rows.
                return objDB_LoginRMMapImport.DB_Check_Exist_LoginRM(strLogin, strStaffId).ToList<DC_LoginRM>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDB_LoginRMMapImport = null;
            }
        }

        public bool DB_Insert_LoginRMMap(string strLogin, string strRM)
        {
            DB_LRMMapImport objDB_LoginRMMapImport = new DB_LRMMapImport();
            try
            {
                // The data layer's bool passes through unchanged, so a false insert reaches the
                // client as false, not as a fault.
                return objDB_LoginRMMapImport.DB_Insert_LoginRMMap(strLogin, strRM);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDB_LoginRMMapImport = null;
            }
        }
    }
}
