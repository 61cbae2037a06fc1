namespace Enterprise.Common
{
	using System;
	using System.Diagnostics;

	/// <summary>
	/// Debugging aids.
	/// </summary>
	public static class DebugHelper
	{
		/// <summary>
		/// Name of the environment variable that, set to 1, asks to attach a debugger.
		/// </summary>
		private const string AttachDebuggerVariableName = "ENTERPRISE_ATTACH_DEBUGGER";

		/// <summary>
		/// Launches and attaches a debugger when the environment asks for it and none is attached.
		/// </summary>
		public static void AttachDebuggerIfEnabled()
		{
			if (Environment.GetEnvironmentVariable(AttachDebuggerVariableName) == "1" && !Debugger.IsAttached)
			{
				Debugger.Launch();
			}
		}
	}
}
