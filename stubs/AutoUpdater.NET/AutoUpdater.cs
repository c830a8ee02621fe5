// Stand-in for the AutoUpdater.NET library (package Autoupdater.NET.Official, not served by any
// package registry here). It holds only the members Log.exe calls and does the real work: Start
// reads the version file (<item><version/><url/></item>), compares its version with the running
// program's and raises CheckForUpdateEvent; DownloadUpdate downloads the named file and starts it.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Xml;

namespace AutoUpdaterDotNET
{
    public enum Mode
    {
        ForcedDownload
    }

    public delegate void CheckForUpdateEventHandler(UpdateInfoEventArgs args);

    public class UpdateInfoEventArgs : EventArgs
    {
        public Exception Error { get; set; }
        public bool IsUpdateAvailable { get; set; }
        public string DownloadURL { get; set; }
    }

    public static class AutoUpdater
    {
        public static bool Synchronous;
        public static bool Mandatory;
        public static Mode UpdateMode;
        public static bool ReportErrors;
        public static bool RunUpdateAsAdmin;
        public static bool OpenDownloadPage;

        public static event CheckForUpdateEventHandler CheckForUpdateEvent;

        /// <summary>
        /// Checks the version file at appCast on the calling thread (Log always sets Synchronous).
        /// </summary>
        public static void Start(string appCast)
        {
            var args = new UpdateInfoEventArgs();
            try
            {
                var document = new XmlDocument();
                using (var client = new WebClient())
                    document.LoadXml(client.DownloadString(appCast));
                var installed = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version;
                args.DownloadURL = new Uri(new Uri(appCast), document.SelectSingleNode("item/url").InnerText.Trim()).AbsoluteUri;
                args.IsUpdateAvailable = new Version(document.SelectSingleNode("item/version").InnerText.Trim()) > installed;
            }
            catch (Exception ex)
            {
                args.Error = ex;
            }
            CheckForUpdateEvent?.Invoke(args);
        }

        /// <summary>
        /// Downloads the update into the temporary folder and starts it. Returns false when the
        /// download or the start fails.
        /// </summary>
        public static bool DownloadUpdate(UpdateInfoEventArgs args)
        {
            try
            {
                string fileName = Path.Combine(Path.GetTempPath(), Path.GetFileName(new Uri(args.DownloadURL).LocalPath));
                using (var client = new WebClient())
                    client.DownloadFile(args.DownloadURL, fileName);

                var process = new Process();
                process.StartInfo.FileName = fileName;
                process.StartInfo.UseShellExecute = true;
                if (RunUpdateAsAdmin)
                    process.StartInfo.Verb = "runas";
                return process.Start();
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
