/*
 * Loads "Snoop.exe" from the executing assembly's directory and invokes the public static GoBabyGo
 * on Snoop.SnoopUI by reflection. A failure, including a missing file or type, is caught: it may
 * attach a debugger, and the exception is written to standard error.
 */
namespace Enterprise.Ui.Mmc.Presentation
{
	using System;
	using System.IO;
	using System.Reflection;
	using Enterprise.Common;
	using Enterprise.Common.Helpers;

	public static class SnoopAttacher
	{
		public static void AttachSnoopIfAny()
		{
			try
			{
				var snoopAssembly = Assembly.LoadFrom(Path.Combine(PathHelper.GetExecutingAssemblyDirectoryName(), "Snoop.exe"));
				snoopAssembly.GetType("Snoop.SnoopUI")
					.InvokeMember("GoBabyGo", BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod, null, null, null);
			}
			catch (Exception exception)
			{
				DebugHelper.AttachDebuggerIfEnabled();
				Console.Error.WriteLine(exception.ToString());
			}
		}
	}
}
