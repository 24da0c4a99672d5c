/*
 * WCF contract of the temp blacklist service: one operation runs the SFTP-to-database import, and
 * the other returns the INI log settings.
 */
using PelroRio.DataContracts.TempBlacklist;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using System.ServiceModel;

namespace PelroRio.Services.TempBlacklist
{
    [ServiceContract]
    public interface IPelroRio_TempBlacklist
    {
        [OperationContract]
        bool ImportTemlBlacklistData(TempBlacklist_Request Request);

        [OperationContract]
        INIParameters GetINIParams();
    }
}
