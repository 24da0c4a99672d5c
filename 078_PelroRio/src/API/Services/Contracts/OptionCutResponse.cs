using System.Collections.Generic;

namespace API.Services.Contracts
{
    /// <summary>
    /// Contains properties required for OptionCutResponse.
    /// </summary>
    public class OptionCutResponse
    {
        /// <summary>
        /// Gets or sets Header of PelroRio_MessageHeader class.
        /// </summary>
        public PelroRio_MessageHeader Header;
        /// <summary>
        /// Gets or sets Body of type list of OptionCut class.
        /// </summary>
        public List<OptionCut> Body;
        /// <summary>
        /// Gets or sets Trailer of PelroRio_MessageFooter class.
        /// </summary>
        public PelroRio_MessageFooter Trailer;


        /// <summary>
        /// Initializes a new instance of the OptionCutResponse class.
        /// </summary>
        public OptionCutResponse()
        {
            // The header is built up front so that it can be filled in without a null check.
            Header = new PelroRio_MessageHeader();
            // An empty list means no option cuts are available; the list is never null after
            // construction.
            Body = new List<OptionCut>();
            // The trailer starts with its default values.
            Trailer = new PelroRio_MessageFooter();
        }
    }

    /// <summary>
    /// Contains properties required for OptionCut.
    /// </summary>
    public class OptionCut
    {

        /// <summary>
        /// Gets or sets the Option_Cut
        /// </summary>
        public string Option_Cut
        {
            // The cut value is carried as a string with no format enforced by this type.
            get;
            set;
        }

        /// <summary>
        /// Initializes a new instance of the OptionCut class.
        /// </summary>
        public OptionCut()
        {
        }
    }
}
