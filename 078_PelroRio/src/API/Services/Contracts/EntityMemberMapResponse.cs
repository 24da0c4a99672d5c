using System.Collections.Generic;

namespace API.Services.Contracts
{
    /// <summary>
    /// Class with all the property required for sending EntityMemberMapping web service response.
    /// </summary>
    public class EntityMemberMapResponse
    {
        #region Public Variables
        /// <summary>
        /// Gets or sets a Header of type PelroRio_MessageHeader
        /// </summary>
        public PelroRio_MessageHeader Header;

        /// <summary>
        /// Represents the List of Body in EntityMemberMap response
        /// </summary>
        public List<EntityMemberMapInfo> Body;

        /// <summary>
        /// Gets or sets a Trailer of type PelroRio_MessageFooter
        /// </summary>
        public PelroRio_MessageFooter Trailer;

        #endregion

        /// <summary>
        /// Initializes a new instance of the EntityMemberMapResponse class.
        /// </summary>
        public EntityMemberMapResponse()
        {
            // All three parts are created here, so a freshly built response is never null in any
            // part and an empty member list serialises as an empty Body.
            Header = new PelroRio_MessageHeader();
            // An empty list means no member IDs were mapped; callers should test the Count rather
            // than test for null.
            Body = new List<EntityMemberMapInfo>();
            // The trailer's Count and ResponseStatus start at their defaults of zero and false
            // until the service fills them in.
            Trailer = new PelroRio_MessageFooter();
        }

    }

    /// <summary>
    /// Contains the list of Member IDs mapped for the Sending Entity.
    /// </summary>
    public class EntityMemberMapInfo
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the EntityMemberMapInfo class.
        /// </summary>
        public EntityMemberMapInfo() { }

        /// <summary>
        /// Initializes a new instance of the EntityMemberMapInfo class.
        /// </summary>
        /// <param name="_MemberID"></param>
        public EntityMemberMapInfo(string _MemberID)
        {
            // Stores the given ID as it is, null included; the parameterless constructor is what
            // lets the serializer build instances.
            this.Member_ID = _MemberID;
        }

        #endregion

        #region Public Variables

        /// <summary>
        /// Gets or sets a descriptive property or MemberID
        /// </summary>
        public string Member_ID;

        #endregion
    }

}
