using System.ServiceModel;

namespace PelroRio.Services.DataArchive
{

	/// <summary>
	/// Service contract for archiving transaction data
	/// </summary>

	[ServiceContract]
    public interface IDataArchiveService
	{
        /// <summary>
        /// The client passes the retention period as text, not a number, so validation falls to the
        /// database procedure.
        /// </summary>
        [OperationContract]
        bool DB_ArchiveTable(string dayCount, string loginID);

	}

}
