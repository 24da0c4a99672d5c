using System.Collections.Generic;

namespace API.Services.Contracts
{
    /// <summary>
    /// Class with all the property required for sending TradableValueDays Response
    /// </summary>
    public class TradableValueDaysResponse
    {
        #region Public Variables

        /// <summary>
        /// Gets or sets a Header of type PelroRio_MessageHeader
        /// </summary>
        public PelroRio_MessageHeader Header;

        /// <summary>
        /// Represents the List of Body in TradableValueDays response
        /// </summary>
        public List<TradableValueDays> Body;

        /// <summary>
        /// This is a plain string beside the list and is not set by the constructor, so it stays
        /// null unless the service assigns it.
        /// </summary>
        public string DefaultValueDay;
        /// <summary>
        /// Gets or sets a Trailer of type PelroRio_MessageFooter
        /// </summary>
        public PelroRio_MessageFooter Trailer;


        #endregion

        /// <summary>
        /// Initializes a new instance of the TradableValueDaysResponse class.
        /// </summary>
        public TradableValueDaysResponse()
        {
            // Header and trailer are created eagerly so that code filling the response can set
            // fields on them without allocating first.
            Header = new PelroRio_MessageHeader();
            // An empty list stands for no tradable value days; it is never null after
            // construction.
            Body = new List<TradableValueDays>();
            // The trailer starts with Count zero and ResponseStatus false until it is filled in.
            Trailer = new PelroRio_MessageFooter();
        }

    }

    /// <summary>
    /// Contains the available Value Days.
    /// </summary>
    public class TradableValueDays
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the TradableValueDays class.
        /// </summary>
        public TradableValueDays() { }

        /// <summary>
        /// Initializes a new instance of the TradableValueDays class.
        /// </summary>
        /// <param name="_ValueDays"></param>
        public TradableValueDays(string _ValueDays)
        {
            // Copies the value day string without any parsing or validation.
            this.ValueDays = _ValueDays;
        }

        #endregion

        #region Public Variables

        /// <summary>
        /// Gets or sets a descriptive property or ValueDays
        /// </summary>
        public string ValueDays;

        #endregion
    }
}
