/*
 * Drives a banknote validator through the ITLlib SSP library over a serial port. Every command
 * method writes a command byte and any arguments into the shared m_cmd structure, sends it with
 * SendCommand, and reads the reply back from m_cmd.ResponseData. Since m_cmd is shared, a reply
 * must be used before the next command overwrites it. The expected order is OpenComPort, then
 * NegotiateKeys, then ValidatorSetupRequest, which fills the channel list that GetChannelValue and
 * DoPoll rely on. DoPoll parses each poll reply, counting stacked notes, recording the last note
 * value, starting the hold countdown and logging faults.
 */
using System;
using System.Text;

namespace Sunshine_v5.Utilities.Validator
{
    public class CValidator
    {
        /// <summary>
        /// The single command and response buffer shared by every method. Each send overwrites its
        /// command bytes and each reply overwrites ResponseData.
        /// </summary>
        private ITLlib.SSPComms m_eSSP;
        private ITLlib.SSP_COMMAND m_cmd;
        private ITLlib.SSP_KEYS keys;
        private ITLlib.SSP_FULL_KEY sspKey;
        private ITLlib.SSP_COMMAND_INFO info;
        private int m_ProtocolVersion;
        private char m_UnitType;
        private int m_NumStackedNotes;   // number of stacked notes held
        private int m_NumberOfChannels;  // for number of channels
        private int m_ValueMultiplier;
        /// <summary>
        /// Set by DoPoll to the stacked note's channel value divided by 100 with integer division,
        /// so 5000 gives 50.
        /// </summary>
        private int lastNoteVal = 0;
        /// <summary>
        /// Hold mechanism: when a note-read event has a nonzero channel, m_HoldCount is loaded from
        /// m_HoldNumber. Each later DoPoll then sends 0x18 instead of a poll and counts down, and
        /// ReturnNote clears the count.
        /// </summary>
        private int m_HoldNumber;
        private int m_HoldCount;
        private bool m_NoteHeld;

        /// <summary>
        /// Filled by ValidatorSetupRequest and then sorted by value, so list position is not the
        /// channel number and lookups search by Channel.
        /// </summary>
        System.Collections.Generic.List<ChannelData> m_UnitDataList;

        /// <summary>
        /// m_UnitType starts at 255 until setup reads the real type, and the multiplier starts at 1
        /// so values are unscaled before setup.
        /// </summary>
        public CValidator()
        {
            m_eSSP = new ITLlib.SSPComms();
            m_cmd = new ITLlib.SSP_COMMAND();
            keys = new ITLlib.SSP_KEYS();
            sspKey = new ITLlib.SSP_FULL_KEY();
            info = new ITLlib.SSP_COMMAND_INFO();

            m_NumberOfChannels = 0;
            m_ValueMultiplier = 1;
            m_UnitType = (char)255;

            m_UnitDataList = new System.Collections.Generic.List<ChannelData>();
            m_HoldCount = 0;
            m_HoldNumber = 0;
        }

        public ITLlib.SSPComms SSPComms
        {
            get { return m_eSSP; }
            set { m_eSSP = value; }
        }
        public ITLlib.SSP_COMMAND CommandStructure
        {
            get { return m_cmd; }
            set { m_cmd = value; }
        }
        public ITLlib.SSP_COMMAND_INFO InfoStructure
        {
            get { return info; }
            set { info = value; }
        }
        public char UnitType { get { return m_UnitType; } }
        public int NumberOfChannels
        {
            get { return m_NumberOfChannels; }
            set { m_NumberOfChannels = value; }
        }
        public int NumberOfNotesStacked
        {
            get { return m_NumStackedNotes; }
            set { m_NumStackedNotes = value; }
        }
        public int Multiplier
        {
            get { return m_ValueMultiplier; }
            set { m_ValueMultiplier = value; }
        }
        public int HoldNumber
        {
            get { return m_HoldNumber; }
            set { m_HoldNumber = value; }
        }
        public bool NoteHeld
        {
            get { return m_NoteHeld; }
        }

