/*
 * Sends "LS" plus an id, expects a newline-ended integer page number, and then chains itself to
 * the next id so that two pages are gathered. Each page is checked against the page stored for the
 * previous id in the request handler's RecordListRegistery and against id minus one. The first
 * accepted page is stored under its id, after which the packet clears its data, moves to id plus
 * one and queues itself again. The second accepted page is only logged.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using GalroNex.Custom_Classes;

namespace QuaroTo.Custom_Classes.ClientServer.Packets
{
    class RecordPacket : IPacket
    {
        private int id = 0;
        private int min = -1;
        private List<int> pages = new List<int>();

        override public void setData(params object[] data)
        {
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
            string received = Encoding.UTF8.GetString(this.data);
            // The page is whole once its closing newline has come, such as "57\n". Text that is
            // not a plain integer is rejected like a page out of range.
            if (!received.EndsWith("\n")) return;
            int pageNr;
            if (!int.TryParse(received, out pageNr))
            {
                Logger.Warn("Page is not a number");
                return;
            }
            Logger.Debug("Received: ", pageNr);
            // A missing entry leaves min at 0 through TryGetValue, not at -1. Example: id 1
            // accepts page 57 and stores it, then id 2 reads 57, so a reply of 40 fails the next
            // test.
            if (this.id > 1)
                OBBENIAEnvironment.Instance.getRequestHandler().RecordListRegistery.TryGetValue(this.id - 1, out this.min);
            // A rejected reply leaves the handle unset, so the sender keeps waiting until more
            // bytes arrive or the timeout fires.
            if (this.min != -1 && pageNr < this.min)
            {
                Logger.Warn("Minimium page requirement not aquired");
            }
            else if (pageNr < this.id - 1)
            {
                Logger.Warn("Page lower then record id");
            }
            else
            {
                pages.Add(pageNr);
                // The handle is set before the packet queues itself again, which frees the
                // processor to send the follow-up request.
                packetComplete.Set();
                if (pages.Count < 2)
                {
                    // Dictionary.Add throws if this id already has an entry.
                    OBBENIAEnvironment.Instance.getRequestHandler().RecordListRegistery.Add(this.id, pageNr);
                    // Data is cleared so the reply to the next id starts from empty, and setData
                    // changes both the id and the request text.
                    data = null;
                    setData(this.id + 1);
                    OBBENIAEnvironment.Instance.getRequestHandler().request(this);
                }
                else
                {
                    Logger.Debug("PROCESS PAGES -> ", pages[0], " <-> ", pages[1]);
                }
            }
        }
    }
}
