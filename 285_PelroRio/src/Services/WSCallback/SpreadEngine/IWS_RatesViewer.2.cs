/*
 * Declares a WCF contract whose one operation accepts any raw message without sending a reply.
 */
using System;

using System.ServiceModel;
using System.ServiceModel.Channels;

namespace PelroRio.Services.WSCallback.SpreadEngine
{
	[ServiceContract]
	public interface IWS_RatesViewer
	{
		/// <summary>
		/// Action "*" routes every unmatched incoming action to this method, which receives the
		/// untyped Message.
		/// </summary>
		[OperationContract(IsOneWay = true, Action = "*")]
		System.Threading.Tasks.Task ExchangeWSMessage_RatesViewer(System.ServiceModel.Channels.Message msg);        
	}
}
