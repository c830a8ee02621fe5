/*
 * Runs a local TCP server for a payment terminal and drives its sale and end-of-day exchanges as
 * hex-built frames. Connect opens a listener on 127.0.0.1. The accept callback stores the stream,
 * marks the link connected and starts a 400 ms timer, and a background task then sends one
 * end-of-day request. Payment and EndOfDay build frames of the form "0200", byte length,
 * tag-length-value body, checksum from Crc.Hesapla, then "03". Each timer tick reads a reply,
 * copies its fields into one shared PaymentModel, sends an ack and a follow-up frame, and raises
 * PaymentHandler once the final result arrives. Counter is the six-digit sequence number placed in
 * every outgoing frame and advances after each successful write; most failures are reported
 * through ExceptionHandler instead of being thrown.
 */
using System;
using System.IO;
using System.Net.Sockets;
using Sunshine_v5.Managers;
using Sunshine_v5.Utilities.Hugin.Models;
using Sunshine_v5.Utilities.Hugin.Utilities;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Threading;
using static System.Net.Mime.MediaTypeNames;
using System.Threading.Tasks;
using System.Timers;

namespace Sunshine_v5.Utilities.Hugin
{
    /// <summary>
    /// One instance owns one listener and at most one active terminal connection. Its state
    /// (stream, Counter, StanNo, ResponseResult, PaymentModel) is touched by caller threads, the
    /// accept callback and timer ticks, and only the tick handler takes the Receiving lock.
    /// </summary>
    public class T300
    {
        /// <summary>
        /// The accepted terminal socket; the accept callback replaces it each time a new connection
        /// arrives.
        /// </summary>
        private TcpClient Client { get; set; } = null;

        /// <summary>
        /// Rebuilt on every Connect; the accept callback re-arms accepting through this property,
        /// so it always uses the latest listener.
        /// </summary>
        private TcpListener Server { get; set; } = null;

        /// <summary>
        /// Every write and every timer read goes through this stream; the accept callback gives it
        /// a 3 s read timeout and a 5 s write timeout.
        /// </summary>
        private NetworkStream ClientStream { get; set; } = null;

        /// <summary>
        /// Only the accept callback sets this to true, after the stream is ready. Cancel and
        /// Payment return early while it is false, ticks do nothing, and Connect's background task
        /// polls it.
        /// </summary>
        public bool IsConnected { get; set; } = false;

        // Cihaz ile haberleşirken isteklerin 'Ack'larının kontrolü için.
        private int Counter { get; set; } = -1;

        /// <summary>
        /// Taken from DFEE26 in a sale reply; 0 selects the 8A7B follow-up and anything else
        /// selects 8A7E. It starts at -1 and is never reset between replies, so a reply without
        /// DFEE26 is judged by the last value seen.
        /// </summary>
        private int ResponseResult { get; set; } = -1;

        /// <summary>
        /// Hex value of DFEE0B from the latest sale reply, inserted as #stn into the 8A7B
        /// follow-up; Connect clears it.
        /// </summary>
        private string StanNo { get; set; } = string.Empty;

        /// <summary>
        /// Polls the stream for replies. System.Timers.Timer raises Elapsed on thread-pool threads,
        /// so ticks can overlap, which is why Receiving exists.
        /// </summary>
        private System.Timers.Timer Receiver { get; set; } = new System.Timers.Timer();

        /// <summary>
        /// Held by the tick that is reading, so ticks never read the stream or change Counter and
        /// PaymentModel at the same time.
        /// </summary>
        private readonly object Receiving = new object();

        /// <summary>
        /// Raised from the accept callback's thread, not from the caller of Connect.
        /// </summary>
        public event EventHandler Connected;

        /// <summary>
        /// Raised by Disconnect while IsConnected is still true, because IsConnected is only
        /// cleared afterwards.
        /// </summary>
        public event EventHandler Disconnected;

        /// <summary>
        /// Raised from a timer thread once per FF8E7B reply whose DFEE29 field is found. It passes
        /// the shared PaymentModel instance, not a copy.
        /// </summary>
        public event EventHandler<PaymentModel> PaymentHandler;

        /// <summary>
        /// Handlers receive only the message text of the exception, not the exception object or its
        /// stack.
        /// </summary>
        public event EventHandler<ExceptionModel> ExceptionHandler;

        /// <summary>
        /// A single instance is reused for every transaction and never replaced. Fields from an
        /// earlier payment stay until a later reply overwrites them, and a handler that keeps the
        /// reference sees later changes.
        /// </summary>
        private PaymentModel PaymentModel { get; set; } = new PaymentModel();

        /// <summary>
        /// The timer is enabled at construction, so ticks start before any terminal connects; they
        /// return at once while IsConnected is false.
        /// </summary>
        public T300()
        {
            // 400 ms between polls, while one Read may block for up to 3 s.
            this.Receiver.Interval = 400;
            this.Receiver.Enabled = true;
            this.Receiver.Elapsed += new ElapsedEventHandler(this.ReceiverTimedEvent);
        }

