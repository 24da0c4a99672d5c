/*
 * User control that exposes a chattitle HTML element and attaches its Page_Load handler to the
 * Load event when constructed.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


namespace DorsaZa
{
	public partial class ChatDOR : System.Web.UI.UserControl
	{
		protected HtmlGenericControl chattitle;

		public ChatDOR()
		{
			this.Load += new EventHandler(Page_Load);
		}
	}
}
