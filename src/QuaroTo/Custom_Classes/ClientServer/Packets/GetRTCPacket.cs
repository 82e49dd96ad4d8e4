/*
 * Sends "RT" with the default 2000 ms timeout and completes once at least 15 bytes have gathered.
 * It then hands those bytes to the callback.
 */
using System.Threading;

namespace QuaroTo.Custom_Classes.ClientServer.Packets
{
    class GetRTCPacket : IPacket
    {
        public GetRTCPacket() : base()
        {
            request = "RT";
        }

        public override void parse(byte[] bytes, ref AutoResetEvent packetComplete)
        {
            base.parse(bytes, ref packetComplete);
            if (data.Length < 15) return;
            packetComplete.Set();
            executeCallback();
        }

    }
}
