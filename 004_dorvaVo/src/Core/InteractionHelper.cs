/*
 * Helpers that start and stop processes and read the program's command line. Shell splits a
 * command string into a program and its arguments, maps the requested window style, starts the
 * process, optionally waits for it, and returns its id. killProcess looks processes up by name and
 * kills the last one found. Command removes the executable part from the process command line and
 * caches the remaining argument text in a static field.
 */
using System;
using System.Linq;
using Enums = dorvaVo.Core.Enums;
using SecuritySafeCritical = System.Security.SecuritySafeCriticalAttribute;
using EnvironmentPermission = System.Security.Permissions.EnvironmentPermission;
using EnvironmentPermissionAccess = System.Security.Permissions.EnvironmentPermissionAccess;
using ProcessStartInfo = System.Diagnostics.ProcessStartInfo;
using Process = System.Diagnostics.Process;
using ProcessWindowStyle = System.Diagnostics.ProcessWindowStyle;
using Thread = System.Threading.Thread;

namespace dorvaVo.Core
{
	public static class InteractionHelper
	{
		/// <summary>
		/// Set by the first call to Command(); null means it has not been computed yet.
		/// </summary>
		private static string m_CommandLine;

		static string[] SplitFilenameAndArgs(string command)
		{
			string trimmed = command.Trim();
			// state 0 means outside quotes and 1 means inside; index records the first space seen
			// outside quotes.
			int state = 0, index = -1;
			for (int n = 0; n < trimmed.Length; n++)
			{
				string ch = trimmed.Substring(n, 1);
				switch (state)
				{
					case 0:
						if (ch == " ") index = n;
						if (ch == "\"") state = 1;
						break;
					case 1:
						if (ch == "\"") state = 0;
						break;
				}
				// Stops at the first unquoted space, so "notepad a.txt" gives index 7, filename
				// "notepad" and args "a.txt"; quotes stay in the filename.
				if (index != -1)
				{
					break;
				}
			}
			string filename, args;
			filename = "";
			args = "";
			// With no unquoted space, the whole trimmed string is the filename and args stays
			// empty.
			if (index == -1)
				filename = trimmed;
			else
			{
				filename = trimmed.Substring(0, index);
				args = StringHelper.Substr(trimmed, (index + 1)).Trim();
			}
			return new[] { filename, args };
		}

		public static int Shell(string filename)
		{
			return Shell(filename, Enums.AppWinStyle.MinimizedFocus, false, -1);
		}
		public static int Shell(string filename, Enums.AppWinStyle style)
		{
			return Shell(filename, style, false, -1);
		}

		public static int Shell(string filename, Enums.AppWinStyle style, bool wait)
		{
			return Shell(filename, style, wait, -1);
		}

		public static int Shell(string filename, Enums.AppWinStyle style, bool wait, int timeout)
		{
			int returnval = 0;
			string[] split = SplitFilenameAndArgs(filename);
			ProcessStartInfo p = new ProcessStartInfo(split[0], split[1]);
			// The Focus and NoFocus variants map to the same window style; unlisted styles keep
			// the default.
			switch (style)
			{
				case Enums.AppWinStyle.Hide:
					p.WindowStyle = ProcessWindowStyle.Hidden;
					break;
				case Enums.AppWinStyle.MaximizedFocus:
					p.WindowStyle = ProcessWindowStyle.Maximized;
					break;
				case Enums.AppWinStyle.MinimizedFocus:
				case Enums.AppWinStyle.MinimizedNoFocus:
					p.WindowStyle = ProcessWindowStyle.Minimized;
					break;
				case Enums.AppWinStyle.NormalFocus:
				case Enums.AppWinStyle.NormalNoFocus:
					p.WindowStyle = ProcessWindowStyle.Normal;
					break;
			}
			Process ps = Process.Start(p);
			returnval = ps.Id;
			// A negative timeout waits until exit; otherwise it waits up to timeout milliseconds,
			// and the id is returned either way.
			if (wait)
			{
				if (timeout < 0)
					ps.WaitForExit();
				else
					ps.WaitForExit(timeout);
			}
			ps.Dispose();
			return returnval;
		}
		public static Enums.StartMode GetStartMode()
		{
			return Enums.StartMode.Standalone;
		}

		public static int GetThreadID()
		{
			return (0);
		}

		public static void killProcess(string name)
		{
			Process[] processes = Process.GetProcessesByName(name);

			// A name such as "app.exe" that matches nothing is retried as "app", because process
			// names carry no extension.
			if (processes.Length == 0 && name.Contains('.'))
			{
				processes = Process.GetProcessesByName(System.IO.Path.GetFileNameWithoutExtension(name));
			}

			if (processes.Length > 0)
			{
				// Only the last process in the array is killed, and only if it is still running.
				Process theprocess = processes[(processes.Length - 1)];
				if (!theprocess.HasExited)
				{
					Thread.Sleep(250);
					theprocess.Kill();
				}
			}
			foreach (Process process in processes)
				process.Dispose();
		}

		[SecuritySafeCritical()]
		public static string Command()
		{
			if (m_CommandLine != null)
				return m_CommandLine;
			m_CommandLine = Command(Environment.CommandLine, Environment.GetCommandLineArgs());
			return m_CommandLine;
		}

		internal static string Command(string commandLine, string[] commandLineArgs)
		{
			new EnvironmentPermission(EnvironmentPermissionAccess.Read, "Path").Demand();
			int pos = 0;
			if (commandLine is null || commandLine.Length == 0)
			{
				return "";
			}
			// The length of the first argument, the program path, bounds how far into the raw line
			// quotes are stripped.
			int argLen = commandLineArgs[0].Length;
			// Example: the line "\"a.exe\" x" with argLen 5 loses the quote at 0, then the one now
			// at 5, leaving "a.exe x". Substring(5) then gives " x", which trims to "x".
			do
			{
				pos = commandLine.IndexOf('"', pos);
				if (pos >= 0 && pos <= argLen)
				{
					commandLine = commandLine.Remove(pos, 1);
				}
			}
			while (pos >= 0 && pos <= argLen);
			if (pos == 0 || pos > commandLine.Length)
			{
				return "";
			}
			return StringHelper.TrimL(commandLine.Substring(argLen));
		} // Command
	} // InteractionHelper
} // dorvaVo.Core
