using System;

namespace DorsaZa
{
	/// <summary>The half of _Default that holds the Page_Load its constructor attaches; its body is not in the code.</summary>
	public partial class _Default
	{
		protected void Page_Load(object sender, EventArgs e)
		{
		}
	}
}
