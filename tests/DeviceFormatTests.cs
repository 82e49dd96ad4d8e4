/*
 * Checks how raw device bytes decode into temperatures and session start times, when each packet
 * treats a streamed reply as complete, and how requests and helper strings are formatted. The
 * parse helper feeds a packet its chunks one by one, asserting its handle stays unset until the
 * last, and returns the bytes its callback delivered.
 */
using System;
using System.Text;
using System.Threading;
using QuaroTo.Custom_Classes;
using QuaroTo.Custom_Classes.ClientServer;
using QuaroTo.Custom_Classes.ClientServer.Packets;
using QuaroTo.Custom_Classes.Factory;
using Xunit;

namespace GalroNex.Tests
{
    /// <summary>
    /// What the device sends and is sent: readings, session headers and the packets' replies.
    /// </summary>
    public class DeviceFormatTests
    {
        [Theory]
        [InlineData(new byte[] { 0x10, 0x07, 0xE9, 0x00 }, 20.25f)]
        // Bit 3 of the first byte marks a negative reading, stored inverted.
        [InlineData(new byte[] { 0x1F, 0xFD, 0xF2, 0xFF }, -5.25f)]
        public void ByteToTemperatureReadsAReading(byte[] reading, float expected)
        {
            Assert.Equal(expected, TemperatureFactory.ByteToTemperature(reading));
        }

        [Fact]
        public void CalculateTempReadsTheSevenNibblesAfterALeading1()
        {
            SerialDataProcessor processor = SerialDataProcessor.GetInstance();
            // Only a leading nibble of 1 is decoded: the same bytes led by 0x20 give 0.
            Assert.Equal(21.53f, processor.CalculateTemp(new byte[] { 0x10, 0x08, 0x69, 0x00 }));
            Assert.Equal(0f, processor.CalculateTemp(new byte[] { 0x20, 0x08, 0x69, 0x00 }));
        }

        [Fact]
        public void HeaderProcessorReadsTheIntervalAndTheBcdDate()
        {
            // The first byte is the interval in plain binary (0x0A is 10); each later byte reads
            // as two decimal digits: 0x24 is year 24, so 2024, then month 03, day 06 and 08:15:59.
            DateTime start = SerialDataProcessor.GetInstance().HeaderProcessor(new byte[] { 0x0A, 0x24, 0x03, 0x06, 0x08, 0x15, 0x59 }, out int interval);
            Assert.Equal(10, interval);
            Assert.Equal(new DateTime(2024, 3, 6, 8, 15, 59), start);
        }

        /// <summary>
        /// The packet sets the AutoResetEvent once its reply is complete, and WaitOne(0) polls it
        /// without blocking; the callback may run on another thread, so the ManualResetEvent is
        /// awaited for up to 5 s.
        /// </summary>
        private static byte[] parse(IPacket packet, AutoResetEvent handle, ManualResetEvent called, params byte[][] chunks)
        {
            byte[] data = null;
            packet.setCallback(bytes =>
            {
                data = bytes;
                called.Set();
            });
            foreach (byte[] chunk in chunks)
            {
                Assert.False(handle.WaitOne(0));
                packet.parse(chunk, ref handle);
            }
            Assert.True(handle.WaitOne(0));
            Assert.True(called.WaitOne(5000));
            return data;
        }

        [Fact]
        public void LiveDataPacketCompletesOnTheClosingNewline()
        {
            // The reply completes only with the chunk holding the newline, and the result is both
            // chunks joined.
            byte[] data = parse(new LiveDataPacket(), new AutoResetEvent(false), new ManualResetEvent(false),
                Encoding.ASCII.GetBytes("21."), Encoding.ASCII.GetBytes("500\n"));
            Assert.Equal("21.500\n", Encoding.ASCII.GetString(data));
        }

        [Fact]
        public void GetPagePacketCompletesOn256Bytes()
        {
            // 100 and 155 make 255 bytes, one short of 256, so only the last single byte completes
            // it.
            byte[] data = parse(new GetPagePacket(), new AutoResetEvent(false), new ManualResetEvent(false),
                new byte[100], new byte[155], new byte[1]);
            Assert.Equal(256, data.Length);
        }

        [Fact]
        public void PageRepliesCompleteOnlyOnTheirClosingNewline()
        {
            byte[] data = parse(new GetStartPagePacket(), new AutoResetEvent(false), new ManualResetEvent(false),
                Encoding.ASCII.GetBytes("1"), Encoding.ASCII.GetBytes("2"), Encoding.ASCII.GetBytes("0\n"));
            Assert.Equal("120\n", Encoding.ASCII.GetString(data));

            // RecordPacket waits the same way, and rejects a reply that is no number.
            AutoResetEvent handle = new AutoResetEvent(false);
            IPacket split = new RecordPacket();
            split.setData(1);
            split.parse(Encoding.ASCII.GetBytes("5"), ref handle);
            IPacket text = new RecordPacket();
            text.setData(1);
            text.parse(Encoding.ASCII.GetBytes("page\n"), ref handle);
            // One handle serves both packets, so this check shows that neither the unfinished "5"
            // nor the text reply set it.
            Assert.False(handle.WaitOne(0));
        }

        [Fact]
        public void UpdateRtcPacketSendsTheDateAsTwoDigitFields()
        {
            UpdateRTCPacket packet = new UpdateRTCPacket();
            packet.setData(new DateTime(2024, 3, 5, 9, 4, 7));
            // Day, month, two-digit year, hour, minute and second follow RT, each zero-padded,
            // then a newline.
            Assert.Equal("RT05,03,24,09,04,07\n", Encoding.ASCII.GetString(packet.getRequest()));
        }

        [Fact]
        public void HexToByteArrayReadsTwoDigitsPerByte()
        {
            Assert.Equal(new byte[] { 0x0A, 0xFF, 0x10 }, StringFactory.HexToByteArray("0aFF10"));
        }

        [Fact]
        public void SplitOnWholeScentensWrapsBetweenWords()
        {
            string nl = Environment.NewLine;
            // At width 4, "abcd" fills a line and "ef ghi" would take 6, so it wraps; at width 5,
            // "ab cde" would take 6, "f" fills "cde f", and the long word's rest is cut into
            // "ghijk" and "l".
            Assert.Equal("abcd" + nl + "ef" + nl + "ghi", StringFactory.SplitOnWholeScentens("abcd ef ghi", 4));
            // No line passes the width, joining spaces counted, also where a long word is cut.
            Assert.Equal("ab" + nl + "cde f" + nl + "ghijk" + nl + "l", StringFactory.SplitOnWholeScentens("ab cde fghijkl", 5));
        }
    }
}
