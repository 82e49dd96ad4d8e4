/*
 * Sends "ID", allows 5000 ms, and completes on any gathered reply of two bytes or more, handing
 * those bytes to the callback.
 */
using System.Threading;

namespace QuaroTo.Custom_Classes.ClientServer.Packets
{
    class MachineIdPacket : IPacket
    {
        public MachineIdPacket() : base()
        {
            request = "ID";
            timeout = 5000;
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
