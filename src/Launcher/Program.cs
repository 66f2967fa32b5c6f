using System;
using System.Windows.Forms;
using WimMaker;

namespace Launcher
{
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			// Must run before any window is created, or the call throws.
			Application.SetCompatibleTextRenderingDefault(defaultValue: false);
			// Application.Run blocks until Form1 closes, so Main returns only then.
			Application.Run(new Form1());
		}
	}
}
