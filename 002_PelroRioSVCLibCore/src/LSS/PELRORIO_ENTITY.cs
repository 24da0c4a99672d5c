/*
 * Holds one entity's numeric ID, name and code. They are set once through an internal constructor
 * and then exposed read-only.
 */
namespace PelroRio.SVCLib.Core.LSS
{
    public class PELRORIO_ENTITY
    {
        private long _EntityID;
        private string _sEntityName;
        private string _sEntityCode;

        internal PELRORIO_ENTITY(long eid, string ename, string eCode)
        {
            _EntityID = eid;
            _sEntityName = ename;
            _sEntityCode = eCode;
        }

        public long EntityID => _EntityID;

        public string EntityName => _sEntityName;

        public string EntityCode => _sEntityCode;
    }
}