        /// <summary>
        /// Convert.ToInt32 throws on a non-numeric or out-of-range port; that exception is caught
        /// below and reported. Calling Connect again stops and disposes the previous listener, but
        /// this method does not touch an existing Client.
        /// </summary>
        public void Connect(string port)
        {
            try
            {
                this.StanNo = string.Empty;
                // The listener binds to loopback only, so it accepts connections from this machine
                // only.
                IPAddress loopback = IPAddress.Parse("127.0.0.1");
                // A listener left from an earlier Connect is stopped first so the new one can bind
                // the port.
                if (this.Server != null)
                {
                    this.Server.Stop();
                    (this.Server as IDisposable)?.Dispose();
                }
                this.Server = new TcpListener(loopback, Convert.ToInt32(port));
                this.Server.Start();
                // The listener is passed as state so the callback ends the accept on the same
                // listener that started it.
                this.Server.BeginAcceptTcpClient(new AsyncCallback(this.DoAcceptTcpClientCallback), this.Server);
                // Polls once a second on a pool thread until the accept callback sets IsConnected,
                // then sends EndOfDay. Each Connect call starts one such task.
                Task.Run(delegate
                {
                    while (!this.IsConnected)
                    {
                        Thread.Sleep(1000);
                    } //Hgs Portu dinlemeye alınınca aşağıdaki komutları setliyoruz günsonuna girip terminale bağlanabiliriz.
                    this.EndOfDay();
                });
            }
            catch (Exception ex)
            {
                this.ExceptionHandler?.Invoke(this, new ExceptionModel
                {
                    Exception = ex.Message
                });
            }
        }

        /// <summary>
        /// Runs on an I/O thread for each accepted connection. It re-arms accepting right away, so
        /// a later connection from the terminal replaces this one.
        /// </summary>
        public void DoAcceptTcpClientCallback(IAsyncResult result)
        {
            try
            {
                TcpListener listener = (TcpListener)result.AsyncState;
                TcpClient client = listener.EndAcceptTcpClient(result);
                // A reconnecting terminal replaces the earlier connection, which is closed.
                this.Client?.Close();
                this.Client = client;
                this.ClientStream = this.Client.GetStream();
                // The timeouts must be set before the timer starts reading, or a Read could block
                // with no limit.
                this.ClientStream.ReadTimeout = 3000;
                this.ClientStream.WriteTimeout = 5000;
                // Accepting again here keeps the listener open for a reconnecting terminal.
                this.Server.BeginAcceptTcpClient(new AsyncCallback(this.DoAcceptTcpClientCallback), this.Server);
                // Connected fires before IsConnected becomes true, so a handler that reads
                // IsConnected still sees false.
                this.Connected?.Invoke(this, EventArgs.Empty);
                this.IsConnected = true;
                // Restarts polling after Disconnect stopped the timer; on a timer that is already
                // running it changes nothing.
                this.Receiver.Start();
                // Counter goes from -1 to 0 on the first accept. After Disconnect has set it to 0,
                // the next accept makes it 1.
                this.Counter = checked(this.Counter + 1);
            }
            catch (ObjectDisposedException ex)
            {
                this.IsConnected = false;
                this.ExceptionHandler?.Invoke(this, new ExceptionModel
                {
                    Exception = ex.Message
                });
            }
        }

