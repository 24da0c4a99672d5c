/*
 * Declares an empty class, internal by default, with no members and no data contract attributes.
 */
#region
using System.Runtime.Serialization;
#endregion

namespace PelroRio.Services.RFQLog.DataContract {
    class DC_RFQLog {
    }
}
