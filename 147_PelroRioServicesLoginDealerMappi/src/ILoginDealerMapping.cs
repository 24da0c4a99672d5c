/*
 * Declares the five operations. The two reads take an entity id; map, unmap and the duplicate
 * check take an array of mapping rows.
 */
using PelroRio.Services.LoginDealerMapping.DataContarct;
using System.ServiceModel;

namespace PelroRio.Services.LoginDealerMapping
{
    /// <summary>
    /// WCF contract; faults are raised as PelroRioServiceException by the implementation.
    /// </summary>
    [ServiceContract]
    public interface ILoginDealerMapping
    {

        [OperationContract]
        LoginDealerMappingDetails_DTO[] GetLoginDealerMappingDetails(int EntityID);

        [OperationContract]
        bool MapLoginDealerMapping(LoginDealerMapping_DTO[] objLoginDealerMapping_DTO);

        [OperationContract]
        bool UnmapLoginDealerMapping(LoginDealerMapping_DTO[] objLoginDealerMapping_DTO);

        [OperationContract]
        DuplicationCheckResponse ChkDuplicateLoginDealerMapping(LoginDealerMapping_DTO[] objLoginDealerMapping_DTO);

        [OperationContract]
        DC_Logins[] GetLogins(int EntityID);
    }
}
