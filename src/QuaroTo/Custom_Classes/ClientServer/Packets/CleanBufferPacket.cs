/*
 * Sends "0A" with a short 100 ms timeout and completes on the first chunk that arrives, whatever
 * that chunk holds.
 */
using System.Threading;

namespace QuaroTo.Custom_Classes.ClientServer.Packets
{
    class CleanBufferPacket : IPacket
    {
        public CleanBufferPacket() : base()
        {
            request = "0A";
            timeout = 100;
        }

        public override void parse(byte[] bytes, ref AutoResetEvent packetComplete)
        {
            base.parse(bytes, ref packetComplete);

            packetComplete.Set();
            executeCallback();
        }

    }
}
