/*
 * Shared helpers for the services. One turns a message object into XML text for logging, one
 * builds a Logger from the LOG section of the ini reader, and the rest read per-entity
 * configuration for a login. Each lookup method rejects an empty login ID, resolves the login's
 * home entity through PelroRio_Login_Entity_Manager, and reads a named setting for that entity
 * from PELRORIO_ENTITY_CONFIG. Exceptions from the lookups are rethrown unchanged, so callers see
 * the original exception.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;
using System;
using System.IO;
using System.ServiceModel;
using System.Text;
using System.Xml.Serialization;

/// <summary>
/// This class consists of global methods
/// </summary>
internal static class GlobalInternalMethods
{
    /// <summary>
    /// Serializes oMessage as type t into a string, so oMessage must be an instance t can
    /// serialize. Only FaultException is caught, and it gives an empty string. Other exceptions,
    /// such as the InvalidOperationException that XmlSerializer raises on serialization errors,
    /// reach the caller.
    /// </summary>
    internal static string SoapMessageLog(object oMessage, System.Type t)
    {
        XmlSerializer oXml = null;
        XmlSerializerNamespaces ns = null;
        StringBuilder oSB = null;
        try
        {
            oSB = new StringBuilder();
            oXml = new XmlSerializer(t);
            ns = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace stops the serializer from adding the
            // default xsi and xsd namespace declarations to the root element, which keeps the
            // logged XML shorter.
            ns.Add(string.Empty, string.Empty);
            // The writer appends into oSB, so the text can still be read from oSB after the writer
            // is disposed.
            using (TextWriter oTW = new StringWriter(oSB))
            {
                oXml.Serialize(oTW, oMessage, ns);
            }
            return oSB.ToString();
        }
        catch (FaultException)
        {
            return string.Empty;
        }
        finally
        {
            oXml = null;
            ns = null;
            oSB = null;
        }
    }

    /// <summary>
    /// Builds a Logger whose directory, level and file format come from the LOG section of the ini
    /// file, with LoginID defaulting to "Auto". If anything in the first attempt throws, a second
    /// Logger is built with the fixed level "DEBUG" and format "INTERNAL", and only the directory
    /// is taken from the ini file.
    /// </summary>
    internal static Logger InitializeLogger(string SystemName, string LoginID = "Auto")
    {
        Logger Log = null;
        try
        {
            // Path.GetDirectoryName keeps only the folder part of ServiceLogPath, so a setting of
            // logs\service.log gives logs.
            Log = new Logger(LoginID,
                SystemName,
                "",
                Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                false,
                PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
            // The comparison is exact and case-sensitive. Only YES or Y turns size control on,
            // while yes, true or a missing entry (default NO) leave it off.
            if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
            {
                // Convert.ToInt32 throws on a non-numeric size such as 1MB. That sends control to
                // the catch block, which replaces the configured logger with the DEBUG fallback.
                Log.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
            }
            return Log;
        }
        catch (Exception)
        {
            // Fallback path. If this constructor throws too, the exception leaves the method.
            Log = new Logger(LoginID,
               SystemName,
               "",
               Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
               false,
                "DEBUG",
               "INTERNAL");
            if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
            {
                int maxSizeKb;
                // Here a bad size value does not throw: if TryParse fails, the size falls back to
                // 1024 kilobytes.
                Log.SetLogSizeControlParams(true, int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
            }
            return Log;
        }
    }

    /// <summary>
    /// Returns the UseProductInTemplateRules flag for the login's home entity. An empty LoginID is
    /// rejected before the entity manager is created, and the flag methods below repeat this
    /// pattern, each reading the setting of its own name.
    /// </summary>
    internal static bool UseProductInTemplateRules(string LoginID)
    {
        PelroRio_Login_Entity_Manager LoginEnt = null;
        try
        {
            if (LoginID == "")
            {
                throw new Exception("Login ID is not set internally to get entity ID.");
            }

            if (LoginEnt == null)
                LoginEnt = new PelroRio_Login_Entity_Manager(LoginID);

            return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UseProductInTemplateRules", LoginEnt.HomeEntityID, "");
        }
        catch (Exception)
        {
            throw;
        }
    }
    internal static bool GetHoldingsBasedOnCurveName(string LoginID)
    {
        PelroRio_Login_Entity_Manager LoginEnt = null;
        try
        {
            if (LoginID == "")
            {
                throw new Exception("Login ID is not set internally to get entity ID.");
            }

            if (LoginEnt == null)
                LoginEnt = new PelroRio_Login_Entity_Manager(LoginID);

            return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("GetHoldingsBasedOnCurveName", LoginEnt.HomeEntityID, "");
        }
        catch (Exception)
        {
            throw;
        }
    }
    internal static bool GetHoldingsBasedOnPreviousValueDate(string LoginID)
    {
        PelroRio_Login_Entity_Manager LoginEnt = null;
        try
        {
            if (LoginID == "")
            {
                throw new Exception("Login ID is not set internally to get entity ID.");
            }

            if (LoginEnt == null)
                LoginEnt = new PelroRio_Login_Entity_Manager(LoginID);

            return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("GetHoldingsBasedOnPreviousValueDate", LoginEnt.HomeEntityID, "");
        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// Read by the rule engine after product rules succeed. True selects aggregate token insertion
    /// and false selects payment token insertion.
    /// </summary>
    internal static bool InsertAggregateTokenFromRULENG(string LoginID)
    {
        PelroRio_Login_Entity_Manager LoginEnt = null;
        try
        {
            if (LoginID == "")
            {
                throw new Exception("Login ID is not set internally to get entity ID.");
            }

            if (LoginEnt == null)
                LoginEnt = new PelroRio_Login_Entity_Manager(LoginID);

            return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("InsertAggregateTokenFromRULENG", LoginEnt.HomeEntityID, "");
        }
        catch (Exception)
        {
            throw;
        }
    }

    internal static bool UseAppUserFromTemplateForRULENG(string LoginID)
    {
        PelroRio_Login_Entity_Manager LoginEnt = null;
        try
        {
            if (LoginID == "")
            {
                throw new Exception("Login ID is not set internally to get entity ID.");
            }

            if (LoginEnt == null)
                LoginEnt = new PelroRio_Login_Entity_Manager(LoginID);

            return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UseAppUserFromTemplateForRULENG", LoginEnt.HomeEntityID, "");
        }
        catch (Exception)
        {
            throw;
        }
    }

    internal static bool UpdateBasketIndexFromRULENG(string LoginID)
    {
        PelroRio_Login_Entity_Manager LoginEnt = null;
        try
        {
            if (LoginID == "")
            {
                throw new Exception("Login ID is not set internally to get entity ID.");
            }

            if (LoginEnt == null)
                LoginEnt = new PelroRio_Login_Entity_Manager(LoginID);

            return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UpdateBasketIndexFromRULENG", LoginEnt.HomeEntityID, "");
        }
        catch (Exception)
        {
            throw;
        }
    }

    internal static bool Use_Fee_Level_Token_Verification(string LoginID)
    {
        PelroRio_Login_Entity_Manager LoginEnt = null;
        try
        {
            if (LoginID == "")
            {
                throw new Exception("Login ID is not set internally to get entity ID.");
            }

            if (LoginEnt == null)
                LoginEnt = new PelroRio_Login_Entity_Manager(LoginID);

            return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("Use_Fee_Level_Token_Verification", LoginEnt.HomeEntityID, "");
        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// Returns the entity's configured schema user name, with the same empty-login check as the
    /// flag methods.
    /// </summary>
    internal static string DefaultSchemaUser(string LoginID)
    {
        PelroRio_Login_Entity_Manager LoginEnt = null;
        try
        {
            if (LoginID == "")
            {
                throw new Exception("Login ID is not set internally to get entity ID.");
            }

            if (LoginEnt == null)
                LoginEnt = new PelroRio_Login_Entity_Manager(LoginID);

            // When the entity has no UCPAppUserName setting, "PelroRioApp" is used.
            string sDefaultSchemaUser = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPAppUserName", LoginEnt.HomeEntityID, "");

            if (string.IsNullOrEmpty(sDefaultSchemaUser))
                return "PelroRioApp";
            else
                return sDefaultSchemaUser;
        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// Returns the entity's ApplicationStartupPath setting, turning null into an empty string so
    /// callers do not get null.
    /// </summary>
    internal static string ApplicationStartupPath(string LoginID)
    {
        PelroRio_Login_Entity_Manager LoginEnt = null;
        try
        {
            if (LoginID == "")
            {
                throw new Exception("Login ID is not set internally to get entity ID.");
            }

            if (LoginEnt == null)
                LoginEnt = new PelroRio_Login_Entity_Manager(LoginID);

            string sReturnPath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ApplicationStartupPath", LoginEnt.HomeEntityID, "");

            if (string.IsNullOrEmpty(sReturnPath))
                return "";
            else
                return sReturnPath;
        }
        catch (Exception)
        {
            throw;
        }
    }

}
