using System.Runtime.CompilerServices;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Cryptography;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.SVCLib.Core.DB
{
    /// <summary>
    ///     Creates IFINIQDBAccess objects and FinIQDBUser/FinIQDBPassword according to
    ///     Database Type specified in PelroRio.INI
    /// </summary>
    internal abstract partial class PelroRio_DB_Factory_Base
    {
        #region   -  Constructor(s)  -

        /// <summary>
        ///     Constructor
        /// </summary>
        internal PelroRio_DB_Factory_Base()
        {
        }

        #endregion

        #region   -  Instance Props  -

        /// <summary>
        ///     Get FinIQDBUser. If necessary Process and run External_PelroRioLogin
        /// </summary>
        public abstract string FinIQDBUser { get; }
        
        /// <summary>
        ///     Get FinIQDBPassword if necessary Process and run External_PelroRioLogin.
        ///     Based on its "ExternalPelroRioLoginPassword" entry
        ///     0- Embedded PelroRioLogin Password,
        ///     1- PelroRioLogin Password Store in an External File specified by "ReadFilePathName" Entry,
        ///     2- PelroRioLogin Password Store in Another Table.
        /// </summary>
        [IndexerName("FinIQDBPassword")]
        public abstract string this[bool Reload = false] { get; }

        #endregion

        #region   -  Public IFINIQDBAccess Props  -

        /// <summary>
        ///     Returns IFINIQDBAccess object according to the DBType (in PelroRio.INI)
        /// </summary>
        public abstract IFINIQDBAccess GetAccessor(DBN DBName = DBN.CommonDBName);


        /// <summary>
        ///     Returns IFINIQDBAccess object PelroRioAlt User accessor
        /// </summary>
        public abstract IFINIQDBAccess PelroRioAlt_Accessor(DBN DBName = DBN.CommonDBName);

        /// <summary>
        /// Overload for callers that already hold the Alt password. It is required unless Windows
        /// authentication is in use.
        /// </summary>
        public abstract IFINIQDBAccess PelroRioAlt_Accessor(string PelroRioAltDBUserPassword,DBN DBName = DBN.CommonDBName);

        /// <summary>
        ///     Returns PelroRioAltPassword
        /// </summary>
        public abstract string GetExternalPelroRioAltPassword();

        /// <summary>
        ///     Returns IFINIQDBAccess object PelroRioLogin User accessor
        /// </summary>
        public abstract IFINIQDBAccess PelroRioLogin_Accessor(string PelroRioLoginDBUserPassword = "");


        /// <summary>
        ///     Returns IFINIQDBAccess object MARS Accessor
        /// </summary>
        public abstract IFINIQDBAccess MARSAccessor(DBN DBName = DBN.CommonDBName);

        #endregion
    }
}
