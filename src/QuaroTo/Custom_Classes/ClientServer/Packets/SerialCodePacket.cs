/*
 * Sends "SC", allows 2500 ms, and completes on any gathered reply of two bytes or more, handing
 * those bytes to the callback.
 */
using System.Threading;

namespace QuaroTo.Custom_Classes.ClientServer.Packets
{
    class SerialCodePacket : IPacket
    {
        public SerialCodePacket() : base()
        {
            request = "SC";
            timeout = 2500;
        }

        public override void parse(byte[] bytes, ref AutoResetEvent packetComplete)
        {
            base.parse(bytes, ref packetComplete);
            if (data.Length < 2) return;
            packetComplete.Set();
            executeCallback();
        }

    }
}
