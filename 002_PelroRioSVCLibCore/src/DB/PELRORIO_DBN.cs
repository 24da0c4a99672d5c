using System;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.SVCLib.Core.DB
{
    /// <summary>
    ///     Single point of contact for all Logical Database connectablity strings. Created
    ///     for both best setting and execution performance. This is a singleton pattern
    ///     instance. This class is part of the infrastructure so thesystem has to
    ///     put in place that the consumer is responsible of disposig the instance
    ///     when done using the database commonunication.
    ///     Usage -
    ///     1) PELRORIO_DBN.Instance().DBType
    ///     2) PELRORIO_DBN.Instance().DCDDBName
    ///     3) Using Dispose() to destroy the instance
    /// </summary>
    public class PELRORIO_DBN
    {
        /// <summary>
        ///     Singleton instance
        /// </summary>
        private static PELRORIO_DBN _instance;

        /// <summary>
        ///     DBType for the Database connection string
        /// </summary>
        private string _DBType;

        /// <summary>
        ///     Live DCD Database
        /// </summary>
        private string _DCDDBName;

        /// <summary>
        ///     Login Database
        /// </summary>
        private string _LoginDBName;

        /// <summary>
        ///     Live Rates Database
        /// </summary>
        private string _RatesDBName;

        /// <summary>
        ///     Live Customer Database
        /// </summary>
        private string _CustomerDbName;

        /// <summary>
        ///     Live Definition Database
        /// </summary>
        private string _DefinitionDBName;

        /// <summary>
        ///     Live Common Database
        /// </summary>
        private string _CommonDBName;

        /// <summary>
        ///     Live Collateral Database
        /// </summary>

        private string _CollateralDBName;

        /// <summary>
        ///     Live Doc Generation Database
        /// </summary>
        private string _DOCGenDBName;

        /// <summary>
        ///     Arhived DCD Database
        /// </summary>
        private string _Archive_DCDDBName;

        /// <summary>
        ///     Arhived Rates Database
        /// </summary>
        private string _Archive_RatesDBName;

        /// <summary>
        ///     Arhived Customer Database
        /// </summary>
        private string _Archive_CustomerDbName;


        /// <summary>
        ///     Arhived Definition Database
        /// </summary>
        private string _Archive_DefinitionDBName;

        /// <summary>
        ///     Arhived Common Database
        /// </summary>
        private string _Archive_CommonDBName;

        /// <summary>
        ///     Arhived Collateral Database
        /// </summary>

        private string _Archive_CollateralDBName;

        /// <summary>
        ///     Archived Doc Generation Database
        /// </summary>

        private string _Archive_DOCGenDBName;

        /// <summary>
        ///     Diagnostics Database
        /// </summary>
        private string _DIAGDBName;


        /// <summary>
        ///     Hides the constructor
        /// </summary>
        private PELRORIO_DBN()
        {
            //Initialize the instance variables
            _DBType = "";
            // All names start empty, so a DBType that is neither ACCESS nor SQLSERVER/SYBASE
            // leaves every name empty instead of failing.
            _DCDDBName = "";
            _LoginDBName = "";
            _RatesDBName = "";
            _CustomerDbName = "";
            _DefinitionDBName = "";
            _CommonDBName = "";
            _CollateralDBName = "";
            _DOCGenDBName = "";
            _Archive_DCDDBName = "";
            _Archive_RatesDBName = "";
            _Archive_CustomerDbName = "";
            _Archive_DefinitionDBName = "";
            _Archive_CommonDBName = "";
            _Archive_CollateralDBName = "";
            _Archive_DOCGenDBName = "";
            _DIAGDBName = "";

            //Initialize the Database names
            InitializeDBNames();
        }


        /// <summary>
        ///     Reads the database names from the INI file
        /// </summary>
        private void InitializeDBNames()
        {
            try
            {
                var ini = PELRORIO_INI_READER.Instance();
                // The comparison ignores case; ACCESS reads file-path keys and the other two types
                // read database-name keys.
                _DBType = ini.Read("BackEnd", "DBType", "");
                if (_DBType.ToUpper() == "ACCESS")
                {
                    _DCDDBName = ini.Read("BackEnd", "DCDDBPath", "");
                    _LoginDBName = ini.Read("BackEnd", "LoginDBPath", "");
                    _RatesDBName = ini.Read("BackEnd", "RatesDBPath", "");
                    _CustomerDbName = ini.Read("BackEnd", "CustomerDbPath", "");
                    _DefinitionDBName = ini.Read("BackEnd", "DefinitionDBPath", "");
                    _CommonDBName = ini.Read("BackEnd", "CommonDBPath", "");
                    // For ACCESS, the collateral and doc-gen entries come from the same *DBName
                    // keys as for SQL Server, not from *Path keys.
                    _CollateralDBName = ini.Read("BackEnd", "CollateralDBName", "");
                    _DOCGenDBName = ini.Read("BackEnd", "DOCGENDBName", "");
                    _Archive_CollateralDBName = ini.Read("BackEnd", "ArchiveCollateralDBName", "");
                    _Archive_CommonDBName = ini.Read("BackEnd", "ArchiveCommonDBPath", "");
                    _Archive_CustomerDbName = ini.Read("BackEnd", "ArchiveCustomerDbPath", "");
                    _Archive_DCDDBName = ini.Read("BackEnd", "ArchiveDCDDBPath", "");
                    _Archive_DefinitionDBName = ini.Read("BackEnd", "ArchiveDefinitionDBPath", "");
                    _Archive_DOCGenDBName = ini.Read("BackEnd", "ArchiveDOCGENDBName", "");
                    _Archive_RatesDBName = ini.Read("BackEnd", "ArchiveRatesDBPath", "");
                }
                else if (_DBType.ToUpper() == "SQLSERVER" || _DBType.ToUpper() == "SYBASE")
                {
                    _DCDDBName = ini.Read("BackEnd", "DBName", "");
                    _LoginDBName = ini.Read("BackEnd", "LoginDBName", "");
                    _RatesDBName = ini.Read("BackEnd", "RatesDBName", "");
                    _CustomerDbName = ini.Read("BackEnd", "CustomerDbName", "");
                    _DefinitionDBName = ini.Read("BackEnd", "DefinitionDBName", "");
                    _CommonDBName = ini.Read("BackEnd", "CommonDBName", "");
                    _CollateralDBName = ini.Read("BackEnd", "CollateralDBName", "");
                    _DOCGenDBName = ini.Read("BackEnd", "DOCGENDBName", "");
                    _Archive_CollateralDBName = ini.Read("BackEnd", "ArchiveCollateralDBName", "");
                    _Archive_CommonDBName = ini.Read("BackEnd", "ArchiveCommonDBName", "");
                    _Archive_CustomerDbName = ini.Read("BackEnd", "ArchiveCustomerDbName", "");
                    _Archive_DCDDBName = ini.Read("BackEnd", "ArchiveDBName", "");
                    _Archive_DefinitionDBName = ini.Read("BackEnd", "ArchiveDefinitionDBName", "");
                    _Archive_DOCGenDBName = ini.Read("BackEnd", "ArchiveDOCGENDBName", "");
                    _Archive_RatesDBName = ini.Read("BackEnd", "ArchiveRatesDBName", "");
                    // The diagnostics name is read only for SQL Server/Sybase, so it stays empty
                    // for ACCESS.
                    _DIAGDBName = ini.Read("BackEnd", "DiagnosticsDBName", "");
                }

                ini = null;
            }
            catch (Exception ex)
            {
                throw new Exception("Problems encountered while reading database names from INI file [" +
                                    PELRORIO_INI_READER.Instance().FINIQINIPATH + "]!", ex);
            }
        }


        /// <summary>
        ///     Creates an instance of the singleton
        /// </summary>
        public static PELRORIO_DBN Instance()
        {
            // Lazy creation without locking. Concurrent first calls can each build an instance and
            // each read the INI.
            if (_instance == null)
                try
                {
                    _instance = new PELRORIO_DBN();
                }
                catch (Exception ex)
                {
                    throw new Exception("PELRORIO_DBN Instance creation failed!.", ex);
                }

            return _instance;
        }


        /// <summary>
        ///     Releases the singleton instance
        /// </summary>
        public void Dispose()
        {
            // Only clears the static reference, so the next Instance() call rereads the INI.
            // Holders of the old object keep their old values.
            _instance = null;
        }

        #region  -   Public Accesors   -

        /// <summary>
        ///     Property to retrieve the DBType
        /// </summary>
        public string DBType => _DBType;


        /// <summary>
        ///     Property to retrieve the Live DCD Database Name
        /// </summary>
        public string DCDDBName => _DCDDBName;


        /// <summary>
        ///     Property to retrieve the Login Database Name
        /// </summary>
        public string LoginDBName => _LoginDBName;


        /// <summary>
        ///     Property to retrieve the Live Rates Database Name
        /// </summary>
        public string RatesDBName => _RatesDBName;


        /// <summary>
        ///     Property to retrieve the Live Customer Database Name
        /// </summary>
        public string CustomerDbName => _CustomerDbName;


        /// <summary>
        ///     Property to retrieve the Live Definition Database Name
        /// </summary>
        public string DefinitionDBName => _DefinitionDBName;


        /// <summary>
        ///     Property to retrieve the Live Common Database Name
        /// </summary>
        public string CommonDBName => _CommonDBName;

        /// <summary>
        ///     Property to retrieve the Live Collateral Database Name
        /// </summary>

        public string CollateralDBName => _CollateralDBName;

        /// <summary>
        ///     Property to retrieve the Live Doc Generation Database Name
        /// </summary>
        public string DOCGENDBName => _DOCGenDBName;

        /// <summary>
        ///     Property to retrieve the Archived Doc Generation Database Name
        /// </summary>
        public string ArchiveDOCGENDBName => _Archive_DOCGenDBName;


        /// <summary>
        ///     Property to retrieve the Archived Common Database Name
        /// </summary>
        public string ArchiveCommonDBName => _Archive_CommonDBName;


        /// <summary>
        ///     Property to retrieve the Archived DCD Database Name
        /// </summary>
        public string ArchiveDCDDBName => _Archive_DCDDBName;


        /// <summary>
        ///     Property to retrieve the Archived Rates Database Name
        /// </summary>
        public string ArchiveRatesDBName => _Archive_RatesDBName;


        /// <summary>
        ///     Property to retrieve the Archived Customer Database Name
        /// </summary>
        public string ArchiveCustomerDbName => _Archive_CustomerDbName;


        /// <summary>
        ///     Property to retrieve the Archived Definition Database Name
        /// </summary>
        public string ArchiveDefinitionDBName => _Archive_DefinitionDBName;

        /// <summary>
        ///     Property to retrieve the Archived Collateral Database Name
        /// </summary>

        public string ArchiveCollateralDBName => _Archive_CollateralDBName;

        /// <summary>
        ///     Property to retrieve the DiagDB Database Name
        /// </summary>
        public string DiagnosticsDBName => _DIAGDBName;

        #endregion
    }
}
