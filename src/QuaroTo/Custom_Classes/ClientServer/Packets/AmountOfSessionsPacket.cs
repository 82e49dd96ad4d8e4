using System.Threading;

namespace QuaroTo.Custom_Classes.ClientServer.Packets
{
    class AmountOfSessionsPacket : IPacket
    {
        public AmountOfSessionsPacket() : base()
        {
            // Sent without an id. Completes on two bytes ending in a newline within the default
            // 2000 ms.
            request = "LS";
        }

        public override void parse(byte[] bytes, ref AutoResetEvent packetComplete)
        {
            base.parse(bytes, ref packetComplete);
            if (data.Length < 2 || data[data.Length - 1] != '\n') return;
            packetComplete.Set();
            executeCallback();
        }

    }
}
