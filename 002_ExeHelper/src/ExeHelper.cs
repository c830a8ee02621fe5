/*
 * Checks, starts and stops a fixed set of helper processes by name, and can reboot the machine.
 * Status turns each STATUS_TYPE into a series of kill and launch calls. Those calls rest on
 * GetProcess, which finds a process by its exact name. RunProcess first kills a running copy of
 * the process, then launches the file again through the shell with elevation. PriorProcess looks
 * for another running instance of the current executable.
 */
using Const;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace ExeHelper
{
	public enum STATUS_TYPE
	{
		/// <summary>
		/// Numbering starts at 1, so the later members take the values 2 through 8.
		/// </summary>
		CHECK_NECESSARY = 1,
		RESTART_OS,
		RESTART_APPLICATION,
		START_APPLICATION,
		QUIT_APPLICATION,
		CLOSE_ADMIN,
		CLOSE_START,
		UPDATE_APPLICATION
	}
	public static class ExeHelper
	{
		public static Process GetProcess(string name)
		{
			// The match is case-sensitive on the name without ".exe", and only the first match is
			// returned. GetProcessesByName skips processes that end while the list is read (under
			// Mono reading their name would throw).
			return Process.GetProcessesByName(name).FirstOrDefault(p => p.ProcessName.Equals(name));
		}

		public static void KillProcess(string processName)
		{
			Process process = GetProcess(processName);
			if (process != null)
				process.Kill();
		}
		/// <summary>
		/// Only the first process that matches processName is killed before the launch. The "runas"
		/// verb together with UseShellExecute asks Windows to start fileName with administrator
		/// rights.
		/// </summary>
		public static void RunProcess(string processName, string fileName, string workingDir, string args = "")
		{
			KillProcess(processName);
			Process process = new Process();
			process.StartInfo.WorkingDirectory = workingDir;
			process.StartInfo.FileName = fileName;
			process.StartInfo.Arguments = args;
			process.StartInfo.UseShellExecute = true;
			process.StartInfo.Verb = "runas";
			process.Start();
		}
		public static bool IsProcessRunning(string name)
		{
			if (GetProcess(name) != null)
				return true;
			return false;
		}
		public static Process PriorProcess()
		{
			Process currentProcess = Process.GetCurrentProcess();
			Process[] processesByName = Process.GetProcessesByName(currentProcess.ProcessName);
			foreach (Process process in processesByName)
			{
				// The main module paths are compared as well as the names, so a different program
				// that happens to share the process name is not matched.
				if (process.Id != currentProcess.Id && process.MainModule.FileName == currentProcess.MainModule.FileName)
				{
					return process;
				}
			}
			return null;
		}
		public static void Status(STATUS_TYPE _type, string args = "")
		{
			switch (_type)
			{
				case STATUS_TYPE.CHECK_NECESSARY:
					// The server runs with a "Server" subfolder of the current directory as its
					// working directory. Only the log process receives args.
					if (!IsProcessRunning(Paths.Server))
						RunProcess(Paths.Server, Paths.ServerEXE, Path.Combine(Directory.GetCurrentDirectory(), "Server"));
					if (!IsProcessRunning(Paths.Log))
						RunProcess(Paths.Log, Paths.LogEXE, Directory.GetCurrentDirectory(), args);
					break;
				case STATUS_TYPE.RESTART_OS:
					// "/r /t 10" schedules a restart in ten seconds, which leaves time to kill the
					// processes below.
					Process.Start("shutdown", "/r /t 10");
					KillProcess(Paths.Server);
					KillProcess(Paths.Log);
					KillProcess(Paths.Sunshine);
					break;
				case STATUS_TYPE.RESTART_APPLICATION:
					// The start process is launched before the running ones are killed.
					RunProcess(Paths.Start, Paths.StartEXE, Directory.GetCurrentDirectory());
					KillProcess(Paths.Server);
					KillProcess(Paths.Log);
					KillProcess(Paths.Sunshine);
					break;
				case STATUS_TYPE.START_APPLICATION:
					RunProcess(Paths.Sunshine, Paths.SunshineEXE, Directory.GetCurrentDirectory());
					KillProcess(Paths.Start);
					break;
				case STATUS_TYPE.QUIT_APPLICATION:
					KillProcess(Paths.Server);
					KillProcess(Paths.Log);
					KillProcess(Paths.Sunshine);
					break;
				case STATUS_TYPE.CLOSE_ADMIN:
					KillProcess(Paths.Admin);
					break;
				case STATUS_TYPE.CLOSE_START:
					KillProcess(Paths.Start);
					break;
				case STATUS_TYPE.UPDATE_APPLICATION:
					KillProcess(Paths.Sunshine);
					KillProcess(Paths.Server);
					break;
			}
		}
	}
}
