/*
 * Queues packets on the shared RequestHandler against a connected device and logs each callback as
 * its name plus its reply. It checks that replies come back in request order. It also checks that
 * a packet the device never answers ends through its timeout callback without holding up the next
 * ones, and that a reply nobody waits for is dropped.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GalroNex.Custom_Classes;
using QuaroTo.Custom_Classes;
using QuaroTo.Custom_Classes.ClientServer;
using QuaroTo.Custom_Classes.ClientServer.Packets;
using Xunit;

namespace GalroNex.Tests
{
    /// <summary>
    /// The program's request handler against the device stand-in.
    /// </summary>
    public class RequestHandlerTests
    {
        [Fact]
        public void QueuedPacketsAreAnsweredInOrderAndATimeoutDoesNotStopTheNext()
        {
            string id = "RQ-" + Guid.NewGuid().ToString("N").Substring(0, 6);
            using (Device device = new Device("{\"id\": \"" + id + "\", \"serial\": \"SN-" + id + "\", \"live\": [21.5]}"))
            {
                TestApp.Connect(device.Link);
                Assert.True(TestApp.WaitFor(() => SerialDataProcessor.GetInstance().isConnected
                    && TestApp.Form.GetConnectionDash().getConnectedMachineId() == id));

                List<string> answers = new List<string>();
                // note tags a callback with a name; the lock guards the list against callbacks on
                // other threads, and Trim drops the newline and the space left when data is null.
                Func<string, Action<byte[]>> note = name => data =>
                {
                    lock (answers)
                        answers.Add((name + " " + Encoding.ASCII.GetString(data ?? new byte[0])).Trim());
                };
                // The device never answers for session 99, so that packet ends by its timeout.
                IPacket unanswered = new GetStartPagePacket();
                unanswered.setData(99);
                unanswered.setCallback(note("LS")).setTimeoutCallback(note("timeout"));

                RequestHandler handler = OBBENIAEnvironment.Instance.getRequestHandler();
                handler.request(new MachineIdPacket().setCallback(note("ID")));
                handler.request(unanswered);
                handler.request(new SerialCodePacket().setCallback(note("SC")));
                handler.request(new LiveDataPacket().setCallback(note("TV")));

                Assert.True(TestApp.WaitFor(() => { lock (answers) return answers.Count == 4; }));
                // The device reports its live value of 21.5 as "21.500".
                Assert.Equal(new[] { "ID " + id, "timeout", "SC SN-" + id, "TV 21.500" }, answers);

                // A chunk that comes while no packet waits (here a machine id asked past the
                // handler) is dropped, so the next packets still get their own replies.
                TestApp.Form.GetConnectionDash().getSerialPort().Write("ID\n");
                // The pause lets the unasked reply arrive and be dropped before the list is
                // cleared.
                Thread.Sleep(300);
                lock (answers) answers.Clear();
                handler.request(new SerialCodePacket().setCallback(note("SC")));
                handler.request(new LiveDataPacket().setCallback(note("TV")));
                Assert.True(TestApp.WaitFor(() => { lock (answers) return answers.Count == 2; }));
                Assert.Equal(new[] { "SC SN-" + id, "TV 21.500" }, answers);

                // Disconnecting leaves the shared port closed for the next test.
                TestApp.Ui(() => TestApp.Find<Button>(TestApp.Form.GetConnectionDash(), "disconnect").PerformClick());
            }
        }
    }
}
