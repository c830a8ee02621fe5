using Sunshine_v5.Utilities.Hugin;
using System.Net.Sockets;
using System.Text;
using Tests;
using Xunit;

namespace Kiosk.Tests
{
    public class CardTerminalTests
    {
        /// <summary>
        /// The kiosk's card terminal link (T300), as CreditCardManager drives it: the terminal
        /// connects to the kiosk's loopback port, gets end of day, then the sale request carries the
        /// price in minor units in its six-byte amount field.
        /// </summary>
        [Fact]
        public void Payment_sends_the_price_in_minor_units()
        {
            int port = SqlServerStandIn.FreePort();
            var link = new T300();
            link.Connect(port.ToString());
            using (var terminal = new TcpClient("127.0.0.1", port))
            {
                var stream = terminal.GetStream();
                stream.ReadTimeout = 10000;
                Assert.Contains("FF8A75", ReadUntil(stream, "FF8A75"));

                link.Payment(15.5m.ToString());

                Assert.Contains("DFEE0E06000000001550DFEE0D", ReadUntil(stream, "DFEE0D"));
            }
            link.Disconnect();
        }

        /// <summary>The bytes the terminal receives, as hex, until the given tag has come.</summary>
        static string ReadUntil(NetworkStream stream, string tag)
        {
            var hex = new StringBuilder();
            var buffer = new byte[2048];
            while (!hex.ToString().Contains(tag))
            {
                int count = stream.Read(buffer, 0, buffer.Length);
                Assert.True(count > 0);
                for (int i = 0; i < count; i++)
                    hex.Append(buffer[i].ToString("X2"));
            }
            return hex.ToString();
        }
    }
}
