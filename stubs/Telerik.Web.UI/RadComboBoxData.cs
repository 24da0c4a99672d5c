// Replacement for Telerik.Web.UI's RadComboBoxData: a web service's answer to a RadComboBox's
// load-on-demand request, the items to show.
namespace Telerik.Web.UI
{
    public class RadComboBoxData
    {
        public RadComboBoxItemData[] Items { get; set; }
    }
}
