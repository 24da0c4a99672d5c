/*
 * Wraps a list of GETAvailableBalanceResult items. The setter accepts only a List, so the getter's
 * cast cannot fail, and an unset field reads back as null.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.Serialization.Json;

namespace DorsaZa
{
	public class BalanceCheck_Response
	{

		private IList<GETAvailableBalanceResult> m_GETAvailableBalanceResult;
		public List<GETAvailableBalanceResult> GET_Available_balanceResult
		{
			get { return (List<GETAvailableBalanceResult>)m_GETAvailableBalanceResult; }
			set { m_GETAvailableBalanceResult = value; }
		}
	}
}
