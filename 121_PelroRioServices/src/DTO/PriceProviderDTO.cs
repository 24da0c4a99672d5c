/*
 * Holds a price provider's ID and code, compares and hashes on ID alone, and looks up the
 * provider's FIX configuration file path in the shared INI reader, using the code as key.
 */
namespace PelroRio.Services.DTO
{
    using System;

    internal class PriceProviderDTO
    {
        internal PriceProviderDTO(string PPID, string PPCode)
        {
            this.ID = PPID;
            this.Code = PPCode;
        }

        internal string ID { get; private set; }
        internal string Code { get; private set; }
        internal string FullyQualifiedConfigurationSettingFile
        {
            get
            {
                // The path is read from the FIX section on every access and never stored, so a
                // change to the INI data shows on the next read.
                return PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("FIX", Code, "");
            }
        }
        public override string ToString()
        {
            return ID;
        }

        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
        public override bool Equals(object obj)
        {
            return ID.Equals(obj.ToString());
        }
    }
}