        /// <summary>
        /// Returns the multiplier-scaled value, or -1 when the channel is outside
        /// 1..NumberOfChannels or not in the list. Before setup the channel count is 0, so every
        /// call returns -1.
        /// </summary>
        public int GetChannelValue(int channelNum)
        {
            if (channelNum >= 1 && channelNum <= m_NumberOfChannels)
            {
                foreach (ChannelData data in m_UnitDataList)
                {
                    if (data.Channel == channelNum)
                        return data.Value;
                }
            }

            return -1;
        }
        /// <summary>
        /// Same lookup as GetChannelValue, but returns the three currency characters, or an empty
        /// string on a miss.
        /// </summary>
        public string GetChannelCurrency(int channelNum)
        {
            if (channelNum >= 1 && channelNum <= m_NumberOfChannels)
            {
                foreach (ChannelData data in m_UnitDataList)
                {
                    if (data.Channel == channelNum)
                        return new string(data.Currency);
                }
            }

            return "";
        }

        public void SetLastNoteVal(int lastUpdate) { lastNoteVal = lastUpdate; }
        public int GetLastNoteVal() { return lastNoteVal; }

        /// <summary>
        /// Enable, disable, query-rejection and reset all send one byte and ignore the
        /// CheckGenericResponses result.
        /// </summary>
        public void EnableValidator()
        {
            m_cmd.CommandData[0] = 0x0A;
            m_cmd.CommandDataLength = 1;

            if (!SendCommand()) return;

            CheckGenericResponses();
        }

        public void DisableValidator()
        {
            m_cmd.CommandData[0] = 0x09;
            m_cmd.CommandDataLength = 1;

            if (!SendCommand()) return;

            CheckGenericResponses();
        }

        /// <summary>
        /// The hold count is cleared only when the reply code is 0xF0.
        /// </summary>
        public void ReturnNote()
        {
            m_cmd.CommandData[0] = 0x08;
            m_cmd.CommandDataLength = 1;

            if (!SendCommand()) return;

            if (CheckGenericResponses())
                m_HoldCount = 0;
        }

        public void Reset()
        {
            //command for reset, this will reset the validator regardless of current state.
            m_cmd.CommandData[0] = 0x01;
            m_cmd.CommandDataLength = 1;

            if (!SendCommand()) return;

            CheckGenericResponses();
        }

        /// <summary>
        /// Returns true whenever the transport succeeded, whatever reply code comes back.
        /// </summary>
        public bool SendSync()
        {
            // send a simple sync command to reset packet numbering
            m_cmd.CommandData[0] = 0x11;
            m_cmd.CommandDataLength = 1;
            if (!SendCommand()) return false;
            CheckGenericResponses();
            return true;
        }

        /// <summary>
        /// The reply is not examined; only the transport result matters, and that result is
        /// discarded.
        /// </summary>
        public void SetProtocolVersion(byte pVersion)
        {
            m_cmd.CommandData[0] = 0x06;
            m_cmd.CommandData[1] = pVersion;
            m_cmd.CommandDataLength = 2;

            SendCommand();
        }

        public void QueryRejection()
        {
            m_cmd.CommandData[0] = 0x17;
            m_cmd.CommandDataLength = 1;

            if (!SendCommand()) return;

            CheckGenericResponses();
        }

