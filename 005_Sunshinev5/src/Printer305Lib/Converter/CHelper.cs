using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Printer305Lib.Converter
{
    public static class CHelper
    {
        /// <summary>
        /// The image buffer handed to the DLL. Only one print job runs at a time, so the previous
        /// buffer is freed when the next one is made; it stays valid for every copy of a job and
        /// for the EKPrintOutorClear that ends it.
        /// </summary>
        private static IntPtr imageBuffer = IntPtr.Zero;

        /// <summary>
        /// Reads exactly the native size of T from the reader's current position and lays the
        /// bytes over the struct.
        /// </summary>
        public static T ByteToType<T>(BinaryReader reader)
        {
            byte[] bytes = reader.ReadBytes(Marshal.SizeOf(typeof(T)));
            GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try
            {
                return (T)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(T));
            }
            finally
            {
                handle.Free();
            }
        }

        /// <summary>
        /// Copies the bytes into unmanaged memory for EKBandImageParams.baseAddr.
        /// </summary>
        public static IntPtr ByteArrayToIntPtr(this byte[] bytes)
        {
            if (imageBuffer != IntPtr.Zero) Marshal.FreeHGlobal(imageBuffer);
            imageBuffer = Marshal.AllocHGlobal(bytes.Length);
            Marshal.Copy(bytes, 0, imageBuffer, bytes.Length);
            return imageBuffer;
        }
    }
}
