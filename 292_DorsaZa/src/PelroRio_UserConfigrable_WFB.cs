using System;

namespace DorsaZa
{
	/// <summary>The half of PelroRio_UserConfigrable_WFB that holds the Page_Load its constructor attaches; its body is not in the code.</summary>
	public partial class PelroRio_UserConfigrable_WFB
	{
		protected void Page_Load(object sender, EventArgs e)
		{
		}
	}
}
