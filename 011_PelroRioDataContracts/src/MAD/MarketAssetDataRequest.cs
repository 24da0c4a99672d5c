/*
 * Describes, as a data contract, which market assets or asset pairs to list for an entity and how.
 * It covers asset and market type filters, activation filters, the quote order, switches for
 * loading tradable pairs, and an optional filter on one field.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.MAD
{
	/// <summary>
	/// Which market assets or asset pairs to list, and how.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/MAD/09/SEP/2015/MarketAssetDataRequest/")]
	public class MarketAssetDataRequest
	{
		[DataMember]
		public EN_AssetDataType MarketAssetType { get; set; }
		[DataMember]
		public int EntityId { get; set; }
		[DataMember]
		public EN_AssetType TypeMarket { get; set; }
		[DataMember]
		public EN_AssetType TypeAsset { get; set; }
		/// <summary>
		/// Both activation filters use the customer picker's EN_ActivationFilter type.
		/// </summary>
		[DataMember]
		public PelroRio.DataContracts.Enums.CustomerPicker.EN_ActivationFilter IncludeDeactivated { get; set; }
		[DataMember]
		public EN_AssetOrder AssetOrder { get; set; }
		[DataMember]
		public bool IncludeAllOption { get; set; }
		[DataMember]
		public bool LoadProductEntityTradablePairs { get; set; }
		[DataMember]
		public string ProductCode { get; set; }
		[DataMember]
		public bool LoadEntityTradablePairs { get; set; }
		[DataMember]
		public bool AllowSuspendedAsset { get; set; }
		[DataMember]
		public PelroRio.DataContracts.Enums.CustomerPicker.EN_ActivationFilter IncludeNDFPairs { get; set; }
		/// <summary>
		/// This is NONE (value 0) on an unset request, and FilterByAsset holds the value for the
		/// chosen field.
		/// </summary>
		[DataMember]
		public EN_AssetFilterField AssetFilterField { get; set; }
		[DataMember]
		public string FilterByAsset { get; set; }
	}
}