        /// <summary>
        /// Each key step sends a 9-byte command: the command byte plus an 8-byte value from
        /// BitConverter in host byte order. Any failed send returns false, and SendCommand has
        /// already closed the port by then.
        /// </summary>
        public bool NegotiateKeys()
        {
            //# start of the encryption key negotiation
            //# send a sync command
            m_cmd.EncryptionStatus = false;
            m_cmd.CommandData[0] = 0x11;
            m_cmd.CommandDataLength = 1;//# command length
            if (!SendCommand()) return false;

            //# now start the key negotiation and send the generator
            m_eSSP.InitiateSSPHostKeys(keys, m_cmd);
            m_cmd.CommandData[0] = 0x4A;
            m_cmd.CommandDataLength = 9;
            BitConverter.GetBytes(keys.Generator).CopyTo(m_cmd.CommandData, 1);
            if (!SendCommand()) return false;

            //# negotiate the modulus
            m_cmd.CommandData[0] = 0x4B;
            m_cmd.CommandDataLength = 9;
            BitConverter.GetBytes(keys.Modulus).CopyTo(m_cmd.CommandData, 1);
            if (!SendCommand()) return false;

            //# negotiate the host inter key
            m_cmd.CommandData[0] = 0x4C;
            m_cmd.CommandDataLength = 9;
            BitConverter.GetBytes(keys.HostInter).CopyTo(m_cmd.CommandData, 1);
            if (!SendCommand()) return false;

            //# now read back the slave inter key and calculate the SSP key
            keys.SlaveInterKey = BitConverter.ToUInt64(m_cmd.ResponseData, 1);
            m_eSSP.CreateSSPHostEncryptionKey(keys);

            //# set the host encryption key
            m_cmd.Key.FixedKey = 0x0123456701234567;
            m_cmd.Key.VariableKey = keys.KeyHost;
            return true;
        }

        /// <summary>
        /// Reply layout: unit type, 4 firmware characters, two skipped 3-byte fields, the channel
        /// count, 2×n skipped bytes, a 3-byte big-endian multiplier, the protocol version, n×3
        /// currency bytes, then n×4 values. For n=2 the count is at byte 12, the multiplier at
        /// 17–19, the version at 20, the currencies at 21–26 and the values at 27 and 31.
        /// </summary>
        public void ValidatorSetupRequest()
        {
            StringBuilder output = new StringBuilder(1000);
            m_cmd.CommandData[0] = 0x05;
            m_cmd.CommandDataLength = 1;

            if (!SendCommand()) return;

            int byteIndex = 1;

            output.Append("Unit Type: ");
            m_UnitType = (char)m_cmd.ResponseData[byteIndex++];
            switch (m_UnitType)
            {
                case (char)0x00:
                    output.Append("Validator");
                    break;
                case (char)0x03:
                    output.Append("SMART Hopper");
                    break;
                case (char)0x06:
                    output.Append("SMART Payout");
                    break;
                case (char)0x07:
                    output.Append("NV11");
                    break;
                case (char)0x0D:
                    output.Append("TEBS");
                    break;
                default:
                    output.Append("Unknown Type");
                    break;
            }

            output.AppendLine();

            output.Append("Firmware: ");
            output.Append((char)m_cmd.ResponseData[byteIndex++]);
            output.Append((char)m_cmd.ResponseData[byteIndex++]);
            output.Append(".");
            output.Append((char)m_cmd.ResponseData[byteIndex++]);
            output.Append((char)m_cmd.ResponseData[byteIndex++]);

            output.AppendLine();

            byteIndex += 3;
            
            byteIndex += 3;
            output.AppendLine();

            output.Append("Number of Channels: ");
            m_NumberOfChannels = m_cmd.ResponseData[byteIndex++];
            output.Append(m_NumberOfChannels);
            output.AppendLine();

            byteIndex += m_NumberOfChannels;
            byteIndex += m_NumberOfChannels;

            output.Append("Real Value Multiplier: ");
            // get the real value multiplier, a 3 byte number
            m_ValueMultiplier = m_cmd.ResponseData[byteIndex + 2];
            m_ValueMultiplier += (m_cmd.ResponseData[byteIndex + 1] << 8);
            m_ValueMultiplier += (m_cmd.ResponseData[byteIndex] << 16);
            output.Append(m_ValueMultiplier);
            output.AppendLine();

            byteIndex += 3; // 3 bytes

            output.Append("Protocol Version: ");
            m_ProtocolVersion = m_cmd.ResponseData[byteIndex++];
            output.Append(m_ProtocolVersion);
            output.AppendLine();

            m_UnitDataList.Clear();
            for (byte i = 0; i < m_NumberOfChannels; i++)
            {
                ChannelData data = new ChannelData();
                data.Channel = (byte)(i + 1);
                // The value is read as a host-order Int32 after the currency block and scaled, so
                // a raw 5 with multiplier 100 is stored as 500.
                data.Value = BitConverter.ToInt32(m_cmd.ResponseData, byteIndex + m_NumberOfChannels * 3 + i * 4) * m_ValueMultiplier;
                data.Currency[0] = (char)m_cmd.ResponseData[byteIndex + i * 3];
                data.Currency[1] = (char)m_cmd.ResponseData[byteIndex + 1 + i * 3];
                data.Currency[2] = (char)m_cmd.ResponseData[byteIndex + 2 + i * 3];
                data.Level = 0;
                data.Recycling = false;
                m_UnitDataList.Add(data);

                output.Append("Channel ");
                output.Append(data.Channel);
                output.Append(": ");
                output.Append(data.Value / m_ValueMultiplier);
                output.Append(" ");
                output.Append(data.Currency);
                output.AppendLine();
            }

            // Sorted ascending by scaled value, which reorders the list away from channel order.
            m_UnitDataList.Sort(new Comparison<ChannelData>((d1, d2) => d1.Value.CompareTo(d2.Value)));
        }

