/*
 * Reads and saves the disclaimer text through PELRORIO_Disclaimer_Provider. Reading loads the
 * stored record and returns its bytes decoded as ASCII together with its audit fields. Saving
 * passes the text and the saving user to the provider.
 */
using PelroRio.BO.LSSLIB;
using PelroRio.DataContracts.LSS;
using PelroRio.SVCLib.Core.Com;
using System;
using static System.Text.Encoding;


namespace PelroRio.Services.LSS
{
	public class LSSDisclaimerService : ILSSDisclaimerService
	{


		public LSSDisclaimerService()
		{

		}


		public PelroRioDisclaimerDTO GetLSSDisclaimer()
		{
			PELRORIO_Disclaimer_Provider DBProvider = null;

			try
			{
				DBProvider = new PELRORIO_Disclaimer_Provider();

				// LoadDisclaimer must run before the properties below are read, because they are
				// copied from what it loads.
				DBProvider.LoadDisclaimer();

				// DisclaimerValue is cast to byte[]; any other type throws and is wrapped below.
				// ASCII decoding turns each byte above 127 into '?'.
				return new PelroRioDisclaimerDTO()
				{
					CreatedAt = DBProvider.CreatedAt,
					CreatedBy = DBProvider.CreatedBy,
					Disclaimer =  ASCII.GetString((byte[])DBProvider.DisclaimerValue),
					UpdatedAt = DBProvider.UpdatedAt,
					UpdatedBy = DBProvider.UpdatedBy
				};


			}
			catch (Exception ex)
			{
				// Failures are logged to both the disk file and the event log.
				throw new PelroRioServiceException(ex, LogDestination.DISKFILE | LogDestination.EVENTLOG);
			}
			finally
			{
				DBProvider = null;
			}
		}


		public bool SaveLSSDisclaimer(string DisclaimerText, string SavedBy)
		{

			try
			{
				PELRORIO_Disclaimer_Provider DBProvider = new PELRORIO_Disclaimer_Provider();

				// Returns the provider's own success flag unchanged.
				return DBProvider.UpdateDisclaimer(DisclaimerText, SavedBy);


			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, LogDestination.DISKFILE | LogDestination.EVENTLOG);
			}

		}

	}
}
