using PelroRio.SVCLib.Core.Util;

namespace DrariRa
{
    /// <summary>
    /// Update PelroRioLogin password into a persisting device (a text file whose path is read from the INI file).
    /// </summary>
    public class PelroRio_Password_Source_Update_PelroRioLogin : DiskFilePasswordPersistor
    {
        /// <summary>
        /// Persists the password to a disk file whose path comes from the PelroRio_Value key.
        /// </summary>
        public PelroRio_Password_Source_Update_PelroRioLogin(IFinIQDBPasswordManager Decorator) : base(Decorator)
        {
            DestinationToPersist = PELRORIO_INI_READER.Instance().Read("ReadFilePathName", "PelroRio_Value", "");
        }
    }

}