        public void SetInhibits()
        {
            m_cmd.CommandData[0] = 0x02;
            // Both inhibit bytes are 0xFF, so every bit of the 16-bit mask is set.
            m_cmd.CommandData[1] = 0xFF; // low byte of inhibits
            m_cmd.CommandData[2] = 0xFF; // high byte of inhibits
            m_cmd.CommandDataLength = 3;

            if (!SendCommand()) return;

            CheckGenericResponses();
        }

        public void GetSerialNumber(byte Device)
        {
            m_cmd.CommandData[0] = 0x0C;
            m_cmd.CommandData[1] = Device;
            m_cmd.CommandDataLength = 2;

            if (!SendCommand()) return;
            // The 4 serial-number bytes are reversed in place in ResponseData, and the caller
            // reads them from there.
            if (CheckGenericResponses())
                Array.Reverse(m_cmd.ResponseData, 1, 4);
        }
        public void GetSerialNumber()
        {
            m_cmd.CommandData[0] = 0x0C;
            m_cmd.CommandDataLength = 1;

            if (!SendCommand()) return;
            if (CheckGenericResponses())
                Array.Reverse(m_cmd.ResponseData, 1, 4);
        }

        /// <summary>
        /// Returns false only when a send fails or the 0xE7 event arrives. Otherwise it returns
        /// true, even for events that were only logged.
        /// </summary>
        public bool DoPoll()
        {
            if (m_HoldCount > 0)
            {
                m_NoteHeld = true;
                m_HoldCount--;

                m_cmd.CommandData[0] = 0x18;
                m_cmd.CommandDataLength = 1;

                if (!SendCommand()) return false;
            }
            else
            {
                int val;
                m_cmd.CommandData[0] = 0x07;
                m_cmd.CommandDataLength = 1;
                m_NoteHeld = false;
                bool end = false;
                bool rejected = false;

                if (!SendCommand()) return false;

                // Byte 0 is the generic reply code, so events start at 1. Events that carry a data
                // byte advance i once more: 0xEF, 0xEE, 0xE6, 0xE1 and 0xE2. For example, F0 EF 03
                // EE 03 starts the hold on channel 3 and then counts one stacked note from channel
                // 3.
                for (byte i = 1; i < m_cmd.ResponseDataLength; ++i)
                {
                    switch (m_cmd.ResponseData[i])
                    {
                        case 0xF1:
                            break;
                        case 0xEF:
                            // A data byte of 0 does not start the hold.
                            if (m_cmd.ResponseData[i + 1] > 0)
                            {
                                m_HoldCount = m_HoldNumber;
                            }

                            ++i;
                            break;
                        case 0xEE:

                            // An unknown channel gives -1, and -1/100 truncates to 0, so
                            // lastNoteVal becomes 0.
                            val = GetChannelValue(m_cmd.ResponseData[i + 1]);

                            m_NumStackedNotes++;
                            i++;
                            lastNoteVal = val / 100;
                            break;
                        case 0xED:
                            break;
                        case 0xEC:
                            // The query reuses m_cmd, so it is sent after the loop, once the
                            // later events of this reply are read.
                            rejected = true;
                            break;
                        case 0xCC:
                            break;
                        case 0xEB:
                            break;
                        case 0xEA:
                            break;
                        case 0xE9:
                            // The Reset is deferred until after the loop because it reuses m_cmd.
                            Statics.LogHelper.Instance.Add(new Models.LogModel() { Type = Enums.LOG_TYPE.VALIDATOR_ERROR, Message = "NV9-Sıkışma acil müdahale", Suspend = true, Telegram = true });
                            end = true;
                            break;
                        case 0xE8:
                            break;
                        case 0xE6:
                            i++;
                            break;
                        case 0xE7:
                            Statics.LogHelper.Instance.Add(new Models.LogModel() { Type = Enums.LOG_TYPE.VALIDATOR_ERROR, Message = "NV9-Hazne dolu", Suspend = true, Telegram = true });
                            // Returns at once, so any remaining events are skipped and a pending
                            // Reset or rejection query is not sent.
                            return false;
                        case 0xE1:
                            i++;
                            break;
                        case 0xE2:
                            i++;
                            break;
                        case 0xE3:
                            break;
                        case 0xE4:
                            break;
                        case 0xE0:
                            break;
                        case 0xB5:
                            // Logged only; polling continues with no Reset.
                            Statics.LogHelper.Instance.Add(new Models.LogModel() { Type = Enums.LOG_TYPE.VALIDATOR_ERROR, Message = "NV9-Mekanik Hata", Suspend = true, Telegram = true });
                            break;
                        case 0xE5:
                            break;
                        case 0xF0:
                            break;
                    }
                }
                // The rejection query runs before the Reset, and both overwrite this poll's reply.
                if (rejected) QueryRejection();
                if (end) Reset();
            }

            return true;
        }

