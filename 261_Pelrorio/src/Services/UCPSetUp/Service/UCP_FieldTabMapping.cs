/*
 * Service operation that returns a template's field-to-tab mappings as FieldvsTabdtoResponse
 * objects. It maps each DataTable row through the ToList extension and wraps any failure in
 * PelroRioServiceException, which is logged to a disk file.
 */
using System;
using System.Linq;
using System.Data;

using PelroRio.Services.UCPSetUp.ServiceContract;
using PelroRio.DataContracts.FieldTabMapping;
using PelroRio.Services.UCPSetUp.DB_Provider;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.UCPSetUp.Service
{
    public class UCP_FieldTabMapping:IUCP_FieldTabMapping
    {
        DB_FieldTabMapping oDB;
        public UCP_FieldTabMapping()
        {
            oDB = new DB_FieldTabMapping();
        }

        public FieldvsTabdtoResponse[] GetfieldVsTabFields(string strTemplateID)
        {
            DataTable oDT = new DataTable();
            try
            {
                 // A new data-access object is made for each call, because finally sets oDB to
                 // null after every call.
                 oDB = new DB_FieldTabMapping();
                 oDT=oDB.DB_Get_fieldVsTab_Fields(strTemplateID);
                 // An empty result gives null, not an empty array.
                 if (oDT.Rows.Count >0)
                 {
                   
                     return oDT.ToList<FieldvsTabdtoResponse>().ToArray();
                 }
                 return null;
            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex, LogDestination.DISKFILE); }
            finally 
            {
                oDB = null;
                
            }
        }


    }
}
