namespace Sunshine_v5.Utilities.Hugin.Utilities
{
    public static class Crc
    {
        /// <summary>
        /// CRC-16/CCITT (polynomial 0x1021, start 0xFFFF, most significant bit first) over the
        /// bytes the hex text stands for. Returns the two CRC bytes as four upper-case hex digits,
        /// high byte first, ready to append to a hex frame.
        /// </summary>
        public static string Hesapla(string hex)
        {
            ushort crc = 0xFFFF;
            foreach (byte b in Translate.HexToByte(hex))
            {
                crc ^= (ushort)(b << 8);
                for (int i = 0; i < 8; i++)
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            return crc.ToString("X4");
        }
    }
}