        /// <summary>
        /// Opens the port using the settings currently held in m_cmd.
        /// </summary>
        public bool OpenComPort()
        {
            if (!m_eSSP.OpenSSPComPort(m_cmd)) return false;
            return true;
        }

        // General Response
        private bool CheckGenericResponses()
        {
            if (m_cmd.ResponseData[0] == 0xF0)
                return true;
            else
            {
                switch (m_cmd.ResponseData[0])
                {
                    case 0xF5:
                        return false;
                    case 0xF8:
                        return false;
                    case 0xFA:
                        return false;
                    case 0xF4:
                        return false;
                    case 0xF6:
                        return false;
                    case 0xF2:
                        return false;
                    case 0xF3:
                        return false;
                }
            }
            return false;
        }

        /// <summary>
        /// A failed send closes the port, so the port has to be opened again before later commands
        /// can work.
        /// </summary>
        public bool SendCommand()
        {
            if (!m_eSSP.SSPSendCommand(m_cmd, info))
            {
                m_eSSP.CloseComPort();
                return false;
            }

            return true;
        }

    }

    /// <summary>
    /// Process-wide mutable defaults, an empty port name and address 0, that nothing in this class
    /// reads.
    /// </summary>
    public static class Global
    {
        public static string ComPort = string.Empty;
        public static byte SSPAddress = 0;
    }

}
