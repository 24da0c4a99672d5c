/*
 * Defines the like-lookup response, which carries the shared response header, a like-details body
 * and an array of content-product rows. Each row is a flat set of string fields grouped by suffix
 * (AUP, DRA, RC, CT, ER, AC, DC). Most groups hold currency, tenor and underlying codes, and
 * template and note identifiers sit alongside them. No member in this file sets Order, so all are
 * written in alphabetical order by name.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.PublishNews.DataContract
{
    [System.Runtime.Serialization.DataContract]
    public class PelroRioGetNewsLikeResponse
    {
        /// <summary>
        /// With no Order set, the three members go out as GetContentProductResponseDetails, then
        /// GetNewsLikeResponseDetails, then PelroRioResponseHeader. That differs from the
        /// declaration order and from the header-first layout of the envelopes that set Order.
        /// </summary>
        [DataMember]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }

        [DataMember]
        public GetNewsLikeResponseDetails GetNewsLikeResponseDetails { get; set; }

        [DataMember]
        public GetContentProductResponse[] GetContentProductResponseDetails { get; set; }
    }

    /// <summary>
    /// All fields are strings, so an unused group stays null and is written as nil elements rather
    /// than being left out.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class GetContentProductResponse
    {
        [DataMember]
        public string CurrencyAUP { get; set; }
        [DataMember]
        public string TenorAUP { get; set; }
        [DataMember]
        public string FirstUnderlyingCode1AUP { get; set; }
        [DataMember]
        public string SecondUnderlyingCode1AUP { get; set; }
        [DataMember]
        public string ThirdUnderlyingCode1AUP { get; set; }
        [DataMember]
        public string FourthUnderlyingCode1AUP { get; set; }
        [DataMember]
        public string FifthUnderlyingCode1AUP { get; set; }
        [DataMember]
        public string sixthUnderlyingCode1AUP { get; set; }

        [DataMember]
        public string CurrencyDRA { get; set; }
        [DataMember]
        public string TenorDRA { get; set; }
        [DataMember]
        public string FirstUnderlyingCode1DRA { get; set; }
        [DataMember]
        public string SecondUnderlyingCode1DRA { get; set; }
        [DataMember]
        public string ThirdUnderlyingCode1DRA { get; set; }
        [DataMember]
        public string FourthUnderlyingCode1DRA { get; set; }
        [DataMember]
        public string FifthUnderlyingCode1DRA { get; set; }
        [DataMember]
        public string sixthUnderlyingCode1DRA { get; set; }

        /// <summary>
        /// Declaration order inside this class has no effect on the wire. The RC fields, listed
        /// here Fourth, Fifth and sixth before First, are sorted by name together with every other
        /// member.
        /// </summary>
        [DataMember]
        public string FourthUnderlyingCode1RC { get; set; }
        [DataMember]
        public string FifthUnderlyingCode1RC { get; set; }
        [DataMember]
        public string sixthUnderlyingCode1RC { get; set; }
        [DataMember]
        public string FirstUnderlyingCode1RC { get; set; }
        [DataMember]
        public string SecondUnderlyingCode1RC { get; set; }
        [DataMember]
        public string ThirdUnderlyingCode1RC { get; set; }
        [DataMember]
        public string ComputedPayoffSoftTenorRC { get; set; }

        [DataMember]
        public string ComputedPayoffSoftTenor { get; set; }
        [DataMember]
        public string InputSettlementCurrencyRC { get; set; }
        [DataMember]
        public string InputSettlementCurrency { get; set; }
        /// <summary>
        /// Underlying values here are single strings (InputUnderlyingCSV, UnderlyingsER,
        /// UnderlyingAC, UnderlyingDC), not arrays, so several underlyings have to travel as text
        /// inside one element.
        /// </summary>
        [DataMember]
        public string InputUnderlyingCSV { get; set; }

        [DataMember]
        public string ComputedTenorValueCT { get; set; }
        [DataMember]
        public string InputSettlementCurrencyCT { get; set; }
        [DataMember]
        public string InputCreditIndexTrancheCT { get; set; }

        [DataMember]
        public string Template_Code { get; set; }
        [DataMember]
        public string Template_ID { get; set; }
        [DataMember]
        public string note_master_id { get; set; }

        [DataMember]
        public string EP_ER_QuoteRequestId { get; set; }
        [DataMember]
        public string TenorER { get; set; }
        [DataMember]
        public string UnderlyingsER { get; set; }
        [DataMember]
        public string CurrencyER { get; set; }

        [DataMember]
        public string TenorAC { get; set; }
        [DataMember]
        public string UnderlyingAC { get; set; }
        /// <summary>
        /// CurremcyAC and CurremcyDC are the element names on the wire exactly as spelled, so
        /// renaming either breaks clients that send or read the current names.
        /// </summary>
        [DataMember]
        public string CurremcyAC { get; set; }

        [DataMember]
        public string TenorDC { get; set; }
        [DataMember]
        public string UnderlyingDC { get; set; }
        [DataMember]
        public string CurremcyDC { get; set; }
    }


}
