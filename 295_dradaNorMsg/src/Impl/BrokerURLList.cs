using System;
using System.Collections;

namespace dradaNor.Msg.Impl
{
	/// <summary>
	/// This class holds the list of  broker urls of Trusted Brokers. 
	/// ConnectionFactory will use this class to iterate through the urls
	/// of Trusted Brokers. 
	/// </summary>
	internal class BrokerURLList
	{
		private ArrayList brokerList = new ArrayList();
		private string order = "random";
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="strBrokers">The string of broker urls seperated by commas.</param>
		public BrokerURLList(string strBrokers)
		{
			parse(strBrokers);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="strBrokers">The string of broker urls seperated by commas.</param>
		/// <param name="curOrder">random or the specified order in strBrokers.</param>
		public BrokerURLList(string strBrokers, string curOrder)
		{
			if(strBrokers != null)
			{
				if(curOrder != null)
					order = curOrder;
				parse(strBrokers);
			}
		}

		/// <summary>
		/// This method parses a string of broker urls and puts them in an array list.
		/// </summary>
		/// <param name="urls">The string of broker urls seperated by commas</param>
		private void parse(string urls)
		{
			foreach(string t in urls.Split(','))
			{
				brokerList.Add(new BrokerURL(t).URL);
			}
		}

		/// <summary>
		/// This property returns the array list of broker urls in the specified order in the string url.
		/// </summary>
		public ArrayList OrderList
		{
			get{return brokerList;}
		}
		/// <summary>
		/// This property returns the array list of broker urls in some random order.
		/// </summary>
		public ArrayList RandomList
		{
			get
			{
				ArrayList tmp = new ArrayList();
				ArrayList rndlst = (ArrayList) brokerList.Clone();


				while(rndlst.Count > 0)
				{					
					int index = new System.Random().Next(rndlst.Count);
					string url = (string)rndlst[index];
					rndlst.RemoveAt(index);
					tmp.Add(url);
				}
				return tmp;
			}
		}

		/// <summary>
		/// This method returns either the array list with the specified order or
		/// the array list with random order.
		/// </summary>
		/// <param name="curOrder">The order requested.</param>
		/// <returns>list with the specified order.</returns>
		public ArrayList getList(string curOrder)
		{
			if(curOrder.ToLower().CompareTo("random") == 0)
				return RandomList;
			else
				return OrderList;
		}

		/// <summary>
		/// This property returns the broker urls in the specified order.
		/// </summary>
		public ArrayList List
		{
			get
			{
				if(order.ToLower().CompareTo("random") == 0)
					return RandomList;
				else
					return OrderList;
			}
		}
	}
}
