/*
 * Declares an empty data contract class with no members, so it carries no data or behaviour.
 */
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.Com;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Channels;
using System.Web;
using System.Xml.Serialization;

namespace PelroRio.Service.UserControls.DataContract
{
    class DC_UserControls
    { }
}
