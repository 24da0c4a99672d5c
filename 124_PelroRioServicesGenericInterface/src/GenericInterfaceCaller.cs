/*
 * Exposes one service operation that takes a single delimited string, turns it into name/value
 * pairs, and hands them to DB_GenericInterfaceCaller to run a scalar database function. The
 * constructor builds a logger from ini settings and passes that same logger to the database
 * object. Any failure during parsing or execution is logged and rethrown as
 * PelroRioServiceException.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace PelroRio.Services.GenericInterfaceCaller.V47
{
    [ServiceContract]
    public interface IGenericInterfaceCaller
    {
        [OperationContract]
        string ExecGenericScalarFunction(string execStr);
    }

    public class GenericInterfaceCaller : IGenericInterfaceCaller
    {
        private readonly Logger oLogger;
        private readonly DB_GenericInterfaceCaller objDB;

        public GenericInterfaceCaller()
        {
            this.oLogger = InitializeLogger("GenericInterfaceCaller", "SYSTEM");
            this.objDB = new DB_GenericInterfaceCaller(this.oLogger);
        }

        public string ExecGenericScalarFunction(string execStr)
        {
            try
            {
                oLogger?.WriteMethodBeginDebugSymbol();
                oLogger?.LogInformationMessage("Scalar function execution string: " + execStr);
                List<DC_GenericDataContract> paramsList = new List<DC_GenericDataContract>();
                // "RATES,GetRate;@Ccy,USD;@Tenor,3M" splits into three segments, and the first one
                // supplies the database key and function name. Each segment is cut only at its
                // first comma, so "@List,a,b" gives Param1 "@List" and Param2 "a,b". A segment
                // with no comma, including the empty segment left by a trailing ";", makes the [1]
                // index throw.
                foreach (var execParam in execStr.Split(';'))
                {
                    paramsList.Add(new DC_GenericDataContract()
                    {
                        Param1 = execParam.Split(',')[0],
                        Param2 = execParam.Split(new char[] { ',' }, 2)[1]
                    });
                }

                string scalarResult = this.objDB.DB_ExecGenericScalarFunction(paramsList.ToArray());
                oLogger?.LogInformationMessage("Scalar function result: " + scalarResult);
                return scalarResult;
            }
            catch (Exception ex)
            {
                oLogger?.LogErrorMessage("Exception caught in GenericInterfaceCaller.ExecGenericScalarFunction: " + ex.ToString());
                // Wraps the original exception so the service client receives the service's own
                // fault type.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger?.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Builds the logger from the ini Log settings; if that fails it builds a fallback logger,
        /// and if that also fails it returns null, which is why every logger call uses "?.".
        /// </summary>
        private Logger InitializeLogger(string appMode, string LoginID = "")
        {
            try
            {
                // Any value starting with "Y" after trimming and upper-casing turns size control
                // on; the default is on.
                bool isLogControlOn = PELRORIO_INI_READER.Instance().Read("Log", "ControlLogFileGrowth", "YES").Trim().ToUpper().StartsWith("Y");
                // A value that is not numeric throws here and sends control to the fallback
                // logger.
                int logFileSize = Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("Log", "MaximumSizeAllowedForLogFileInKiloBytes", "1024").Trim().ToUpper());
                string logFileDir = System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""));
                string logLevel = PELRORIO_INI_READER.Instance().Read("Log", "LogLevel", "");
                string logWriteLogFileFormat = PELRORIO_INI_READER.Instance().Read("Log", "WriteLogFileFormat", "");
                PelroRio.NDLib.Core.Com.Logger logger = new PelroRio.NDLib.Core.Com.Logger(LoginID, appMode, "", logFileDir, false, logLevel, logWriteLogFileFormat);
                logger.SetLogSizeControlParams(isLogControlOn, logFileSize);
                return logger;
            }
            catch (Exception)
            {
                try
                {
                    // The fallback logger uses appMode with "_H" appended, DEBUG level and
                    // INTERNAL format, with a fixed 1024 size limit.
                    PelroRio.NDLib.Core.Com.Logger logger = new PelroRio.NDLib.Core.Com.Logger("", appMode + "_H", "",
                        System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                        false, "DEBUG", "INTERNAL");
                    logger.SetLogSizeControlParams(true, 1024);
                    return logger;
                }
                catch (Exception) { return null; }
            }
        }
    }
}
