/*
 * Base for the database factories: it reads back-end settings from the INI reader and builds the
 * database support object that produces SQL fragments. Logical database names come from the
 * PELRORIO_DBN singleton, and the server type from its DBType value. The server name and the
 * support object are cached in fields of each instance. The timeout, failover, encryption and
 * authentication settings are read again on every access. Any DBType other than SQL Server ends in
 * a NotImplementedException.
 */
using System;

using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Util;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Timers;
using System.ServiceModel;

namespace PelroRio.SVCLib.Core.DB
{
  internal abstract partial class PelroRio_DB_Factory_Base : IFinIQDBFactory
  {
    /// <summary>
    /// Created lazily by NoNDatabaseAccessor and kept for the life of this factory instance.
    /// </summary>
    private IFinIQDBSupport _oNoDBAccess;
    private string _serverName;
    private bool _UsePelroRioAltAsDBUser;

    protected string ServerName
    {
      get
      {
        // CompareString treats null as an empty string, so a null or empty name triggers a read.
        // If the INI value is empty too, the file is read again on the next access.
        if (Operators.CompareString( _serverName, "", false) <= 0)
        {
          _serverName = PELRORIO_INI_READER.Instance().Read("BackEnd", "ServerName", "");
        }
        return _serverName;
      }
      
    }

    protected string WorkStation
    {
      get
      {
        return System.Environment.MachineName;
      }
      
    }

    internal string GetDBName(DBN eDBN)
    {
      switch (eDBN)
      {
        case DBN.CommonDBName:
          return PELRORIO_DBN.Instance().CommonDBName;
        case DBN.CustomerDbName:
          return PELRORIO_DBN.Instance().CustomerDbName;
        case DBN.DCDDBName:
          return PELRORIO_DBN.Instance().DCDDBName;
        case DBN.DefinitionDBName:
          return PELRORIO_DBN.Instance().DefinitionDBName;
        case DBN.LoginDBName:
          return PELRORIO_DBN.Instance().LoginDBName;
        case DBN.RatesDBName:
          return PELRORIO_DBN.Instance().RatesDBName;
        case DBN.CollateralDBName:
          return PELRORIO_DBN.Instance().CollateralDBName;
        case DBN.DOCGenDBName:
          return PELRORIO_DBN.Instance().DOCGENDBName;
        case DBN.DiagnosticsDBName:
          return PELRORIO_DBN.Instance().DiagnosticsDBName;
        default:
          // A DBN member without a case here throws instead of returning an empty name.
          throw new NotSupportedException(eDBN.ToString() + " not supported while creating database accessor!");
      }
    }

    string IFinIQDBFactory.GetDBName(DBN eDBN)
    {
      return GetDBName(eDBN);
    }

    protected PelroRio.SVCLib.Core.Com.Core_Const.ServerTypes GetTOS(string sDBType)
    {
      // Upper-casing makes the match case-insensitive, so "sqlserver" and "SqlServer" both map to
      // SQLServer.
      switch (sDBType.ToUpper())
      {
        case "SQLSERVER":
          return PelroRio.SVCLib.Core.Com.Core_Const.ServerTypes.SQLServer;
        case "SYBASE":
          return PelroRio.SVCLib.Core.Com.Core_Const.ServerTypes.Sybase;
        case "ORACLE":
          return PelroRio.SVCLib.Core.Com.Core_Const.ServerTypes.Oracle;
        default:
          throw new NotImplementedException("DBType [" + sDBType + "] not implemented yet!. Please check the DCD_INI file.");
      }
    }

    public IFinIQDBSupport NoNDatabaseAccessor()
    {
      if (_oNoDBAccess == null)
      {
        var tos = GetTOS(PELRORIO_DBN.Instance().DBType.ToUpper());
        // Sybase and Oracle pass GetTOS but still throw below, because SQL Server is the only
        // support class created.
        switch (tos)
        {
          case PelroRio.SVCLib.Core.Com.Core_Const.ServerTypes.SQLServer:
            _oNoDBAccess = new PELRORIO_SQL_SUPPORT();
            break;
          default:
            throw new NotImplementedException("Database support class not implemented for DBType: " + PELRORIO_DBN.Instance().DBType.ToUpper());
        }
      }
      return _oNoDBAccess;
    }

    protected int CommandTimeout
    {
      get
      {
        int cmdTimeout;
        // The fallback of 30 applies when the key is absent; a present but non-numeric value gives
        // 0 instead.
        if (!int.TryParse(PELRORIO_INI_READER.Instance().Read("BackEnd", "ConnectionCommandTimeout", Conversions.ToString(30)), out cmdTimeout))
        {
          cmdTimeout = 0;
        }

        return cmdTimeout;
      }
      
    }

    protected int ConnectionTimeout
    {
      get
      {
        int timeoutSetting = 0;

        // Same rule as CommandTimeout: a missing key gives 15, unparsable text gives 0.
        if (!int.TryParse(PELRORIO_INI_READER.Instance().Read("BackEnd", "SQLServerConnectionTimeout", Conversions.ToString(15)), out timeoutSetting))
        {
          timeoutSetting = 0;
        }
        return timeoutSetting;
      }
    }

    protected string FailoverPartner
    {
      get
      {
        return PELRORIO_INI_READER.Instance().Read("BackEnd", "FailoverPartner", string.Empty);
      }
    }

    protected bool DBServerUseSSLBasedEncryption
    {
      get
      {
        // Any trimmed value whose upper-cased form starts with Y counts as true, e.g. "yes" or
        // "Y"; the default "NO" gives false.
        return PELRORIO_INI_READER.Instance().Read("Backend", "DBServerUseSSLBasedEncryption", "NO").Trim().ToUpper().StartsWith("Y");
      }
    }

    protected bool UseWindowsAuthentication
    {
      get
      {
        // Only WINDOWS or WINDOW selects Windows authentication; an empty value, SQLSERVER or
        // anything else selects SQL Server login.
        switch (PELRORIO_INI_READER.Instance().Read("BackEnd", "DBConnectionAuthenticationMode", "").Trim().ToUpper())
        {
          case "WINDOWS":
          case "WINDOW":
            return true;
          case "SQLSERVER":
            return false;
          default:
            return false;
        }
      }
      
    }

    public bool UsePelroRioAltAsDBUser
    {
      get
      {
        return _UsePelroRioAltAsDBUser;
      }
      set
      {
        _UsePelroRioAltAsDBUser = value;
      }
    }

  }
}
