/*
 * Exposes the collateral bridge operations by giving each call to a new DB_UCPCollateralBridge
 * provider created inside that method. The five Get operations return the provider's rows as data
 * contract arrays. The insert, update and delete operations pass the caller's arrays straight
 * through and return the provider's success flag. GetAppTableDatainXMLFormat fetches a table and
 * returns only its column names. No field holds state between calls, so the operations need no
 * particular order.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.UCPCollateralBridge.DB_Provider;
using PelroRio.Services.UCPCollateralBridge.DataContract;
using PelroRio.SVCLib.Core.Com;
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;

namespace PelroRio.Services.UCPCollateralBridge
{
    /// <summary>
    /// Each operation makes its own provider and rethrows any exception as a
    /// PelroRioServiceException, so callers get a service fault instead of a raw exception.
    /// </summary>
    public class UCPCollateralBridgeService : IUCPCollateralBridgeService
    {

        /// <summary>
        /// Returns the scheme code rows the provider yields, converted through
        /// ToList&lt;DC_SchemeCodes&gt; into an array for the service contract.
        /// </summary>
        public DC_SchemeCodes[] DB_Get_SchemaDetails()
        {
            DB_UCPCollateralBridge provider = new DB_UCPCollateralBridge();
            try
            {
                DataTable dt = new DataTable("SchemaCode");

                DC_SchemeCodes[] ret = provider.DB_Get_SchemaDetails().ToList<DC_SchemeCodes>().ToArray();
                return ret;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Clearing the local only drops this reference; the provider is not disposed or
                // closed here, and the other operations end the same way.
                provider = null;
            }
        }
        /// <summary>
        /// Follows the same pattern as the scheme lookup, but returns template rows typed as
        /// DC_TemplateDetails.
        /// </summary>
        public DC_TemplateDetails[] DB_Get_TemplateDetails()
        {
            DB_UCPCollateralBridge provider = new DB_UCPCollateralBridge();
            try
            {
                DataTable dt = new DataTable("TemplateDetails");

                DC_TemplateDetails[] ret = provider.DB_Get_TemplateDetails().ToList<DC_TemplateDetails>().ToArray();
                return ret;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                provider = null;
            }
        }
        /// <summary>
        /// Returns the provider's note master rows as a DC_NoteMaster array.
        /// </summary>
        public DC_NoteMaster[] DB_Get_NoteMaster()
        {
            DB_UCPCollateralBridge provider = new DB_UCPCollateralBridge();
            try
            {
                DataTable dt = new DataTable("NoteMaster");

                DC_NoteMaster[] ret = provider.DB_Get_NoteMaster().ToList<DC_NoteMaster>().ToArray();
                return ret;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                provider = null;
            }
        }
        /// <summary>
        /// Returns the provider's note deal rows as a DC_NoteDeals array.
        /// </summary>
        public DC_NoteDeals[] DB_Get_NoteDeals()
        {
            DB_UCPCollateralBridge provider = new DB_UCPCollateralBridge();
            try
            {
                DataTable dt = new DataTable("NoteDeals");

                DC_NoteDeals[] ret = provider.DB_Get_NoteDeals().ToList<DC_NoteDeals>().ToArray();
                return ret;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                provider = null;
            }
        }
        /// <summary>
        /// Reads the mapping rows as DC_UCPTOExposureMapping, the same type the insert and update
        /// operations below take.
        /// </summary>
        public DC_UCPTOExposureMapping[] DB_Get_UCPCollBridge()
        {
            DB_UCPCollateralBridge provider = new DB_UCPCollateralBridge();
            try
            {
                DataTable dt = new DataTable("UCPCollBridge");

                DC_UCPTOExposureMapping[] ret = provider.DB_Get_UCPCollBridge().ToList<DC_UCPTOExposureMapping>().ToArray();
                return ret;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                provider = null;
            }
        }
        /// <summary>
        /// Hands the whole mapping array to the provider in one call and returns its result
        /// unchanged. A false result is a normal return, while a provider exception becomes a
        /// service fault.
        /// </summary>
        public Boolean DB_INSERT_UCPCollBridge(DC_UCPTOExposureMapping[] DC_UCPTOExposureMapping)
        {
            DB_UCPCollateralBridge provider = new DB_UCPCollateralBridge();
            try
            {
                if (provider.DB_INSERT_UCPCollBridge(DC_UCPTOExposureMapping))
                { return true; }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                provider = null;
            }
        }
        /// <summary>
        /// Works like the insert: the array goes to the provider's update unchanged, and the
        /// provider's flag is returned.
        /// </summary>
        public Boolean DB_Update_UCPCollBridge(DC_UCPTOExposureMapping[] DC_UCPTOExposureMapping)
        {
            DB_UCPCollateralBridge provider = new DB_UCPCollateralBridge();
            try
            {
                if (provider.DB_Update_UCPCollBridge(DC_UCPTOExposureMapping))
                { return true; }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                provider = null;
            }
        }
        /// <summary>
        /// Passes the id array to the provider's delete and returns the provider's own success
        /// flag.
        /// </summary>
        public Boolean DB_Delete_UCPCollBridge(long[] id)
        {
            DB_UCPCollateralBridge provider = new DB_UCPCollateralBridge();
            try
            {
                if (provider.DB_Delete_UCPCollBridge(id))
                { return true; }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                provider = null;
            }
        }
        /// <summary>
        /// Despite the name, builds no XML. It returns the comma-separated column names of the
        /// table the provider gives for the template serial number, template code and application
        /// code, or null when the provider returns no table. For columns Id, Code and Name the
        /// result is "Id,Code,Name"; a table with no columns gives an empty string.
        /// </summary>
        public String GetAppTableDatainXMLFormat(int iTemplateSrNo, String sTemplateCode, String AppCode)
        {
            DB_UCPCollateralBridge provider = new DB_UCPCollateralBridge();
            try
            {
                DataTable dt;
                dt = provider.DB_GetAppTableDatainXMLFormat(iTemplateSrNo, sTemplateCode, AppCode);

                if (dt != null)
                {
                    StringBuilder colList = new StringBuilder();

                    // write out the column names
                    StringWriter writer = new StringWriter(CultureInfo.CurrentCulture);

                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        // The first name is written bare and each later one gets a leading comma,
                        // so the list has no separator at either end. Names are not quoted or
                        // escaped.
                        if (i == 0)
                            colList.Append(dt.Columns[i].ColumnName.ToString());
                        else
                            colList.Append("," + dt.Columns[i].ColumnName.ToString());
                    }
                    return colList.ToString();
                }
                else
                    return null;
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }
    }
}
