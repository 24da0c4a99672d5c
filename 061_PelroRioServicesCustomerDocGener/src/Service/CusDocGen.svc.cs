/*
 * Implements the ICustDocGen operations. Each call goes to a single DB_CustDocGen that the
 * constructor creates for this service instance, and each returned DataTable becomes a DTO array.
 * Both operations return null instead of an empty array when there are no rows.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.CustomerDocGeneration.DataContract;
using PelroRio.Services.CustomerDocGeneration.DBProvider;
using PelroRio.SVCLib.Core.Com;
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;

namespace PelroRio.Services.CustomerDocGeneration.Service
{
    public class CusDocGen : ICustDocGen
    {
       
        public DB_CustDocGen objCustDocgen;
        public CusDocGen()
        {
             objCustDocgen = new DB_CustDocGen();
        }

        public GetCustomerDocGeneratedDTO[] GetCustomerDocGenerated( string PF_Folder_Name, string I_FromDate,string I_Todate,long I_Entity_Id,string Cust_Id,string serverName)
        {
            DataTable lResult = new DataTable();
            
            try
            {

                lResult = objCustDocgen.DB_Get_CustomerDocGenerated(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
                // Zero rows gives null, so clients must check for null rather than for an empty
                // array.
                if (lResult.Rows.Count>0)
                {
                    return lResult.ToList<GetCustomerDocGeneratedDTO>().ToArray();
                }
                else
                {
                    return null;
                }
                
                

            }
            catch (Exception ex)
            {

                // FaultExceptions from the data layer are also wrapped here, with logging sent to
                // the disk file.
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);

            }
        }

        public GetFileDetailsDTO[] GetFileDetails(string customerid)
        {
            DataTable lResult = new DataTable();

            try
            {

                lResult = objCustDocgen.DB_GetFileDetails(customerid);
                if (lResult.Rows.Count > 0)
                {
                    return lResult.ToList<GetFileDetailsDTO>().ToArray();
                }
                else
                {
                    return null;
                }



            }
            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);

            }
        }
    }

}
