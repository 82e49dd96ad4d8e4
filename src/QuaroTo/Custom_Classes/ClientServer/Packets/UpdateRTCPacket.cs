/*
 * Sends "RT" alone or, after setData, followed by a given date and time; any reply chunk completes
 * the packet.
 */
using System;
using System.Threading;

namespace QuaroTo.Custom_Classes.ClientServer.Packets
{
    class UpdateRTCPacket : IPacket
    {
        public UpdateRTCPacket() : base()
        {
            request = "RT";
        }

        override public void setData(params object[] data)
        {
            DateTime dt = Convert.ToDateTime(data[0]);
            // Adds two-digit day, month and year, then 24-hour hour, minute and second, all
            // separated by commas.
            request = "RT" + dt.ToString("dd,MM,yy,HH,mm,ss");
            Logger.Debug(request);
        }

        public override void parse(byte[] bytes, ref AutoResetEvent packetComplete)
        {
            base.parse(bytes, ref packetComplete);
            packetComplete.Set();
            executeCallback();
        }

    }
}
