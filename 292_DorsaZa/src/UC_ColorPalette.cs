using System;

namespace DorsaZa
{
	/// <summary>The half of UC_ColorPalette that holds the Page_Load its constructor attaches; its body is not in the code.</summary>
	public partial class UC_ColorPalette
	{
		protected void Page_Load(object sender, EventArgs e)
		{
		}
	}
}
