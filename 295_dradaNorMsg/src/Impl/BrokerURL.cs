using System;

namespace dradaNor.Msg.Impl
{
	/// <summary>
	/// A broker's address, "[broker name@]host[:port]" (the port 6849 when none is given, as the
	/// factory's default broker "localhost:6849"). URL gives it back in that form; a string without
	/// a host, or with a port that is no number from 1 to 65535, is refused.
	/// </summary>
	internal class BrokerURL
	{
		public const int DEFAULT_PORT = 6849;

		private string brokerName;
		private string host;
		private int port = DEFAULT_PORT;

		public BrokerURL()
		{
		}

		public BrokerURL(string url)
		{
			URL = url;
		}

		public string URL
		{
			get
			{
				return (brokerName != null ? brokerName + "@" : "") + host + ":" + port;
			}
			set
			{
				string url = (value ?? "").Trim();
				string name = null;
				int at = url.IndexOf('@');
				if (at >= 0)
				{
					name = url.Substring(0, at).Trim();
					url = url.Substring(at + 1).Trim();
				}
				int p = DEFAULT_PORT;
				int colon = url.LastIndexOf(':');
				if (colon >= 0)
				{
					if (!int.TryParse(url.Substring(colon + 1), out p) || p < 1 || p > 65535)
					{
						throw new MsgException("MsgException.InvalidBrokerURL", new object[] { value });
					}
					url = url.Substring(0, colon).Trim();
				}
				if (url.Length == 0)
				{
					throw new MsgException("MsgException.InvalidBrokerURL", new object[] { value });
				}
				brokerName = string.IsNullOrEmpty(name) ? null : name;
				host = url;
				port = p;
			}
		}

		public string BrokerName
		{
			get { return brokerName; }
		}
	}
}
