using System.Collections.Generic;

namespace API.Services.Contracts
{
    /// <summary>
    /// Class with all the property required for sending HolidayCheckResponse Response
    /// </summary>
    public class HolidayCheckResponse
    {
        #region Public Variables
        /// <summary>
        /// Gets or sets a Header of type PelroRio_MessageHeader
        /// </summary>
        public PelroRio_MessageHeader Header;

        /// <summary>
        /// Gets or sets a Body List as HolidayCheckInfo
        /// </summary>
        public List<HolidayCheckInfo> Body;

        /// <summary>
        /// Gets or sets a Trailer of type PelroRio_MessageFooter
        /// </summary>
        public PelroRio_MessageFooter Trailer;

        #endregion

        /// <summary>
        /// Initializes a new instance of the HolidayCheckResponse class.
        /// </summary>
        public HolidayCheckResponse()
        {
            // The header is created up front so the response can be filled in field by field.
            Header = new PelroRio_MessageHeader();
            // An empty list means no holiday rows were returned; every string field of a
            // HolidayCheckInfo defaults to null, not to an empty string.
            Body = new List<HolidayCheckInfo>();
            // The trailer starts with Count zero and ResponseStatus false.
            Trailer = new PelroRio_MessageFooter();
        }

    }

    /// <summary>
    /// Contains attributes of HolidayCheckInfo
    /// </summary>
    public class HolidayCheckInfo
    {
        #region Public Variables
        /// <summary>
        /// Gets or sets a DateMode as string
        /// </summary>
        public string DateMode;

        /// <summary>
        /// Gets or sets a DCY_HOL as string
        /// </summary>
        public string DCY_HOL;

        /// <summary>
        /// Gets or sets a ACY_HOL as string
        /// </summary>
        public string ACY_HOL;

        /// <summary>
        /// Gets or sets a LCY_HOL as string
        /// </summary>
        public string LCY_HOL;

        /// <summary>
        /// Gets or sets a LCY_WeekEnd_HOL as string
        /// </summary>
        public string LCY_WeekEnd_HOL;


        /// <summary>
        /// Gets or sets a WeekEnd_Direction as string
        /// </summary>
        public string WeekEnd_Direction;

        /// <summary>
        /// Gets or sets a Direction as string
        /// </summary>
        public string Direction;
        #endregion
    }
}
