using System;
using System.Collections.Generic;

namespace API.Services.Contracts
{
    /// <summary>
    /// Contains properties of PersonalSettingResponse.
    /// </summary>
    public class PersonalSettingResponse
    {
        #region Public Methods & Properties
        /// <summary>
        /// Gets or sets the PelroRio_MessageHeader
        /// </summary>
        public PelroRio_MessageHeader Header;
        /// <summary>
        /// Gets or sets the List of PersonalDefaultSettings class
        /// </summary>
        public List<PersonalDefaultSettings> Body;

        /// <summary>
        /// Gets or sets the PelroRio_MessageFooter
        /// </summary>
        public PelroRio_MessageFooter Trailer;

        #endregion

        /// <summary>
        /// Initializes a new instance of the PersonalSettingResponse class.
        /// </summary>
        public PersonalSettingResponse()
        {
            // All three parts are created so the response is never partly null when it is
            // returned.
            Header = new PelroRio_MessageHeader();
            // An empty list means no personal settings were found. In PersonalDefaultSettings the
            // PAN, DealerId and BookID fields are ints, so a missing value shows as zero rather
            // than null, while the string fields default to null.
            Body = new List<PersonalDefaultSettings>();
            // The trailer starts with Count zero and ResponseStatus false until it is filled in.
            Trailer = new PelroRio_MessageFooter();
        }

    }


    /// <summary>
    /// Contains properties of PersonalDefaultSettings.
    /// </summary>
    public class PersonalDefaultSettings
    {
        #region Public Variables

        /// <summary>
        /// Gets or sets the deposit currency
        /// </summary>
        public string DepoCcy { get; set; }
        /// <summary>
        /// Gets or sets the alernate currency
        /// </summary>
        public string AltCcy { get; set; }
        /// <summary>
        /// Gets or sets the tenor
        /// </summary>
        public string Tenor { get; set; }
        /// <summary>
        /// Gets or sets the notional
        /// </summary>
        public string Notional { get; set; }
        /// <summary>
        /// Gets or sets the customer name
        /// </summary>
        public string CustomerName { get; set; }
        /// <summary>
        /// Gets or sets the cstomer PAN
        /// </summary>
        public int PAN { get; set; }
        /// <summary>
        /// Gets or sets the Dealing RM for the customer
        /// </summary>
        public string Dealing_RM { get; set; }
        /// <summary>
        /// Gets or sets the customer Book
        /// </summary>
        public string Book { get; set; }
        /// <summary>
        /// Gets or sets the DealerID
        /// </summary>
        public int DealerId { get; set; }
        /// <summary>
        /// Gets or sets the Book ID
        /// </summary>
        public int BookID { get; set; }
        /// <summary>
        /// Gets or sets whether the customer is BANK_STAFF_YN
        /// </summary>
        public string BANK_STAFF_YN { get; set; }
        /// <summary>
        /// Gets or sets the customer DocId
        /// </summary>
        public string DocId { get; set; }
        /// <summary>
        /// Gets or sets the entity Type
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// Gets or sets the customer StaffID
        /// </summary>
        public string StaffID { get; set; }
        /// <summary>
        /// Gets or sets the product Sub Date
        /// </summary>
        public string ProductSubDate { get; set; }
        /// <summary>
        /// Gets or sets the RM BookName
        /// </summary>
        public string RMBookName { get; set; }
        /// <summary>
        /// Gets or sets the logged in user
        /// </summary>
        public string Login { get; set; }


        #endregion
    }

    /// <summary>
    /// Contains properties of AllDefaultPersonalSettingResponse.
    /// </summary>
    public class AllDefaultPersonalSettingResponse
    {
        #region Public Methods & Properties
        /// <summary>
        /// Gets or sets the PelroRio_MessageHeader
        /// </summary>
        public PelroRio_MessageHeader Header;
        /// <summary>
        /// Gets or sets the AllDefaultPersonalSetting
        /// </summary>
        public AllDefaultPersonalSetting Body;

        /// <summary>
        /// Gets or sets the PelroRio_MessageFooter
        /// </summary>
        public PelroRio_MessageFooter Trailer;

        #endregion

        /// <summary>
        /// Initializes a new instance of the AllDefaultPersonalSettingResponse class.
        /// </summary>
        public AllDefaultPersonalSettingResponse()
        {
            // Unlike PersonalSettingResponse, this one carries a single settings object rather
            // than a list, and it is created here so Body is never null.
            Header = new PelroRio_MessageHeader();
            // In AllDefaultPersonalSetting the PAN, DealerId and BookID fields default to zero,
            // and the Y/N-style strings such as IsMassMarket and IsRMMapped default to null;
            // callers should treat zero and null as not set, not as real values. The dealing RM is
            // named DealingRM here but Dealing_RM in PersonalDefaultSettings, so mapping between
            // the two types must use each name as it stands.
            Body = new AllDefaultPersonalSetting();
            // The trailer starts with its default values until the service sets them.
            Trailer = new PelroRio_MessageFooter();
        }

    }

    /// <summary>
    /// Contains properties of AllDefaultPersonalSetting.
    /// </summary>
    public class AllDefaultPersonalSetting
    {
        #region Public Variables
        /// <summary>
        /// Gets or sets the deposit currency
        /// </summary>
        public string DepoCcy { get; set; }
        /// <summary>
        /// Gets or sets the alernate currency
        /// </summary>
        public string AltCcy { get; set; }
        /// <summary>
        /// Gets or sets the tenor
        /// </summary>
        public string Tenor { get; set; }
        /// <summary>
        /// Gets or sets the notional
        /// </summary>
        public string Notional { get; set; }
        /// <summary>
        /// Gets or sets the customer name
        /// </summary>
        public string CustomerName { get; set; }
        /// <summary>
        /// Gets or sets the cstomer PAN
        /// </summary>
        public int PAN { get; set; }
        /// <summary>
        /// Gets or sets the Dealing RM for the customer
        /// </summary>
        public string DealingRM { get; set; }
        /// <summary>
        /// Gets or sets the customer Book
        /// </summary>
        public string Book { get; set; }
        /// <summary>
        /// Gets or sets the DealerID
        /// </summary>
        public int DealerId { get; set; }
        /// <summary>
        /// Gets or sets the Book ID
        /// </summary>
        public int BookID { get; set; }
        /// <summary>
        /// Gets or sets the customer's main RM
        /// </summary>
        public string MainRM { get; set; }
        /// <summary>
        /// Gets or sets the customer's CustGroup
        /// </summary>
        public string CustGroup { get; set; }
        /// <summary>
        /// Gets or sets  whether the customer is in the IsMassMarket
        /// </summary>
        public string IsMassMarket { get; set; }
        /// <summary>
        /// Gets or sets the customer is mapped to RM or not
        /// </summary>
        public string IsRMMapped { get; set; }
        /// <summary>
        /// Gets or sets the customer's main RM ID
        /// </summary>
        public string MainRMId { get; set; }

        #endregion
    }
}
