using PelroRio.SVCLib.Core.Util;

namespace DrariRa
{
    /// <summary>
    /// Persists the password to a disk file whose path comes from the PelroRio_Value_Alt key.
    /// </summary>
    public class PelroRio_Password_Source_Update_PelroRioAlt : DiskFilePasswordPersistor
    {
        public PelroRio_Password_Source_Update_PelroRioAlt(IFinIQDBPasswordManager Decorator) : base(Decorator)
        {
            // An empty path is returned when the INI key is missing.
            DestinationToPersist = PELRORIO_INI_READER.Instance().Read("ReadFilePathName", "PelroRio_Value_Alt", "");
        }
    }

}
