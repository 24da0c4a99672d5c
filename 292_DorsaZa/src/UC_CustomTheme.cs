using System;

namespace DorsaZa
{
	/// <summary>The half of UC_CustomTheme that holds the Page_Load its constructor attaches; its body is not in the code.</summary>
	public partial class UC_CustomTheme
	{
		protected void Page_Load(object sender, EventArgs e)
		{
		}
	}
}
