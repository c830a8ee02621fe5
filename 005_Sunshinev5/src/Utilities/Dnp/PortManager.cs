using Microsoft.Win32;
using System.Drawing.Printing;

namespace Sunshine_v5.Utilities.Dnp
{
    public static class PortManager
    {
        /// <summary>
        /// Finds the first installed printer whose name contains printerName, replaces
        /// printerName with that printer's full name and returns the port the spooler has it on
        /// (for example "USB001"). Returns an empty string when no printer matches.
        /// </summary>
        public static string GetPortName(ref string printerName)
        {
            foreach (string name in PrinterSettings.InstalledPrinters)
            {
                if (!name.Contains(printerName)) continue;
                printerName = name;
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Print\Printers\" + name))
                {
                    return key?.GetValue("Port") as string ?? string.Empty;
                }
            }
            return string.Empty;
        }
    }
}
