using System;
using System.Linq;
using System.Data;
using PelroRio.Services.UCPSetUp.ServiceContract;
using PelroRio.DataContracts.FieldTabMapping;
using PelroRio.Services.UCPSetUp.DB_Provider;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.ServiceModel;

namespace PelroRio.Services.UCPSetUp.ServiceContract
{
    /// <summary>
    /// Service contract of the field-to-tab mapping (written from UCP_FieldTabMapping, which implements it: its public operations).
    /// </summary>
    [ServiceContract]
    public interface IUCP_FieldTabMapping
    {
        [OperationContract]
        FieldvsTabdtoResponse[] GetfieldVsTabFields(string strTemplateID);
    }
}
