using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace Kiosk.Tests
{
    public class ExeHelperTests
    {
        /// <summary>
        /// Log starts and stops the kiosk programs through RunProcess, IsProcessRunning and
        /// KillProcess. A copy of this machine's sleep, under a name no other process has, stands in.
        /// </summary>
        [Fact]
        public void RunProcess_starts_a_program_that_KillProcess_then_ends()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            File.Copy("/bin/sleep", Path.Combine(dir, "kiosksleep"));
            Process.Start("chmod", "+x " + Path.Combine(dir, "kiosksleep")).WaitForExit();

            ExeHelper.ExeHelper.RunProcess("kiosksleep", Path.Combine(dir, "kiosksleep"), dir, "30");
            Thread.Sleep(500);
            Assert.True(ExeHelper.ExeHelper.IsProcessRunning("kiosksleep"));

            ExeHelper.ExeHelper.KillProcess("kiosksleep");
            Thread.Sleep(500);
            Assert.False(ExeHelper.ExeHelper.IsProcessRunning("kiosksleep"));
        }
    }
}