        /// <summary>
        /// Does nothing unless Connect has created a listener.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                if (this.Server != null)
                {
                    // Cancel runs first, while IsConnected is still true, because Cancel returns
                    // without writing once the flag is cleared.
                    this.Cancel();
                    // Stopping the listener completes the pending accept, whose callback then
                    // reports an ObjectDisposedException through ExceptionHandler.
                    this.Server.Stop();
                    this.Client?.Dispose();
                    this.ClientStream?.Dispose();
                    (this.Server as IDisposable)?.Dispose();
                    this.Disconnected?.Invoke(this, EventArgs.Empty);
                    this.IsConnected = false;
                    // Stops polling so no tick touches the disposed stream.
                    this.Receiver.Stop();
                    // The next accept increments this, so the first frame after reconnecting
                    // carries sequence 000001.
                    this.Counter = 0;
                }
            }
            catch (Exception ex)
            {
                this.IsConnected = false;
                this.ExceptionHandler?.Invoke(this, new ExceptionModel
                {
                    Exception = ex.Message
                });
            }
        }

        /// <summary>
        /// Takes characters in pairs at even indexes and parses each pair as base-16, upper or
        /// lower case. For example, "0A1B" gives { 0x0A, 0x1B }. A string of odd length throws
        /// ArgumentOutOfRangeException on its last character.
        /// </summary>
        public byte[] StringToByteArray(string hex)
        {
            return Enumerable.Range(0, hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(hex.Substring(x, 2), 16)).ToArray();
        }

        /// <summary>
        /// Returns silently when no terminal is connected. Write failures are reported rather than
        /// thrown.
        /// </summary>
        public void Cancel()
        {
            try
            {
                if (!this.IsConnected)
                {
                    return;
                }
                // A single raw byte, with no "0200" header, length or checksum, unlike the framed
                // messages.
                byte[] bytes = new byte[1]
                {
                    4
                };
                try
                {
                    this.ClientStream.Write(bytes, 0, bytes.Length);
                    // Counter advances for this unframed byte just as it does after framed
                    // messages.
                    this.Counter = checked(this.Counter + 1);
                }
                catch (Exception ex)
                {
                    this.ExceptionHandler?.Invoke(this, new ExceptionModel
                    {
                        Exception = ex.Message
                    });
                }
            }
            catch (Exception ex)
            {
                this.ExceptionHandler?.Invoke(this, new ExceptionModel
                {
                    Exception = ex.Message
                });
            }
        }

        /// <summary>
        /// The outer try catches a price that decimal.Parse rejects (FormatException, with
        /// current-culture parsing). The inner try catches write failures; in either case nothing
        /// is thrown to the caller.
        /// </summary>
        public void Payment(string price)
        {
            try
            {
                if (!this.IsConnected)
                {
                    return;
                }
                // Counter is negative only before the first accept, so this guard puts 000000 in
                // the sequence field instead of a minus sign.
                if (this.Counter < 0)
                {
                    this.Counter = 0;
                }
                var msg = "0200";
                // In this body each tag is followed by a one-byte length. DF820803 declares a
                // three-byte field, which is why #sira is replaced by exactly six digits.
                var msg_FF8A7C = "544553543030303032363036FF8A722CDF820803#siraDFEE020101DFEE0E06";
                // Counter 42 becomes "000042". The tick handler wraps Counter back to 1 once it
                // passes 999999, so the value fits the field.
                msg_FF8A7C = msg_FF8A7C.Replace("#sira", this.Counter.ToString().PadLeft(6, '0'));
                // The amount field is declared as six bytes (DFEE0E06), hence 12 digits. For price
                // "15": 15 × 100 = 1500, which becomes "000000001500"; "15.5" becomes 1550.
                string amount = decimal.ToInt64(decimal.Parse(price) * 100m).ToString()
                    .PadLeft(12, '0');
                // decimal.ToInt64 drops fractions of a cent, so "15.555" gives 1555.5 and then
                // 1555. The 12 amount digits fill the DFEE0E field opened at the end of the
                // template, and a fixed tail of further fields follows.
                msg_FF8A7C = msg_FF8A7C + amount + "DFEE0D0102DFED0900DFEE3609FFFFFFFFFFFFFFFFFF";
                // The length counts bytes of the body: hex characters divided by two. For example,
                // a 100-character body gives 50, which Translate.DecimalToHex turns into the
                // length field.
                decimal length = Convert.ToDecimal(msg_FF8A7C.Length) / 2m;
                string nLength = Translate.DecimalToHex(length);
                // The checksum covers only the body, not the "0200" header or the length.
                string crc = Crc.Hesapla(msg_FF8A7C);
                msg = msg + nLength + msg_FF8A7C + crc + "03";
                byte[] bytes = Translate.HexToByte(msg);
                try
                {
                    // A failed or timed-out write (5 s) leaves Counter unchanged, so the next
                    // message reuses the same sequence number.
                    this.ClientStream.Write(bytes, 0, bytes.Length);
                    this.Counter = checked(this.Counter + 1);
                }
                catch (Exception ex)
                {
                    this.ExceptionHandler?.Invoke(this, new ExceptionModel
                    {
                        Exception = ex.Message
                    });
                }
            }
            catch (Exception ex)
            {
                this.ExceptionHandler?.Invoke(this, new ExceptionModel
                {
                    Exception = ex.Message
                });
            }
        }

        /// <summary>
        /// Connect's background task calls this once the terminal connects. Unlike Payment, it has
        /// no IsConnected check, and only the write is guarded by try/catch.
        /// </summary>
        public void EndOfDay()
        {
            var msg = "0200";
            // The body carries only the three-byte sequence field after the command tag.
            var msg_FF8A7C = "544553543030303032363036FF8A7507DF820803#sira";
            msg_FF8A7C = msg_FF8A7C.Replace("#sira", this.Counter.ToString().PadLeft(6, '0'));
            decimal length = Convert.ToDecimal(msg_FF8A7C.Length) / 2m;
            string nLength=Translate.DecimalToHex(length);
            string crc=Crc.Hesapla(msg_FF8A7C);
            // The frame has the same layout as Payment's: header, computed byte length, body,
            // checksum and closing "03".
            msg = msg + nLength + msg_FF8A7C + crc + "03";
            byte[] bytes = Translate.HexToByte(msg);
            try
            {
                this.ClientStream.Write(bytes, 0, bytes.Length);
                // Advances only after a successful write, like the other senders.
                this.Counter = checked(this.Counter + 1);
            }
            catch (Exception ex)
            {
                this.ExceptionHandler?.Invoke(this, new ExceptionModel { Exception = ex.Message });
            }
        }

        /// <summary>
        /// Each tick performs one Read, parses whatever it returned as a single reply, and may
        /// write an ack and a follow-up frame before it releases the lock. A reply split across two
        /// reads, or two replies read together, is handled as that one chunk.
        /// </summary>
        private void ReceiverTimedEvent(object sender, ElapsedEventArgs e)
        {
            // Runs on every tick, even while disconnected. The sequence field holds six digits, so
            // Counter restarts at 1 rather than 0.
            if (this.Counter > 999999)
            {
                this.Counter = 1;
            }
            // Elapsed can still be delivered after Stop has disabled the timer; such a tick
            // returns here.
            if (!this.Receiver.Enabled)
            {
                return;
            }
            if (this.IsConnected)
            {
                // A Read can block for up to 3 s while the timer fires every 400 ms; a tick that
                // finds the previous one still reading leaves the stream to it.
                if (!Monitor.TryEnter(this.Receiving)) return;
                try
                {
                    // Stays 0 when Read times out after 3 s or fails, because the exception below
                    // is swallowed.
                    int bytesRead = 0;
                    // Up to 2048 bytes are taken per Read.
                    byte[] buffer = new byte[2048];
                    try
                    {
                        bytesRead = this.ClientStream.Read(buffer, 0, buffer.Length);
                    }
                    catch (Exception)
                    {
                    }
                    // Only the bytes actually read are converted. Spaces are removed and letters
                    // upper-cased so tag searches such as "FF8E72" match.
                    string str = Translate.ByteToHex(buffer, bytesRead).Replace(" ", "").ToUpper();
                    if (str != "00") //Boş data
                    {
                        if (str != "06")
                        {
                            // Frames start with byte 02; any other data is ignored without an ack.
                            if (str.Substring(0, 2) == "02")
                            {
                                if (str.Contains("FF8E72"))
                                {
                                    //8A72 komutu ile cihaza post ettiğimiz satış mesajına cevap veriyor.
                                    if (str.Contains("DF8208"))
                                    {
                                        // Each field lookup finds the first occurrence of the tag,
                                        // reads the next two characters as its length, and takes
                                        // length × 2 hex characters as the value. An index of 0 is
                                        // skipped, and that cannot happen for a frame that begins
                                        // with "02".
                                        int dfEENoIndex = str.IndexOf("DF8208");
                                        if (dfEENoIndex > 0)
                                        {
                                            var lenHex = str.Substring(dfEENoIndex + 6, 2); //dfee no'sunun HEX deki değeri
                                            // int.Parse reads the two length characters as decimal
                                            // digits: "06" gives 6 bytes, that is 12 hex
                                            // characters.
                                            string value = str.Substring(dfEENoIndex + 6 + 2, int.Parse(lenHex) * 2); //dfee nosunun içindeki değerin hex hali
                                                                                                                      //HEX dir.dönüştürmeye gerek kalınmadı.
                                        }
                                    }


                                    if (str.Contains("DFEE1D"))
                                    {

                                        // The authorization code arrives as ASCII bytes and is
                                        // decoded to text before it is stored.
                                        int dfEENoIndex = str.IndexOf("DFEE1D");
                                        if (dfEENoIndex > 0)
                                        {
                                            var lenHex = str.Substring(dfEENoIndex + 6, 2); //dfee no'sunun HEX deki değeri
                                            string value = str.Substring(dfEENoIndex + 6 + 2, int.Parse(lenHex) * 2); //dfee nosunun içindeki değerin ascii hali
                                            value = Translate.HexToAscii(value);
                                            PaymentModel.AuthorizationCode = value;
                                        }
                                    }


                                    if (str.Contains("DFEE26"))
                                    {
                                        // The result code is ASCII digits: the bytes "3030" decode
                                        // to "00", and int.Parse turns that into 0.
                                        int dfEENoIndex = str.IndexOf("DFEE26");
                                        if (dfEENoIndex > 0)
                                        {
                                            var lenHex = str.Substring(dfEENoIndex + 6, 2); //dfee no'sunun HEX deki değeri
                                            string value = str.Substring(dfEENoIndex + 6 + 2, int.Parse(lenHex) * 2); //dfee nosunun içindeki değerin ascii hali
                                            value = Translate.HexToAscii(value);
                                            ResponseResult = int.Parse(value);
                                        }
                                    }

                                    if (str.Contains("DFEE0E"))
                                    {
                                        int dfEENoIndex = str.IndexOf("DFEE0E");
                                        if (dfEENoIndex > 0)
                                        {
                                            var lenHex = str.Substring(dfEENoIndex + 6, 2); //dfee no'sunun HEX deki değeri
                                            string value = str.Substring(dfEENoIndex + 6 + 2, int.Parse(lenHex) * 2); //dfee nosunun içindeki değerin hex hali
                                                                                                                      //HEX dir.dönüştürmeye gerek kalınmadı.
                                            decimal amount = decimal.Parse(value) / 100;
                                        }
                                    }


                                    if (str.Contains("DFEE59"))
                                    {
                                        // The entry-method code is kept as its hex text. For
                                        // example, "05" is stored as "POSEM:05 -- Temassız EMV
                                        // İşlem", and an unlisted code is stored as "POSEM:"
                                        // followed by the code alone.
                                        int dfEENoIndex = str.IndexOf("DFEE59");
                                        if (dfEENoIndex > 0)
                                        {
                                            var lenHex = str.Substring(dfEENoIndex + 6, 2); //dfee no'sunun HEX deki değeri
                                            string value = str.Substring(dfEENoIndex + 6 + 2, int.Parse(lenHex) * 2); //dfee nosunun içindeki değerin hex hali
                                                                                                                      //HEX dir.dönüştürmeye gerek kalınmadı.
                                            switch (value)
                                            {
                                                case "01":
                                                    value = "POSEM:" + value + " -- Çipli İşlem";
                                                    PaymentModel.PaymentType = value;
                                                    break;

                                                case "02":
                                                    value = "POSEM:" + value + " -- Manyetik İşlem";
                                                    PaymentModel.PaymentType = value;
                                                    break;

                                                case "03":
                                                    value = "POSEM:" + value + " -- Fallback İşlem";
                                                    PaymentModel.PaymentType = value;
                                                    break;

                                                case "04":
                                                    value = "POSEM:" + value + " -- Manuel İşlem";
                                                    PaymentModel.PaymentType = value;
                                                    break;

                                                case "05":
                                                    value = "POSEM:" + value + " -- Temassız EMV İşlem";
                                                    PaymentModel.PaymentType = value;
                                                    break;

                                                case "06":
                                                    value = "POSEM:" + value + " -- Temassız Manyetik İşlem";
                                                    PaymentModel.PaymentType = value;
                                                    break;

                                                default:
                                                    value = "POSEM:" + value;
                                                    PaymentModel.PaymentType = value;
                                                    break;



                                            }
                                        }
                                    }


                                    if (str.Contains("DFEE02"))
                                    {
                                        int dfEENoIndex = str.IndexOf("DFEE02");
                                        if (dfEENoIndex > 0)
                                        {
                                            var lenHex = str.Substring(dfEENoIndex + 6, 2); //dfee no'sunun HEX deki değeri
                                            string value = str.Substring(dfEENoIndex + 6 + 2, int.Parse(lenHex) * 2); //dfee nosunun içindeki değerin hex değeri

                                            switch (value)
                                            {
                                                case "01":
                                                    value = "İşlem Tipi:" + value + " -- Satış";
                                                    break;
                                                case "02":
                                                    value = "İşlem Tipi:" + value + " -- Taksitli Satış";
                                                    break;
                                                case "03":
                                                    value = "İşlem Tipi:" + value + " -- Puanlı Satış";
                                                    break;
                                                case "04":
                                                    value = "İşlem Tipi:" + value + " -- Kısmi Puanlı Satış";
                                                    break;
                                                case "30":
                                                    value = "İşlem Tipi:" + value + " -- İptal";
                                                    break;
                                                case "50":
                                                    value = "İşlem Tipi:" + value + " -- İade";
                                                    break;
                                                case "80":
                                                    value = "İşlem Tipi:" + value + " -- Sorgu";
                                                    break;
                                                default:
                                                    value = "İşlem Tipi:" + value;
                                                    break;
                                            }
                                        }
                                    }

                                    if (str.Contains("DFEE06"))
                                    {
                                        int dfEENoIndex = str.IndexOf("DFEE06");
                                        if (dfEENoIndex > 0)
                                        {
                                            // The acquirer value is stored as raw hex, without
                                            // ASCII decoding.
                                            var lenHex = str.Substring(dfEENoIndex + 6, 2);
                                            string value = str.Substring(dfEENoIndex + 6 + 2, int.Parse(lenHex) * 2); //dfee nosunun içindeki değerin hex hali
                                            PaymentModel.AcquirerId = value;
                                        }
                                    }


                                    if (str.Contains("DFEE07"))
                                    {
                                        int dfEENoIndex = str.IndexOf("DFEE07");
                                        if (dfEENoIndex > 0)
                                        {
                                            var lenHex = str.Substring(dfEENoIndex + 6, 2);
                                            string value = str.Substring(dfEENoIndex + 6 + 2, int.Parse(lenHex) * 2); //dfee nosunun içindeki değerin hex hali
                                        }
                                    }


                                    if (str.Contains("DFEE08"))
                                    {
                                        int dfEENoIndex = str.IndexOf("DFEE08");
                                        if (dfEENoIndex > 0)
                                        {
                                            var lenHex = str.Substring(dfEENoIndex + 6, 2);
                                            // Here the length is parsed as base-16: "0A" gives 10
                                            // bytes, that is 20 hex characters. The merchant id is
                                            // then decoded from ASCII.
                                            Int32 lenInt = Convert.ToInt32(lenHex, 16);
                                            string value = str.Substring(dfEENoIndex + 6 + 2, int.Parse(lenInt.ToString()) * 2); //dfee nosunun içindeki değerin ascii hali
                                            value = Translate.HexToAscii(value);
                                            PaymentModel.MerchantId = value;
                                        }
                                    }


                                    if (str.Contains("DFEE09"))
                                    {
                                        int dfEENoIndex = str.IndexOf("DFEE09");
                                        if (dfEENoIndex > 0)
                                        {
                                            // The terminal id is ASCII and uses the decimal
                                            // reading of the length field.
                                            var lenHex = str.Substring(dfEENoIndex + 6, 2);
                                            string value = str.Substring(dfEENoIndex + 6 + 2, int.Parse(lenHex) * 2); //dfee nosunun içindeki değerin ascii hali
                                            value = Translate.HexToAscii(value);
                                            PaymentModel.TerminalId = value;
                                        }
                                    }


                                    if (str.Contains("DFEE0A"))
                                    {
                                        int dfEENoIndex = str.IndexOf("DFEE0A");
                                        if (dfEENoIndex > 0)
                                        {
                                            // The batch number is stored as raw hex.
                                            var lenHex = str.Substring(dfEENoIndex + 6, 2);
                                            string value = str.Substring(dfEENoIndex + 6 + 2, int.Parse(lenHex) * 2); //dfee nosunun içindeki değerin hex hali
                                            PaymentModel.BatchNo = value;
                                        }
                                    }


                                    if (str.Contains("DFEE0B"))
                                    {
                                        int dfEENoIndex = str.IndexOf("DFEE0B");
                                        if (dfEENoIndex > 0)
                                        {
                                            var lenHex = str.Substring(dfEENoIndex + 6, 2);
                                            string value = str.Substring(dfEENoIndex + 6 + 2, int.Parse(lenHex) * 2); //dfee nosunun içindeki değerin hex hali
                                            // Kept in the field as well as the model, because the
                                            // 8A7B confirmation below inserts it as #stn.
                                            StanNo = value;
                                            PaymentModel.StanNo = value;
                                        }
                                    }


                                    if (str.Contains("DFEE11"))
                                    {
                                        int dfEENoIndex = str.IndexOf("DFEE11");
                                        if (dfEENoIndex > 0)
                                        {
                                            // Date and time are stored as the hex text received,
                                            // without conversion.
                                            var lenHex = str.Substring(dfEENoIndex + 6, 2);
                                            string value = str.Substring(dfEENoIndex + 6 + 2, int.Parse(lenHex) * 2); //dfee nosunun içindeki değerin hex hali
                                            PaymentModel.Date = value;
                                        }
                                    }

                                    if (str.Contains("DFEE12"))
                                    {
                                        int dfEENoIndex = str.IndexOf("DFEE12");
                                        if (dfEENoIndex > 0)
                                        {
                                            var lenHex = str.Substring(dfEENoIndex + 6, 2);
                                            string value = str.Substring(dfEENoIndex + 6 + 2, int.Parse(lenHex) * 2); //dfee nosunun içindeki değerin hex hali
                                            PaymentModel.Time = value;
                                        }
                                    }


                                    if (str.Contains("DFEE10"))
                                    {
                                        int dfEENoIndex = str.IndexOf("DFEE10");
                                        if (dfEENoIndex > 0)
                                        {
                                            var lenHex = str.Substring(dfEENoIndex + 6, 2);
                                            // The card value uses a hex length and is decoded from
                                            // ASCII before it is stored.
                                            Int32 lenInt = Convert.ToInt32(lenHex, 16);
                                            string value = str.Substring(dfEENoIndex + 6 + 2, int.Parse(lenInt.ToString()) * 2); //dfee nosunun içindeki değerin ascii hali
                                            value = Translate.HexToAscii(value);
                                            PaymentModel.Card = value;
                                        }
                                    }


                                    if (str.Contains("DFEE30"))
                                    {
                                        int dfEENoIndex = str.IndexOf("DFEE30");
                                        if (dfEENoIndex > 0)
                                        {
                                            var lenHex = str.Substring(dfEENoIndex + 6, 2);
                                            // The reference number uses a hex length and ASCII
                                            // decoding, like the card value.
                                            Int32 lenInt = Convert.ToInt32(lenHex, 16);
                                            string value = str.Substring(dfEENoIndex + 6 + 2, int.Parse(lenInt.ToString()) * 2); //dfee nosunun içindeki değerin ascii hali
                                            value = Translate.HexToAscii(value);
                                            PaymentModel.ReferanceNo = value;
                                        }
                                    }


                                    if (str.Contains("DFEE0F"))
                                    {
                                        int dfEENoIndex = str.IndexOf("DFEE0F");
                                        if (dfEENoIndex > 0)
                                        {
                                            var lenHex = str.Substring(dfEENoIndex + 6, 2); //dfee no'sunun HEX deki değeri
                                            Int32 lenInt = Convert.ToInt32(lenHex, 16);
                                            string value = str.Substring(dfEENoIndex + 6 + 2, int.Parse(lenInt.ToString()) * 2); //dfee nosunun içindeki değerin hex hali

                                            switch (value)
                                            {
                                                case "01":
                                                    value = "Kart Tipi:" + value + " -- Debit Kart";
                                                    break;

                                                case "02":
                                                    value = "Kart Tipi:" + value + " -- Kredi Kartı";
                                                    break;

                                                case "04":
                                                    value = "Kart Tipi:" + value + " -- International Kart";
                                                    break;

                                                case "08":
                                                    value = "Kart Tipi:" + value + " -- Domestic Kart";
                                                    break;

                                                default:
                                                    value = "Kart Tipi:" + value;
                                                    break;
                                            }
                                        }
                                    }


                                    if (str.Contains("DFEE13"))
                                    {
                                        int dfEENoIndex = str.IndexOf("DFEE13");
                                        if (dfEENoIndex > 0)
                                        {
                                            var lenHex = str.Substring(dfEENoIndex + 6, 2); //dfee no'sunun HEX deki değeri
                                            Int32 lenInt = Convert.ToInt32(lenHex, 16);
                                            string value = str.Substring(dfEENoIndex + 6 + 2, int.Parse(lenInt.ToString()) * 2); //dfee nosunun içindeki değerin ascii hali
                                            value = Translate.HexToAscii(value);
                                        }
                                    }

                                    // The terminal gets its ack before any follow-up frame.
                                    // SendAck also waits 300 ms, during which this tick still
                                    // holds the lock.
                                    SendAck();

                                    // A result of 0 confirms the sale with an 8A7B frame that
                                    // carries StanNo; any other value, including the initial -1,
                                    // sends the 8A7E frame instead.
                                    if (ResponseResult == 0)
                                    {
                                        var msg = "0200";
                                        // DFEE0B03 declares a three-byte field, so StanNo is
                                        // expected to be six hex characters. The byte length is
                                        // computed after both replacements, so the length field
                                        // follows the text actually inserted.
                                        var msg_FF8A7B = "544553543030303032363036FF8A7B2EDF820803#siraDFED0602D0D0DFED0703D0D0D0DFED0802D0D0DFEE0A03000004DFEE0B03#stnDFEE06020001";
                                        msg_FF8A7B = msg_FF8A7B.Replace("#sira", this.Counter.ToString().PadLeft(6, '0'));
                                        msg_FF8A7B = msg_FF8A7B.Replace("#stn", StanNo);
                                        // The checksum and the length are both taken from the
                                        // finished body, so their order here does not change the
                                        // frame.
                                        string crc = Crc.Hesapla(msg_FF8A7B);
                                        var lenght_FF8A7B = msg_FF8A7B.Length;
                                        decimal length = Convert.ToDecimal(lenght_FF8A7B) / 2m;
                                        string nLength = Translate.DecimalToHex(length);
                                        msg = msg + nLength + msg_FF8A7B + crc + "03";
                                        // The full outgoing confirmation frame is kept on the
                                        // model so handlers can read it.
                                        PaymentModel.Msg_FF8A7B = msg;
                                        byte[] bytes = Translate.HexToByte(msg);
                                        try
                                        {
                                            this.ClientStream.Write(bytes, 0, bytes.Length);
                                            // Counter advances only when the confirmation is
                                            // written.
                                            this.Counter = checked(this.Counter + 1);
                                        }
                                        catch (IOException ex)
                                        {
                                            this.ExceptionHandler?.Invoke(this, new ExceptionModel
                                            {
                                                Exception = ex.Message
                                            });
                                        }
                                        catch (SystemException ex)
                                        {
                                            this.ExceptionHandler?.Invoke(this, new ExceptionModel
                                            {
                                                Exception = ex.Message
                                            });
                                        }
                                        catch (Exception ex)
                                        {
                                            this.ExceptionHandler?.Invoke(this, new ExceptionModel
                                            {
                                                Exception = ex.Message
                                            });
                                        }
                                    }
                                    else
                                    {
                                        // Here the length is not computed. After #sira becomes six
                                        // digits the body is 96 hex characters, or 48 bytes, which
                                        // is hex 30 and matches the end of this fixed prefix.
                                        // Changing the template means changing the prefix too.
                                        var msg = "020030";
                                        var msg_FF8A7C = "544553543030303032363036FF8A7E20DF820803#siraDFED0602D0D0DFED0703D0D0D0DFED0802D0D0DFEE06020001";
                                        msg_FF8A7C = msg_FF8A7C.Replace("#sira", this.Counter.ToString().PadLeft(6, '0'));
                                        string crc = Crc.Hesapla(msg_FF8A7C);
                                        msg = msg + msg_FF8A7C + crc + "03";

                                        byte[] bytes = Translate.HexToByte(msg);
                                        try
                                        {
                                            this.ClientStream.Write(bytes, 0, bytes.Length);
                                            // A failed write leaves Counter as it was.
                                            this.Counter = checked(this.Counter + 1);
                                        }
                                        catch (IOException ex)
                                        {
                                            this.ExceptionHandler?.Invoke(this, new ExceptionModel
                                            {
                                                Exception = ex.Message
                                            });
                                        }
                                        catch (SystemException ex)
                                        {
                                            this.ExceptionHandler?.Invoke(this, new ExceptionModel
                                            {
                                                Exception = ex.Message
                                            });
                                        }
                                    }
                                }
                                else
                                if (str.Contains("FF8E7B"))
                                {
                                    //8A7B komutu ile gönderdiğimiz datalara cihaz tarafından gelen karşılık data.
                                    if (str.Contains("DF8208"))
                                    {
                                        int dfEENoIndex = str.IndexOf("DF8208");
                                        if (dfEENoIndex > 0)
                                        {
                                            // In FF8E7B replies every length is read as base-16.
                                            var lenHex = str.Substring(dfEENoIndex + 6, 2); //dfee no'sunun HEX deki değeri
                                            var lenInt = Convert.ToInt32(lenHex, 16);
                                            string value = str.Substring(dfEENoIndex + 6 + 2, int.Parse(lenInt.ToString()) * 2); //dfee nosunun içindeki değerin hex hali
                                                                                                                                 //HEX dir.dönüştürmeye gerek kalınmadı.
                                        }
                                    }


                                    if (str.Contains("DFEE29"))
                                    {
                                        int dfEENoIndex = str.IndexOf("DFEE29");
                                        if (dfEENoIndex > 0)
                                        {
                                            var lenHex = str.Substring(dfEENoIndex + 6, 2); //dfee no'sunun HEX deki değeri
                                            var lenInt = Convert.ToInt32(lenHex, 16);
                                            // The value is hex text parsed as decimal digits: "00"
                                            // gives 0 and "32" gives 32, not 0x32.
                                            string value = str.Substring(dfEENoIndex + 6 + 2, int.Parse(lenInt.ToString()) * 2); //dfee nosunun içindeki değerin hex hali
                                            // The whole reply string is kept on the model next to
                                            // the parsed code.
                                            PaymentModel.Msg_DFEE29 = str;
                                            PaymentModel.PayResult = int.Parse(value);
                                            string hataAciklamasi = "Dahili Hata Kodu:";
                                            switch (PaymentModel.PayResult)
                                            {
                                                case 0:
                                                    hataAciklamasi = hataAciklamasi + PaymentModel.PayResult + " -- Başarılı";
                                                    break;
                                                case 10:
                                                    hataAciklamasi = hataAciklamasi + PaymentModel.PayResult + " -- Bağlantı Kurulamadı";
                                                    break;
                                                case 20:
                                                    hataAciklamasi = hataAciklamasi + PaymentModel.PayResult + " -- Günsonu Yapılmalı";
                                                    break;
                                                case 21:
                                                    hataAciklamasi = hataAciklamasi + PaymentModel.PayResult + " -- Günsonu Hatalı";
                                                    break;
                                                case 30:
                                                    hataAciklamasi = hataAciklamasi + PaymentModel.PayResult + " -- Terminal Keyleri Yüklenmeli";
                                                    break;
                                                case 31:
                                                    hataAciklamasi = hataAciklamasi + PaymentModel.PayResult + " -- Terminal Kurulum Yapılmalı";
                                                    break;
                                                case 32:
                                                    hataAciklamasi = hataAciklamasi + PaymentModel.PayResult + " -- Terminal Key Exchange Yapılmalı";
                                                    break;
                                                case 33:
                                                    hataAciklamasi = hataAciklamasi + PaymentModel.PayResult + " -- Terminal Parametre Yüklenmeli / Güncellenmeli";
                                                    break;
                                                case 40:
                                                    hataAciklamasi = hataAciklamasi + PaymentModel.PayResult + " -- İşlem Batch İçerisinde Yok";
                                                    break;
                                                case 41:
                                                    hataAciklamasi = hataAciklamasi + PaymentModel.PayResult + " -- İşlem Batche Kaydedilemedi";
                                                    break;
                                                case 42:
                                                    hataAciklamasi = hataAciklamasi + PaymentModel.PayResult + " -- İşlem Batch İçerisinde Var Ancak Slip Verilemiyor";
                                                    break;
                                                case 50:
                                                    hataAciklamasi = hataAciklamasi + PaymentModel.PayResult + " -- Kullanıcı Kesti";
                                                    break;
                                                case 60:
                                                    hataAciklamasi = hataAciklamasi + PaymentModel.PayResult + " -- BKM ID Bulunamadı";
                                                    break;
                                                default:
                                                    hataAciklamasi = hataAciklamasi + PaymentModel.PayResult;
                                                    break;
                                            }
                                            // Only code 0 counts as success; every other code,
                                            // listed above or not, sets IsSuccess to false.
                                            if (PaymentModel.PayResult == 0)
                                                PaymentModel.IsSuccess = true;
                                            else
                                                PaymentModel.IsSuccess = false;

                                            // The handler runs synchronously on this timer thread
                                            // while the lock is held, so a slow handler delays the
                                            // ack and the 8A7E frame below.
                                            PaymentHandler?.Invoke(this, PaymentModel);
                                        }
                                    }

                                    // The ack and the 8A7E frame are sent for every FF8E7B reply,
                                    // whether or not DFEE29 was found.
                                    SendAck();

                                    // This is the same fixed-length frame as the sale-failure
                                    // branch: 48 bytes of body, declared by the "30" in the
                                    // prefix.
                                    var msg = "020030";
                                    var msg_FF8A7C = "544553543030303032363036FF8A7E20DF820803#siraDFED0602D0D0DFED0703D0D0D0DFED0802D0D0DFEE06020001";
                                    msg_FF8A7C = msg_FF8A7C.Replace("#sira", this.Counter.ToString().PadLeft(6, '0'));
                                    string crc = Crc.Hesapla(msg_FF8A7C);
                                    msg = msg + msg_FF8A7C + crc + "03";
                                    byte[] bytes = Translate.HexToByte(msg);
                                    try
                                    {
                                        this.ClientStream.Write(bytes, 0, bytes.Length);
                                        this.Counter = checked(this.Counter + 1);
                                    }
                                    catch (IOException ex)
                                    {
                                        this.ExceptionHandler?.Invoke(this, new ExceptionModel
                                        {
                                            Exception = ex.Message
                                        });
                                    }
                                    catch (SystemException ex)
                                    {
                                        this.ExceptionHandler?.Invoke(this, new ExceptionModel
                                        {
                                            Exception = ex.Message
                                        });
                                    }
                                    catch (Exception ex)
                                    {
                                        this.ExceptionHandler?.Invoke(this, new ExceptionModel
                                        {
                                            Exception = ex.Message
                                        });
                                    }
                                }
                                else if (!str.Contains("FF8E7E"))
                                {
                                    // Replies containing FF8E7E never reach this point, so they
                                    // get neither parsing nor an ack. Among the remaining replies,
                                    // only those with FF8E75 are handled, and without any ack.
                                    if (str.Contains("FF8E75"))
                                    {
                                        //8A75 komutu ile cihaza post ettiğimiz gün sonu mesajına cevap veriyor
                                        if (str.Contains("DF8208"))
                                        {
                                            int dfEENoIndex = str.IndexOf("DF8208");
                                            if (dfEENoIndex > 0)
                                            {
                                                var lenHex = str.Substring(dfEENoIndex + 6, 2); //dfee no'sunun HEX deki değeri
                                                var lenInt = Convert.ToInt32(lenHex, 16);
                                                string value = str.Substring(dfEENoIndex + 6 + 2, int.Parse(lenInt.ToString()) * 2); //dfee nosunun içindeki değerin hex hali
                                            }
                                        }

                                        // An end of day counts as completed only when DFED0D has a
                                        // non-zero length.
                                        if (str.Contains("DFED0D"))
                                        {

                                            int dfEENoIndex = str.IndexOf("DFED0D");
                                            if (dfEENoIndex > 0)
                                            {
                                                var lenHex = str.Substring(dfEENoIndex + 6, 2); //dfee no'sunun HEX deki değeri
                                                var lenInt = Convert.ToInt32(lenHex, 16);
                                                if (lenInt > 0)
                                                {
                                                    // Reading starts 4 characters past the start of the
                                                    // value: 30 hex characters (15 bytes), then the next
                                                    // 16 (8 bytes). If the reply is shorter, Substring
                                                    // throws before the completion flag below is set.
                                                    string vifDate = Translate.HexToAscii(str.Substring(dfEENoIndex + 12, 30));
                                                    string idkeyCheckSum = Translate.HexToAscii(str.Substring(dfEENoIndex + 12 + 15 * 2, 16));
                                                    // Sets a flag on the CreditCardManager singleton;
                                                    // this class never clears it.
                                                    CreditCardManager.Instance.EndOfDayComplated = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Malformed lengths, short frames and non-numeric values all land here. Fields
                    // parsed before the failure stay in PaymentModel, and no ack or follow-up is
                    // sent for that frame.
                    this.ExceptionHandler?.Invoke(this, new ExceptionModel
                    {
                        Exception = ex.Message
                    });
                }
                finally
                {
                    // Reached on every path after TryEnter succeeded, so the next tick can read
                    // again.
                    Monitor.Exit(this.Receiving);
                }
            }
        }

        /// <summary>
        /// Writes a single unframed 06 byte. Unlike the other writers, it does not advance Counter.
        /// </summary>
        private void SendAck()
        {
            // The 300 ms pause runs inside the tick that holds the lock, so overlapping ticks skip
            // reading during it.
            Thread.Sleep(300);
            var ackMessage = "06";

            byte[] bytes = Translate.HexToByte(ackMessage);
            try
            {
                ClientStream.Write(bytes, 0, bytes.Length);
            }
            catch (Exception ex)
            {
                ExceptionHandler?.Invoke(this, new ExceptionModel { Exception = ex.Message });
            }
        }
    }
}
