/*
 * Declares DC_UCP_PELRIVO, a class with no members.
 */
using System.Runtime.Serialization;

using SVCLibCom = PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.UCP.UCP_PELRIVO.DataContract
{
    public class DC_UCP_PELRIVO
    {

    }
}
