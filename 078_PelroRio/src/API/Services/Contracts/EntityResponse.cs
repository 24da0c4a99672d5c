using System.Collections.Generic;

namespace API.Services.Contracts
{
    /// <summary>
    /// Class with all the property required for sending EntityResponse Response
    /// </summary>
    public class EntityResponse
    {
        #region Public Variables

        /// <summary>
        /// Gets or sets a Header of type PelroRio_MessageHeader
        /// </summary>
        public PelroRio_MessageHeader Header;

        /// <summary>
        /// Gets or sets a List of EntityInfo
        /// </summary>
        public List<EntityInfo> Body;

        /// <summary>
        /// Gets or sets a Trailer of type PelroRio_MessageFooter
        /// </summary>
        public PelroRio_MessageFooter Trailer;

        #endregion

        /// <summary>
        /// Initializes a new instance of the EntityResponse class.
        /// </summary>
        public EntityResponse()
        {
            // The header is allocated here so the response is complete even when no entities are
            // found.
            Header = new PelroRio_MessageHeader();
            // Body starts empty; a lookup that returns nothing still serialises as an empty list
            // rather than null.
            Body = new List<EntityInfo>();
            // The trailer's defaults are Count zero and ResponseStatus false until they are set.
            Trailer = new PelroRio_MessageFooter();
        }

    }


    /// <summary>
    /// Contains List of Entity.
    /// </summary>
    public class EntityInfo
    {

        #region Public Variables
        /// <summary>
        /// Gets or sets a ENTITY_ID of type int
        /// </summary>
        public int ENTITY_ID { get; set; }

        /// <summary>
        /// Gets or sets a ENTITY_NAME  
        /// </summary>
        public string ENTITY_NAME { get; set; }

        /// <summary>
        /// Initializes a new instance of the EntityInfo class.
        /// </summary>
        public EntityInfo()
        {
            
        }
        #endregion
    }


}
