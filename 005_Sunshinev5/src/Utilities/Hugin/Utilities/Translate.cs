using System.Text;

namespace Sunshine_v5.Utilities.Hugin.Utilities
{
    /// <summary>
    /// Hex text conventions of the terminal frames: two upper-case digits per byte.
    /// </summary>
    public static class Translate
    {
        /// <summary>
        /// A byte count as two hex digits: 60 gives "3C".
        /// </summary>
        public static string DecimalToHex(decimal value)
        {
            return ((int)value).ToString("X2");
        }

        /// <summary>
        /// "02003C" gives { 0x02, 0x00, 0x3C }. Spaces are ignored.
        /// </summary>
        public static byte[] HexToByte(string hex)
        {
            hex = hex.Replace(" ", "");
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = System.Convert.ToByte(hex.Substring(i * 2, 2), 16);
            return bytes;
        }

        /// <summary>
        /// The first count bytes as hex pairs separated by spaces. A read of no bytes gives "00",
        /// the empty-data marker T300 skips.
        /// </summary>
        public static string ByteToHex(byte[] bytes, int count)
        {
            if (count == 0) return "00";
            StringBuilder builder = new StringBuilder(count * 3);
            for (int i = 0; i < count; i++)
            {
                if (i > 0) builder.Append(' ');
                builder.Append(bytes[i].ToString("X2"));
            }
            return builder.ToString();
        }

        /// <summary>
        /// Each hex pair becomes one character: "3132" gives "12".
        /// </summary>
        public static string HexToAscii(string hex)
        {
            StringBuilder builder = new StringBuilder(hex.Length / 2);
            foreach (byte b in HexToByte(hex))
                builder.Append((char)b);
            return builder.ToString();
        }
    }
}
