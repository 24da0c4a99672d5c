using System.Diagnostics;
using Microsoft.VisualBasic;
using System.Windows.Forms;

namespace DorsaZa.My
{
	[Microsoft.VisualBasic.CompilerServices.StandardModule]
	[Microsoft.VisualBasic.HideModuleName]
	[System.CodeDom.Compiler.GeneratedCode("MyTemplate", "11.0.0.0")]
	internal static class MyProject
	{
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Runtime.InteropServices.ComVisible(false)]
		internal sealed class ThreadSafeObjectProvider<T> where T: new()
		{
			private readonly Microsoft.VisualBasic.MyServices.Internal.ContextValue<T> m_Context = new Microsoft.VisualBasic.MyServices.Internal.ContextValue<T>();
			
			internal T GetInstance
			{
				[DebuggerHidden]
				get
				{
				
            T Instance = m_Context.Value;
					if (Instance == null) {
						Instance = new T();
						m_Context.Value = Instance;
					}
					return Instance;
				}
			}
		}
	}
}
