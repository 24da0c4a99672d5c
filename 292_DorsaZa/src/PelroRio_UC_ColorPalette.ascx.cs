/*
 * User control whose colour palette content sits in a placeholder inside an update panel; the
 * constructor attaches Page_Load to Load.
 */
using System;
using System.Data.SqlClient;
using System.Net.Mime;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
namespace DorsaZa
{
	public partial class UC_ColorPalette : System.Web.UI.UserControl
	{
		protected UpdatePanel upColorPalette;
		protected PlaceHolder phColorPalette;

		public UC_ColorPalette()
		{
			this.Load += new EventHandler(Page_Load);
		}
	}
}
