/*
 * Implements the WCF landing-page operations. Each call is handed to a fresh DB_DCILandingPage,
 * and the returned DataTable is turned into a reply. Three operations serialise the table to an
 * XML string with DataTable.WriteXml, while the holiday-currency operation returns
 * DCILandingPageContract objects instead. Every exception is wrapped in PelroRioServiceException,
 * and the table is disposed in finally once the reply has been built.
 */
using System;
using System.ServiceModel;
using System.Data;
using System.IO;


using PelroRio.SVCLib.Core.Com;
using DCILanding.DataContract;

using PelroRio.NDLib.Core.ExtendedMethods;


using DCILanding.DB_Provider;

namespace PelroRio.Services.DCILandingPage
{ 
    public class DCILandingPage : IDCLanding
    {
        public string getDCICcyPair(string strEntityId, string strProductId)
        {
            // A new data-access object per call means no accessor state is shared between
            // requests.
            DB_DCILandingPage db_DCILanding = new DB_DCILandingPage();
            DataTable dbTable = null;

            try
            {
                dbTable = db_DCILanding.DB_GetPairDCI(strEntityId, strProductId);
                // A null table yields a null reply here, unlike getDCITopData, which answers with
                // an empty string.
                if (dbTable != null)
                {
                    StringWriter stringWriter = new StringWriter();
                    // Writes the rows as XML without an inline schema, and the string is taken
                    // before finally disposes the table.
                    dbTable.WriteXml(stringWriter);
                    return stringWriter.ToString();
                }
                else { return null; }
            }
            catch (Exception ex)
            {
                // Any failure, including a null argument rejected further down, reaches the client
                // wrapped in PelroRioServiceException.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                db_DCILanding = null;
             
                // Disposing after the return value is computed does no harm, because the XML
                // string no longer depends on the table.
                if (dbTable != null) dbTable.Dispose();
            }
        }

        public string getDCITopData(string DataFor, string StartDate, string EndDate)
        {

            DB_DCILandingPage db_DCILanding = new DB_DCILandingPage();
            DataTable dbTable = null;

            try
            {
                dbTable = db_DCILanding.DB_getDCITopData(DataFor, StartDate, EndDate);
                if (dbTable != null)
                {
                    StringWriter stringWriter = new StringWriter();
                    dbTable.WriteXml(stringWriter);
                    return stringWriter.ToString();
                }
                else { return ""; }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                db_DCILanding = null;

                if (dbTable != null) dbTable.Dispose();
            }
        }

        public string getDCIHolidayDates(string Ccy, string Month, string Year)
        {
            DB_DCILandingPage db_DCILanding = new DB_DCILandingPage();
            DataTable dbTable = null;

            try
            {
                // Month and year are passed on as the strings received and are only trimmed
                // further down.
                dbTable = db_DCILanding.DB_getDCIHolidayDates(Ccy, Month, Year);
                if (dbTable != null)
                {
                    StringWriter stringWriter = new StringWriter();
                    dbTable.WriteXml(stringWriter);
                    return stringWriter.ToString();
                }
                else{ return null; }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                db_DCILanding = null;
                if (dbTable != null) dbTable.Dispose();
            }
        }
        public DCILandingPageContract[] getDCIHolidayCcy()
        {
           DB_DCILandingPage db_DCILanding = new DB_DCILandingPage();
            DataTable dbTable = null;

            try
            {
                // The query's single column, HolidayCcy, has the same name as the contract's only
                // property.
                dbTable = db_DCILanding.DB_getDCIHolidayCcy();
                if (dbTable != null)
                {
                    // An empty result gives null rather than an empty array, so callers must check
                    // for null.
                    if (dbTable.Rows.Count>0)
                    {return(dbTable.ToList<DCILandingPageContract>()).ToArray();}
                    else{return null;}
                }    
               else{ return null;}
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                db_DCILanding = null;
                if (dbTable != null) dbTable.Dispose();
            }
        }

        
    }
}
