/*
 * Carries one KYC check outcome: a reason, a document reference and a completion flag, all set
 * once through an internal constructor.
 */
using System.Web;

namespace DorsaZa
{
	public class CustomerKYCResponse
	{
		private string sReason;
		private bool bKYCCompleted;
		private string sDocRefNo;
		internal CustomerKYCResponse(string Reason, string DocReferenceNumber, bool KYCDocCheckCompleted)
		{
			sReason = Reason;
			bKYCCompleted = KYCDocCheckCompleted;
			sDocRefNo = DocReferenceNumber;
		}
	}
}
