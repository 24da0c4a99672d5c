/*
 * Defines a WCF data contract that carries a trade date, a count and a customer ID, serialized in
 * that order under their own property names.
 */
using System;
using System.Runtime.Serialization;


namespace PelroRio.DataContract.LoginCustomer
{
    /// <summary>
    /// Because each member has IsRequired set, deserializing a message that lacks any of these
    /// elements throws instead of leaving a default value.
    /// </summary>
    [DataContract]
    public class GetDealDetails
    {

		/// <summary>
		///     Trade_Date
		/// </summary>
		[DataMember(Name = "Trade_Date", IsRequired = true, Order = 0)]
		public DateTime Trade_Date { get; set; }
		/// <summary>
		///     Cnt
		/// </summary>
		[DataMember(Name = "Cnt", IsRequired = true, Order = 1)]
		public long Cnt { get; set; }
		/// <summary>
		///     Customer_Id
		/// </summary>
		[DataMember(Name = "Customer_Id", IsRequired = true, Order = 2)]
		public long Customer_Id { get; set; }

    }
}
