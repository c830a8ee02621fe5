/*
 * Tests ExeHelper's process control by running copies of the system sleep program under chosen
 * file names, so that lookups by process name find them. Sleepers puts the copies in a fresh
 * temporary folder, makes each one executable and starts it for 30 seconds. One test expects
 * RunProcess on a name that is already running to end that instance and start a new one, and
 * KillProcess to end it. The other expects Status with CLOSE_START to end only the process named
 * Const.Paths.Start.
 */
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace Kiosk.Tests
{
    public class ExeHelperTests
    {
        /// <summary>Copies of this machine's sleep, running under the given process names.</summary>
        static Process[] Sleepers(params string[] names)
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var processes = new Process[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                File.Copy("/bin/sleep", Path.Combine(dir, names[i]));
                // The copy is made executable so that the Process.Start below can run it.
                Process.Start("chmod", "+x " + Path.Combine(dir, names[i])).WaitForExit();
                processes[i] = Process.Start(Path.Combine(dir, names[i]), "30");
            }
            return processes;
        }

        /// <summary>
        /// Log starts and stops the kiosk programs through RunProcess, IsProcessRunning and
        /// KillProcess; a start replaces a running instance, so it also works as a restart.
        /// </summary>
        [Fact]
        public void RunProcess_restarts_a_running_program_and_KillProcess_ends_it()
        {
            var first = Sleepers("kiosksleep")[0];
            string file = first.StartInfo.FileName;

            ExeHelper.ExeHelper.RunProcess("kiosksleep", file, Path.GetDirectoryName(file), "30");

            // RunProcess must have ended the first instance, which would otherwise sleep on for 30
            // seconds.
            Assert.True(first.WaitForExit(5000));
            // Gives the new instance time to appear in the process list before the name is looked
            // up.
            Thread.Sleep(500);
            Assert.True(ExeHelper.ExeHelper.IsProcessRunning("kiosksleep"));

            ExeHelper.ExeHelper.KillProcess("kiosksleep");
            Thread.Sleep(500);
            Assert.False(ExeHelper.ExeHelper.IsProcessRunning("kiosksleep"));
        }

        [Fact]
        public void CLOSE_START_ends_Start_and_leaves_the_admin_panel()
        {
            var processes = Sleepers(Const.Paths.Start, Const.Paths.Admin);

            ExeHelper.ExeHelper.Status(ExeHelper.STATUS_TYPE.CLOSE_START);

            Assert.True(processes[0].WaitForExit(5000));
            Assert.False(processes[1].HasExited);
            // The admin copy would otherwise keep running until its 30 seconds are up.
            processes[1].Kill();
        }
    }
}
