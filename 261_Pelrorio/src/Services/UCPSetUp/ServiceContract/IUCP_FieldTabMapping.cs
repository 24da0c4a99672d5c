using PelroRio.DataContracts.FieldTabMapping;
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
