using PelroRio.NDLib.Core.Com;
using PelroRio.Services.ConfigurableFixMessageGen.DataContracts;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;
using QuickFix.DataDictionary;
using QuickFix.Fields;
using System;
using System.Collections.Concurrent;
using System.ServiceModel;
using Logger = PelroRio.NDLib.Core.Com.Logger;
using QuickFIXMessage = QuickFix.Message;
using QuickFixGroup = QuickFix.Group;
using QuickFix;

namespace PelroRio.Services.ConfigurableFixMessageGen
{
	/// <summary>
	/// Message generation class.
	/// </summary>
	public sealed class MessageGeneration : IMessageGeneration
	{
		/// <summary>
		/// Generate FIX or XML message method.
		/// </summary>
		/// <param name="oRequest">MessgeGenRequest</param>
		MessageGenResponse IMessageGeneration.GenerateMessage(MessageGenRequest oRequest)
		{
			MessageGenResponse objMessageGenResponse = null;
			try
			{
				if (oRequest == null)
				{
					throw new Exception("No Input Data is provided!!");
				}
				if (string.Compare(oRequest.ResponseFormat, "TEXT", true) == 0)
				{
					objMessageGenResponse = new FIXMessageGeneration().GenerateFIXMessage(oRequest);
				}
				else if (string.Compare(oRequest.ResponseFormat, "XML", true) == 0)
				{
					objMessageGenResponse = new XMLMessageGeneration().GenerateXMLMessage(oRequest);
				}
				else
				{
					throw new Exception("Unsupported Response Format");
				}
			}
			catch (Exception ex)
			{
				// The response is still null here, because each generator call is the last step of
				// the try and its result is assigned only if it returns. An Error object has to be
				// created before the three fields below can be set.
				if (objMessageGenResponse == null)
				{
					objMessageGenResponse = new MessageGenResponse()
					{
						Error = new PelroRioErrorMessage()
					};
				}
				objMessageGenResponse.Error.Code = Convert.ToString(9999);
				objMessageGenResponse.Error.Message = ex.Message;
				objMessageGenResponse.Error.DetailError = ex.ToString();
			}
			return objMessageGenResponse;
		}
	}
}
