/*
 * Sends "LS" followed by the id given to setData, so id 4 sends "LS4". Reply chunks are appended
 * the same way as in the base parse.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace QuaroTo.Custom_Classes.ClientServer.Packets
{
    class GetStartPagePacket : IPacket
    {
        private int id = 0;
        private int min = -1;
        private List<int> pages = new List<int>();

        override public void setData(params object[] data)
        {
            // Convert.ToInt32 accepts an int, another numeric type or numeric text such as "4".
            this.id = Convert.ToInt32(data[0]);
            request = "LS" + id;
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
            // A reply of two or more bytes completes the packet once its closing newline has come.
            if (this.data.Length < 2 || this.data[this.data.Length - 1] != '\n') return;
            // The handle is set before the callback task starts, so the waiting sender may move on
            // before the callback has run.
            packetComplete.Set();
            executeCallback();
        }
    }
}
