/*
 * Implements the service contract by forwarding each call to one DB_LoginDealerMapping instance.
 * The read operations convert the returned DataTable rows into contract arrays with ToList<T>.
 * Map, unmap and the duplicate check pass the provider's result through unchanged. Each operation
 * turns any exception into a PelroRioServiceException.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.LoginDealerMapping.DataContarct;
using PelroRio.SVCLib.Core.Com;
using System;
using System.Linq;

namespace PelroRio.Services.LoginDealerMapping
{
    public class LoginDealerMapping : ILoginDealerMapping
    {
        /// <summary>
        /// One provider per service object, so the provider's shared accessor field lives as long
        /// as this object.
        /// </summary>
        private DB_Provider.DB_LoginDealerMapping oDB = new DB_Provider.DB_LoginDealerMapping();

        public LoginDealerMappingDetails_DTO[] GetLoginDealerMappingDetails(int EntityID)
        {
            try
            {
                // The array keeps the view's DealerName ordering.
                return oDB.DB_GetLoginDealerMappingDetails(EntityID).ToList<LoginDealerMappingDetails_DTO>().ToArray();
            }
            catch (Exception ex)
            {
                // Every failure reaches the client wrapped in PelroRioServiceException, so callers
                // see one fault type across all operations.
                throw new PelroRioServiceException(ex);
            }
        }

        public bool MapLoginDealerMapping(LoginDealerMapping_DTO[] objLoginDealerMapping_DTO)
        {
            try
            {
                // False means the stored procedure reported failure and the transaction was rolled
                // back.
                return oDB.DB_MapLoginDealerMapping(objLoginDealerMapping_DTO);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public bool UnmapLoginDealerMapping(LoginDealerMapping_DTO[] objLoginDealerMapping_DTO)
        {
            try
            {
                return oDB.DB_UnmapLoginDealerMapping(objLoginDealerMapping_DTO);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        public DuplicationCheckResponse ChkDuplicateLoginDealerMapping(LoginDealerMapping_DTO[] objLoginDealerMapping_DTO)
        {
            try
            {
                return oDB.DB_ChkDuplicateLoginDealerMapping(objLoginDealerMapping_DTO);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public DC_Logins[] GetLogins(int EntityID)
        {
            try
            {
                // Rows arrive ordered by L_Id, so the array keeps that order.
                return oDB.DB_GetLogins(EntityID).ToList<DC_Logins>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
    }
}
