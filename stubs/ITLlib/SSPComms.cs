// Stand-in for ITLlib, the note validator maker's SSP library (a vendor DLL not available here).
// It holds only what the kiosk's CValidator calls. It opens the serial port named in the command
// and exchanges plain SSP packets (STX 0x7F, sequence/address, length, data, CRC-16 poly 0x8005
// seeded 0xFFFF, 0x7F doubled after STX); the encrypted eSSP wrapping is not reproduced. With no
// validator attached, opening fails or every command times out, and the call returns false.
using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace ITLlib
{
    public class SSP_FULL_KEY
    {
        public ulong FixedKey;
        public ulong VariableKey;
    }

    /// <summary>
    /// Diffie-Hellman values of the key negotiation.
    /// </summary>
    public class SSP_KEYS
    {
        public ulong Generator;
        public ulong Modulus;
        public ulong HostInter;
        public ulong SlaveInterKey;
        public ulong KeyHost;
    }

    public class SSP_COMMAND
    {
        public string ComPort = string.Empty;
        public byte SSPAddress;
        /// <summary>
        /// Milliseconds to wait for a reply.
        /// </summary>
        public uint Timeout = 500;
        public bool EncryptionStatus;
        public SSP_FULL_KEY Key = new SSP_FULL_KEY();
        public byte[] CommandData = new byte[255];
        public byte CommandDataLength;
        public byte[] ResponseData = new byte[255];
        public byte ResponseDataLength;
    }

    public class SSP_COMMAND_INFO
    {
    }

    public class SSPComms
    {
        private const byte STX = 0x7F;
        private SerialPort port;
        private byte sequence = 0x80;
        private readonly Random random = new Random();
        // The host's secret exponent of the key negotiation.
        private ulong hostRandom;

        public bool OpenSSPComPort(SSP_COMMAND cmd)
        {
            try
            {
                CloseComPort();
                port = new SerialPort(cmd.ComPort, 9600, Parity.None, 8, StopBits.Two);
                port.ReadTimeout = (int)cmd.Timeout;
                port.WriteTimeout = (int)cmd.Timeout;
                port.Open();
                return true;
            }
            catch (Exception)
            {
                port = null;
                return false;
            }
        }

        public bool CloseComPort()
        {
            if (port != null && port.IsOpen) port.Close();
            port = null;
            return true;
        }

        /// <summary>
        /// Sends CommandData and waits for the reply packet. On success the reply data (first byte
        /// the generic response, 0xF0 = OK) is in ResponseData.
        /// </summary>
        public bool SSPSendCommand(SSP_COMMAND cmd, SSP_COMMAND_INFO info)
        {
            if (port == null || !port.IsOpen) return false;
            try
            {
                List<byte> body = new List<byte> { (byte)(sequence | cmd.SSPAddress), cmd.CommandDataLength };
                for (int i = 0; i < cmd.CommandDataLength; i++) body.Add(cmd.CommandData[i]);
                ushort crc = Crc(body);
                body.Add((byte)(crc & 0xFF));
                body.Add((byte)(crc >> 8));

                List<byte> packet = new List<byte> { STX };
                foreach (byte b in body)
                {
                    packet.Add(b);
                    if (b == STX) packet.Add(STX);
                }
                port.DiscardInBuffer();
                port.Write(packet.ToArray(), 0, packet.Count);

                // Throws TimeoutException when nothing answers.
                while (port.ReadByte() != STX) { }
                List<byte> reply = new List<byte>();
                while (reply.Count < 2 || reply.Count < reply[1] + 4)
                {
                    byte b = ReadUnstuffed();
                    reply.Add(b);
                }
                ushort replyCrc = (ushort)(reply[reply.Count - 2] | (reply[reply.Count - 1] << 8));
                reply.RemoveRange(reply.Count - 2, 2);
                if (Crc(reply) != replyCrc) return false;

                cmd.ResponseDataLength = reply[1];
                reply.CopyTo(2, cmd.ResponseData, 0, reply[1]);
                sequence ^= 0x80;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Picks the prime generator and modulus and a random host exponent, and computes the host
        /// inter key the validator is sent.
        /// </summary>
        public bool InitiateSSPHostKeys(SSP_KEYS keys, SSP_COMMAND cmd)
        {
            keys.Generator = RandomPrime();
            do keys.Modulus = RandomPrime(); while (keys.Modulus == keys.Generator);
            hostRandom = (ulong)random.Next(1, int.MaxValue);
            keys.HostInter = ModPow(keys.Generator, hostRandom, keys.Modulus);
            return true;
        }

        /// <summary>
        /// The shared key from the validator's inter key and the host exponent.
        /// </summary>
        public bool CreateSSPHostEncryptionKey(SSP_KEYS keys)
        {
            keys.KeyHost = ModPow(keys.SlaveInterKey, hostRandom, keys.Modulus);
            return true;
        }

        private byte ReadUnstuffed()
        {
            byte b = (byte)port.ReadByte();
            if (b == STX) port.ReadByte();
            return b;
        }

        private static ushort Crc(List<byte> data)
        {
            ushort crc = 0xFFFF;
            foreach (byte b in data)
            {
                crc ^= (ushort)(b << 8);
                for (int i = 0; i < 8; i++)
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x8005) : (ushort)(crc << 1);
            }
            return crc;
        }

        // Primes below 2^31 keep every product in ModPow within 64 bits.
        private ulong RandomPrime()
        {
            while (true)
            {
                ulong n = (ulong)random.Next(1 << 30, int.MaxValue) | 1;
                bool prime = true;
                for (ulong d = 3; d * d <= n && prime; d += 2) prime = n % d != 0;
                if (prime) return n;
            }
        }

        private static ulong ModPow(ulong value, ulong exponent, ulong modulus)
        {
            ulong result = 1;
            value %= modulus;
            while (exponent > 0)
            {
                if ((exponent & 1) == 1) result = result * value % modulus;
                value = value * value % modulus;
                exponent >>= 1;
            }
            return result;
        }
    }
}
