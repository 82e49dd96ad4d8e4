/*
 * Sends "TV0" with a 950 ms timeout and completes when the gathered bytes end in 0x0A.
 */
using System;
using System.Threading;

namespace QuaroTo.Custom_Classes.ClientServer.Packets
{
    class LiveDataPacket : IPacket
    {
        private bool passedLengthTest = false;
        public LiveDataPacket() : base()
        {
            request = "TV0";
            timeout = 950;
        }

        public override void parse(byte[] bytes, ref AutoResetEvent packetComplete)
        {
            base.parse(bytes, ref packetComplete);
            if (data.Length < 1) return;
            // BitConverter.ToString gives hyphenated hex such as "12-0A", so this holds exactly
            // when the last byte is 0x0A.
            if (!BitConverter.ToString(data).EndsWith("0A")) return;
            packetComplete.Set();
            executeCallback();
        }

    }
}
