using System.Runtime.InteropServices;

namespace Sunshine_v5.Utilities.Dnp
{
    /// <summary>
    /// Bindings to the DNP printer status DLL. Like EKUSB, the path is relative to the process
    /// working folder. port is the number PortInitialize returned.
    /// </summary>
    public static class CyStat
    {
        /// <summary>
        /// Opens the printer on the given Windows port name. Returns the port number, or a
        /// negative value when the printer cannot be opened.
        /// </summary>
        [DllImport(@"Resources\DLLs\CyStat.dll", CharSet = CharSet.Unicode)]
        public static extern int PortInitialize(string portName);

        /// <summary>
        /// Status code: the group in the high word, the state bit in the low word (65537 = idle).
        /// </summary>
        [DllImport(@"Resources\DLLs\CyStat.dll")]
        public static extern int GetStatus(int port);

        /// <summary>
        /// Prints left on the loaded media.
        /// </summary>
        [DllImport(@"Resources\DLLs\CyStat.dll")]
        public static extern int GetMediaCounter(int port);

        /// <summary>
        /// Prints made over the printer's life.
        /// </summary>
        [DllImport(@"Resources\DLLs\CyStat.dll")]
        public static extern int GetCounterL(int port);
    }
}
