using System;

namespace DorsaZa
{
	/// <summary>The half of ChatDOR that holds the Page_Load its constructor attaches; its body is not in the code.</summary>
	public partial class ChatDOR
	{
		protected void Page_Load(object sender, EventArgs e)
		{
		}
	}
}
