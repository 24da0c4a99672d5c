/*
 * Handles scheme and product data. Readers map scheme details, product details and scheme aliases
 * from DB_Scheme tables into typed arrays, one reader hands back the DataTable from
 * DB_GetMaxSchemeCode itself, and the rest run duplicate checks, inserts and updates that return
 * the data layer's flag. One DB_Scheme object created with the service object serves all calls.
 * Every method wraps exceptions in PelroRioServiceException except CheckSchemeNameDupt.
 */
using System;
using System.Linq;
using System.Data;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using System.ServiceModel;

namespace PelroRio.Services.PelriVo
{
    class Scheme : IScheme
    {
        /// <summary>
        /// Created once with the service object and shared by all its methods.
        /// </summary>
        DB_Scheme oDB = new DB_Scheme();

        /// <summary>
        /// Scheme_Code goes to the data layer unchanged; a zero-row table still maps through
        /// ToList, so null appears only for a null table.
        /// </summary>
        public DC_SchemeDetails[] GetSchemeDetails(string Scheme_Code)
        {
            Array arrSchemeDetails = null;
            DataTable dtSchemeDetails = new DataTable();

            try
            {
                dtSchemeDetails = oDB.DB_GetSchemeDetails(Scheme_Code);
                if (dtSchemeDetails != null)
                {
                    if (dtSchemeDetails.Rows.Count >= 0)
                    {

                        arrSchemeDetails = dtSchemeDetails.ToList<DC_SchemeDetails>().ToArray();
                        return (DC_SchemeDetails[])arrSchemeDetails;
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {

                throw new PelroRioServiceException(e);
            }

        }

        /// <summary>
        /// Takes no filter and returns every row DB_GetProductDetails yields, as DC_ProductDetails
        /// records.
        /// </summary>
        public DC_ProductDetails[] GetProductDetails()
        {
            Array arrProductDetails = null;
            DataTable dtProductDetails = new DataTable();
            try
            {
                dtProductDetails = oDB.DB_GetProductDetails();
                if (dtProductDetails != null)
                {
                    if (dtProductDetails.Rows.Count >= 0)
                    {
                        arrProductDetails = dtProductDetails.ToList<DC_ProductDetails>().ToArray();
                        return (DC_ProductDetails[])arrProductDetails;
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {

                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// Unlike the rest of this class, failures here become a plain FaultException carrying only
        /// the innermost exception's message, not a PelroRioServiceException.
        /// </summary>
        public bool CheckSchemeNameDupt(string SchemeName, string SchemeCode)
        {
            try
            {
                // Both SchemeName and SchemeCode go to the data layer; what true or false means is
                // set by DB_CheckSchemeNameDupt.
                return oDB.DB_CheckSchemeNameDupt(SchemeName, SchemeCode);
            }
            catch (System.Exception e)
            {
                // Only the message string reaches the client; the original exception type and
                // stack trace are not carried in the FaultException.
                throw new FaultException(e.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Unlike the other readers, this returns the DataTable itself with no mapping, so callers
        /// read its columns directly; zero rows still pass, and null comes only from a null table.
        /// </summary>
        public DataTable GetMaxSchemeCode()
        {
            DataTable dtSchemeCode = new DataTable();
            try
            {
                dtSchemeCode = oDB.DB_GetMaxSchemeCode();
                if (dtSchemeCode != null)
                {
                    if (dtSchemeCode.Rows.Count >= 0)
                    {
                        return dtSchemeCode;
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {

                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// Scheme_Code and LoginID travel separately from the DC_SchemeDetails object; the return
        /// value is the data layer's flag.
        /// </summary>
        public bool InsertNewScheme(DC_SchemeDetails Scheme, string Scheme_Code, string LoginID)
        {
            try
            {
                return oDB.DB_InsertNewScheme(Scheme, Scheme_Code, LoginID);
            }
            catch (Exception e)
            {

                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// Checks by Scheme_Alias and also passes LoginID, whereas CheckDuplSchemeName takes only a
        /// name.
        /// </summary>
        public bool CheckDuplScheme(string Scheme_Alias, string LoginID)
        {
            try
            {
                return oDB.DB_CheckDuplScheme(Scheme_Alias, LoginID);
            }
            catch (Exception e)
            {

                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// A name-only check, separate from CheckSchemeNameDupt, which also sends a code and
        /// reports failures as FaultException.
        /// </summary>
        public bool CheckDuplSchemeName(string Scheme_Name)
        {
            try
            {
                return oDB.DB_CheckDuplSchemeName(Scheme_Name);
            }
            catch (Exception e)
            {

                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// Same argument shape as InsertNewScheme, but it calls DB_UpdateScheme.
        /// </summary>
        public bool UpdateScheme(DC_SchemeDetails Scheme, string Scheme_Code, string LoginID)
        {
            try
            {
                return oDB.DB_UpdateScheme(Scheme, Scheme_Code, LoginID);
            }
            catch (Exception e)
            {

                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// Scheme aliases for one schemeCode, read through DB_GetSchemeAlias and mapped to
        /// DC_SchemeAlias; null is returned only for a null table.
        /// </summary>
        public DC_SchemeAlias[] GetSchemeAlias(string schemeCode)
        {
            Array arrUDMData = null;
            DataTable dtUDMData = new DataTable();
            try
            {
                dtUDMData = oDB.DB_GetSchemeAlias(schemeCode);
                if (dtUDMData != null)
                {
                    if (dtUDMData.Rows.Count >= 0)
                    {
                        arrUDMData = dtUDMData.ToList<DC_SchemeAlias>().ToArray();
                        return (DC_SchemeAlias[])arrUDMData;
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {

                throw new PelroRioServiceException(e);
            }
        }
    }
}
