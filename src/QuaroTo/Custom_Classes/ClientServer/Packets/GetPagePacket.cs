/*
 * Asks for one page with "FR" followed by the number given to setData, so page 3 sends "FR3". It
 * allows 8000 ms and gathers chunks until at least 256 bytes are held.
 */
using System;
using System.Threading;

namespace QuaroTo.Custom_Classes.ClientServer.Packets
{
    class GetPagePacket : IPacket
    {
        private int page = 0;
        public GetPagePacket() : base()
        {
            timeout = 8000;
        }

        override public void setData(params object[] data)
        {
            page = Convert.ToInt32(data[0]);
            request = "FR" + page;
        }

        public override void parse(byte[] bytes, ref AutoResetEvent packetComplete)
        {
            if (this.data == null)
                this.data = bytes;
            else
            {
                byte[] a = this.data;
                this.data = new byte[bytes.Length + a.Length];
                System.Buffer.BlockCopy(a, 0, this.data, 0, a.Length);
                System.Buffer.BlockCopy(bytes, 0, this.data, a.Length, bytes.Length);
            }
            Logger.Debug("Current length:", this.data.Length);
            // Replies longer than 256 bytes are passed on whole. The callback task starts before
            // the handle is set, and the 10 ms sleep delays the release of the waiting sender.
            if (this.data.Length < 256) return;
            executeCallback();
            Thread.Sleep(10);
            packetComplete.Set();
        }

    }
}
