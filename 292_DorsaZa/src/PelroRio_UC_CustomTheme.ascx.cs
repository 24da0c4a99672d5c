/*
 * Theme settings user control with radio lists for theme, font size and font family, drop-downs
 * for themes, language and style, a hidden theme field and a set-theme button inside an update
 * panel; the constructor attaches Page_Load to Load.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DorsaZa
{
	public partial class UC_CustomTheme : System.Web.UI.UserControl
	{
		protected RadioButtonList rblTheme;
		protected DropDownList ddlTheme;
		protected RadioButtonList rblFontSize;
		protected RadioButtonList rblFontFamily;
		protected Label lblThemes;
		protected DropDownList ddlThemes;
		protected Label lblLanguage;
		protected DropDownList ddlLanguage;
		protected Label Label2;
		protected DropDownList DropDownStyle;
		protected LinkButton lnkBtnNewsUpdate;
		protected HyperLink HyperLink2;
		protected HiddenField hdnPelroRioTheme;
		protected UpdatePanel upSetTheme;
		protected Button btnSetTheme;

		public UC_CustomTheme()
		{
			this.Load += new EventHandler(Page_Load);
		}
	}
}
