namespace PelroRio.SVCLib.Core.Com
{
    /// <summary>
    /// Constants of the service library.
    /// </summary>
    public class Core_Const
    {
        /// <summary>
        /// The database server kinds that the DBType setting of PelroRio.INI names.
        /// </summary>
        public enum ServerTypes
        {
            SQLServer,
            Sybase,
            Oracle
        }
    }
}
