/*
 * Defines a WCF data contract for one entity record: a numeric ID, a code and a name, written in
 * that order under their property names.
 */
using System.Runtime.Serialization;


namespace PelroRio.DataContract.LoginCustomer
{
    /// <summary>
    /// Every member is marked required, so the serializer rejects an incoming record that is
    /// missing any of the three elements rather than filling in defaults.
    /// </summary>
    [DataContract]
    public class GetEntity
    {

		/// <summary>
		///     entity_id
		/// </summary>
		[DataMember(Name = "entity_id", IsRequired = true, Order = 0)]
		public long entity_id { get; set; }
        /// <summary>
        ///     entity_code
        /// </summary>
        [DataMember(Name = "entity_code", IsRequired = true, Order = 1)]
        public string entity_code { get; set; }
        /// <summary>
        ///     entity_name
        /// </summary>
        [DataMember(Name = "entity_name", IsRequired = true, Order = 2)]
        public string entity_name { get; set; }

    }
}
