using System.Runtime.Serialization;
namespace PelroRio.DataContracts.Division
{
    /// <summary>
    /// The namespace URI says PelroRioDivisionGroupDTO while the class is
    /// PelroRioDivisionGroupMapDTO; the serializer writes the class name as the element name, so
    /// renaming the class changes the contract.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/LSS/12/Jul/2019/PelroRioDivisionGroupDTO/")]
    public class PelroRioDivisionGroupMapDTO
    {
        /// <summary>
        /// The int IDs default to zero when they are missing from the incoming data.
        /// </summary>
        private int _DivisionID;
        private string _DivisionName;
        private string _GroupID;
        private int _DGmappingID;
        private int _EntityID;

        #region Constructor

        public PelroRioDivisionGroupMapDTO()
        {
            //* Default Constructor *//
        }
        #endregion Constructor

        #region Public Properties

        [DataMember()]
        public int DivisionID
        {
            get { return _DivisionID; }
            set { _DivisionID = value; }
        }
        [DataMember()]
        public string DivisionName
        {
            get { return _DivisionName; }
            set { _DivisionName = value; }
        }

        [DataMember()]
        public string GroupID
        {
            get { return _GroupID; }
            set { _GroupID = value; }
        }

        [DataMember()]
        public int DGmappingID
        {
            get { return _DGmappingID; }
            set { _DGmappingID = value; }
        }
        [DataMember()]
        public int EntityID
        {
            get { return _EntityID; }
            set { _EntityID = value; }
        }



        #endregion Public Properties

    }

}
