/*
 * Serves customer statement requests by handing each one to DB_CustomerStatemnet and returning
 * what it produces. Each data method creates its own provider with a null logger, makes one
 * provider call, turns sequence results into arrays, and wraps any exception in
 * PelroRioServiceException. GenerateCustomerStatement is the one method that builds a logger and
 * passes it to the provider. It keeps that logger in the oLogger field so later calls on the same
 * instance reuse it, and it rethrows failures unchanged.
 */
using System;
using System.IO;
using System.ServiceModel;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using PelroRio.Services.CustomerStatement.DB_Provider;
using PelroRio.Services.CustomerStatement.DataContract;

namespace PelroRio.Services.CustomerStatement
{
    public class CustomerStatement : ICustomerStatement
    {
        /// <summary>
        /// Stays null until GenerateCustomerStatement first runs; no other method reads it.
        /// </summary>
        private Logger oLogger;

        /// <summary>
        /// Returns the passed logger untouched when it is not null, so settings are read only once
        /// per field. Otherwise it builds a logger from the LOG section of the INI settings. If any
        /// step throws, it falls back to a logger with level DEBUG and format INTERNAL, still
        /// placed under ServiceLogPath.
        /// </summary>
        internal static Logger InitializeClassObject(Logger oLogger, string sAppMode, string sUserId)
        {
            if (oLogger == null)
            {
                try
                {
                    oLogger = new Logger(sUserId, sAppMode, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                    // Size control is switched on only for the exact values YES or Y, so "yes"
                    // leaves it off. A missing key reads as NO.
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        // A non-numeric size makes Convert.ToInt32 throw, so the catch below
                        // replaces the configured logger with the fallback. A missing key gives
                        // 1024 kilobytes.
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }
                }
                catch (Exception)
                {
                    oLogger = new Logger(sUserId, sAppMode, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                }
            }

            return oLogger;
        }

        public DataContract.DC_Cust_Details[] Cust_Details(string I_CustomerID, string strDateFromm, string strDateToo)
        {
            // Passing null means the provider runs these queries without this class's logger.
            DB_CustomerStatemnet obj = new DB_CustomerStatemnet(null);
            try
            {
                // The provider's result is converted to an array so it can be returned as the
                // contract's array type.
                return obj.DB_Cust_Details(I_CustomerID, strDateFromm, strDateToo).ToList<DC_Cust_Details>().ToArray();

            }
            catch (Exception exp)
            {
                // Every failure is wrapped in PelroRioServiceException before it reaches the
                // caller.
                throw new PelroRioServiceException(exp);
            }
            finally
            {
                obj = null;
            }
        }
        /// <summary>
        /// Unlike the other data methods, the provider's object is returned as is, and the
        /// SMFACCNoTable array is passed through without changes.
        /// </summary>
        public DC_Tran_Details_Acc_details Tran_Details(string _CustID, string dateFrom, string dateTO, DC_Cust_Details[] SMFACCNoTable)
        {
            DB_CustomerStatemnet obj = new DB_CustomerStatemnet(null);
            try
            {
                return obj.DB_Tran_Details(_CustID, dateFrom, dateTO, SMFACCNoTable);

            }
            catch (Exception exp)
            {
                throw new PelroRioServiceException(exp);
            }
            finally
            {
                obj = null;
            }
        }
        public DataContract.DC_Holding_Details[] Holding_Details(string _CustID)
        {
            { DB_CustomerStatemnet obj = new DB_CustomerStatemnet(null);
                try
                {
                    return obj.DB_Holding_Details(_CustID).ToList<DC_Holding_Details>().ToArray();

                }
                catch (Exception exp)
                {
                    throw new PelroRioServiceException(exp);
                }
                finally
                {
                    obj = null;
                }
            }
}
        /// <summary>
        /// The provider receives both the single AccNo and the AccNOTable array.
        /// </summary>
        public DC_BalDetails[] BalDetails(string dateFrom, string dateTo, string _facilitycode, string _CustID, string AccNo, DCAccounts[] AccNOTable)
        {
            DB_CustomerStatemnet obj = new DB_CustomerStatemnet(null);
            try
            {
                return obj.DB_BalDetails(dateFrom, dateTo, _facilitycode, _CustID, AccNo ,AccNOTable).ToList<DC_BalDetails>().ToArray();

            }
            catch (Exception exp)
            {
                throw new PelroRioServiceException(exp);
            }
            finally
            {
                obj = null;
            }
        }
        /// <summary>
        /// Takes the same arguments as BalDetails except the account array, and calls
        /// DB_ZeroBalDetails instead.
        /// </summary>
        public DC_BalDetails[] ZeroBalDetails(string dateFrom, string dateTo, string _facilitycode, string _CustID, string AccNo)
        {
            DB_CustomerStatemnet obj = new DB_CustomerStatemnet(null);
            try
            {
                return obj.DB_ZeroBalDetails(dateFrom, dateTo, _facilitycode, _CustID, AccNo).ToList<DC_BalDetails>().ToArray();

            }
            catch (Exception exp)
            {
                throw new PelroRioServiceException(exp);
            }
            finally
            {
                obj = null;
            }
        }

        public DC_TranctionDetails[] TransactiondDetails(string _CustID, string FromDate, string ToDate)
        {
            DB_CustomerStatemnet obj = new DB_CustomerStatemnet(null);
            try
            {
                return obj.DB_TransactiondDetails(_CustID, FromDate, ToDate).ToList<DC_TranctionDetails>().ToArray();

            }
            catch (Exception exp)
            {
                throw new PelroRioServiceException(exp);
            }
            finally
            {
                obj = null;
            }
        }

        #region <<  Customer Statemnet >>
        public Stream GenerateCustomerStatement(string sCustomerId, string FromDate, string ToDate, string sEntityId, string sUserId, string sFormat)
        {
            try
            {
                // The logger is created on the first call with mode "CustomerStatement" and that
                // caller's user id. Later calls on the same instance keep that first user id,
                // because an existing logger is returned unchanged.
                oLogger = InitializeClassObject(oLogger, "CustomerStatement", sUserId);
                var obj = new DB_CustomerStatemnet(oLogger);
                return obj.GenerateCustomerStatement(sCustomerId, FromDate, ToDate, sEntityId, sUserId, sFormat);
            }
            catch (Exception)
            {
                // Rethrowing keeps the original exception type and stack, so callers here get raw
                // exceptions rather than PelroRioServiceException.
                throw;
            }
        }
        #endregion


    }
}
