/*
 * Implements the WCF contract by passing each operation to DB_MutatingSchedule and turning the
 * returned DataTables into contract arrays. The constructor creates the logger through
 * CommonLogger and gives that same instance to the data layer, so both log through one logger.
 * Each operation writes a debug marker on entry and again in finally. Any exception is logged with
 * its inner exception when present and rethrown wrapped in PelroRioServiceException, so errors the
 * data layer already wrapped are wrapped a second time.
 */
using System;
using System.Linq;
using System.Data;
using System.Net.NetworkInformation;

using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;

using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;


namespace PelroRio.Service.MutatingSchedule
{
    public class MutatingSchedule : IMutatingSchedule
    {
        private Logger oLogger;

        DB_MutatingSchedule db;

        public MutatingSchedule()
        {
            // oLogger is still null here, so InitializeClassObject builds a new logger from the
            // INI settings and falls back to a DEBUG logger if reading them throws.
            oLogger = CommonLogger.InitializeClassObject(oLogger);
            db = new DB_MutatingSchedule(oLogger);
        }

        public DC_FieldDropDown[] FillFieldDddl(int noteMasterId)
        {
            DataTable dt = new DataTable();

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // Rows are mapped onto DC_FieldDropDown by DataExtendedMethods.ToList and returned as an
                // array for the contract.
                return DataExtendedMethods.ToList<DC_FieldDropDown>(db.DB_FillFieldDdl(noteMasterId)).ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage("Error in FillFieldDddl()" + (exp.InnerException ?? exp).ToString());
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(exp);
            }
            finally
            {
                oLogger.WriteMethodBeginDebugSymbol();
            }
        }

        public DC_MutatingSchedule[] FillGridMutationSchedule(int noteMasterID,string fieldName)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return DataExtendedMethods.ToList<DC_MutatingSchedule>(db.DB_FillGridMutationSchedule(noteMasterID,fieldName)).ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage("Error in FillGridMutationSchedule()" + (exp.InnerException ?? exp).ToString());
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(exp);
            }
            finally
            {
                oLogger.WriteMethodBeginDebugSymbol();
            }
        }

        public bool UpdateMutatingScheduleTable(int UML_ID,double newValue, string updatedBy)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // Passes the data layer's true or false straight through to the caller.
                return db.DB_UpdateMutatingScheduleTable(UML_ID,newValue, updatedBy);
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage("Error in UpdateMutatingScheduleTable()" + (exp.InnerException ?? exp).ToString());
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(exp);
            }
            finally
            {
                oLogger.WriteMethodBeginDebugSymbol();
            }
        }
    }
    
}
