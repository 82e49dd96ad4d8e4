/*
 * Drives connections to a device built from a JSON description, whose port name is Link, through
 * the one main window that all tests share. Each test starts a device, calls TestApp.Connect and
 * polls with TestApp.WaitFor because the replies arrive asynchronously. It then checks the
 * connection dashboard, the stored connection rows, a live reading or the records dashboard's
 * synchronize list. SerialDataProcessor, SQLiteAcces and the form are shared, so a test tells its
 * own results apart only by its random machine id.
 */
using System;
using System.Collections;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using GalroNex.Designs.UserControls;
using QuaroTo.Custom_Classes;
using QuaroTo.Custom_Classes.ClientServer.Packets;
using QuaroTo.Custom_Classes.Exports.Serializable;
using QuaroTo.Custom_Classes.DeviceSetup;
using QuaroTo.Custom_Classes.SQL;
using QuaroTo.Custom_Classes.Support;
using GalroNex.Custom_Classes;
using Xunit;

namespace GalroNex.Tests
{
    public class ConnectionTests
    {
        /// <summary>
        /// Six random hex digits keep this instance's id distinct, so another test's device cannot
        /// satisfy the newest-row and dashboard checks.
        /// </summary>
        private readonly string machineId = "GX-" + Guid.NewGuid().ToString("N").Substring(0, 6);
        private readonly ConnectionDash dash = TestApp.Form.GetConnectionDash();

        private Device startDevice()
        {
            return new Device("{\"id\": \"" + machineId + "\", \"serial\": \"S-" + machineId + "\", \"live\": [18.25], \"sessions\": ["
                + "{\"start\": \"2024-03-05 10:30:00\", \"interval\": 5, \"temps\": [20.0, 20.5]},"
                + "{\"start\": \"2024-03-06 08:00:00\", \"interval\": 10, \"page\": 3, \"temps\": [19.0]}]}");
        }

        [Fact]
        public void ConnectingShowsTheDeviceAndTheNextStartReconnects()
        {
            using (Device device = startDevice())
            {
                TestApp.Connect(device.Link);
                Assert.True(TestApp.WaitFor(() => dash.getConnectedMachineId() == machineId && dash.getConnectedSerialCode() == "S-" + machineId));
                Assert.True(TestApp.WaitFor(() => SQLiteAcces<ConnectionInformation>.Instance.LoadData().Last().MachineID == machineId));
                Assert.Equal(device.Link, SQLiteAcces<ConnectionInformation>.Instance.LoadData().Last().ComPort);

                // The next start reconnects while the records overview is the open view.
                TestApp.Ui(() => TestApp.Find<Button>(dash, "disconnect").PerformClick());
                // The click runs synchronously on the UI thread, so the port is already closed
                // here.
                Assert.False(SerialDataProcessor.GetInstance().isConnected);
                TestApp.Ui(() =>
                {
                    // Opening the overview first makes the reconnect happen while the connection
                    // dashboard is hidden.
                    TestApp.Find<Button>(TestApp.Form, "overview").PerformClick();
                    dash.connectLast();
                });
                // connectLast opens the port before it returns, while the success notification,
                // which also names the machine id, is polled.
                Assert.True(SerialDataProcessor.GetInstance().isConnected);
                Assert.True(TestApp.WaitFor(() => TestApp.Notification() == string.Format(ApplicationLanguage.CONNECTION_SUCCESS, device.Link, machineId)));
            }
        }

        [Fact]
        public void LiveDataPacketReturnsTheDeviceTemperature()
        {
            using (Device device = startDevice())
            {
                TestApp.Connect(device.Link);
                Assert.True(TestApp.WaitFor(() => dash.getConnectedMachineId() == machineId));
                // NaN is unequal to every value, so the wait cannot succeed before the callback
                // runs.
                float temperature = float.NaN;
                // The ASCII reply is parsed with the invariant culture so its decimal point reads
                // the same under any system locale.
                OBBENIAEnvironment.Instance.getRequestHandler().request(new LiveDataPacket().setCallback(data =>
                    temperature = float.Parse(Encoding.ASCII.GetString(data).Trim(), System.Globalization.CultureInfo.InvariantCulture)));
                Assert.True(TestApp.WaitFor(() => temperature == 18.25f));
            }
        }

        private readonly RecordsDash records = TestApp.Form.GetRecordsManager();

        /// <summary>
        /// Connects to the device and presses Synchronize; true once the button is enabled again
        /// with the given number of sessions listed.
        /// </summary>
        private bool synchronize(Device device, int listed)
        {
            TestApp.Connect(device.Link);
            Assert.True(TestApp.WaitFor(() => dash.getConnectedMachineId() == machineId));
            TestApp.Ui(() =>
            {
                TestApp.Find<Button>(TestApp.Form, "overview").PerformClick();
                TestApp.Find<Button>(records, "requestFromMachine").PerformClick();
            });
            // Waiting for both the re-enabled button and the item count avoids reading a
            // half-filled list; on timeout the result is false.
            return TestApp.WaitFor(() => TestApp.Find<Button>(records, "requestFromMachine").Enabled && machineList().Items.Count == listed);
        }

        private ListView machineList()
        {
            return TestApp.Find<ListView>(records, "machine_list");
        }

        [Fact]
        public void SynchronizeListsTheDeviceSessions()
        {
            using (Device device = startDevice())
            {
                Assert.True(synchronize(device, 2));
                // Rows show the start as dd/MM/yyyy HH:mm and the interval in parentheses, in the
                // device's session order.
                Assert.Equal(new[] { "05/03/2024 10:30 (5)", "06/03/2024 08:00 (10)" }, TestApp.Ui(() => machineList().Items.Cast<ListViewItem>().Select(i => i.Text).ToArray()));
                // The private sessionBySessionId dictionary is read by reflection; its entry under
                // key 1 must have EndPage 2.
                var sessions = (IDictionary)typeof(RecordsDash).GetField("sessionBySessionId", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(records);
                Assert.Equal(2, ((SessionInformation)sessions[1]).EndPage);
            }
        }

        [Fact]
        public void SynchronizeGoesOnPastASessionWithoutAPageNumber()
        {
            // 101 sessions, the interval of each being its number; session 1 answers no number.
            string stored = string.Join(",", Enumerable.Range(1, 101).Select(i => "{\"start\": \"2024-03-05 10:30:00\", \"interval\": " + i + ", \"temps\": []}"));
            using (Device device = new Device("{\"id\": \"" + machineId + "\", \"replies\": {\"LS1\": \"none\"}, \"sessions\": [" + stored + "]}"))
            {
                // 100 of the 101 sessions are listed, so synchronizing goes on past the one
                // without a number instead of stopping.
                Assert.True(synchronize(device, 100));
                // Each row opens the session it shows.
                TestApp.Ui(() =>
                {
                    // Tag holds the session number, which here equals that session's interval, so
                    // each row's text must match its tag.
                    foreach (ListViewItem item in machineList().Items)
                        Assert.Equal("05/03/2024 10:30 (" + item.Tag + ")", item.Text);
                });
                // The maximum follows the device's session count of 101, the unlisted session
                // included.
                Assert.Equal(101, TestApp.Find<ProgressBar>(records, "synchronizeProgressBar").Maximum);
            }
        }

        [Fact]
        public void SynchronizeEndsWhenTheDeviceGivesNoSessionCount()
        {
            // With LS mapped to null the device gives no session count, and synchronize must still
            // re-enable the button with nothing listed.
            using (Device device = new Device("{\"id\": \"" + machineId + "\", \"replies\": {\"LS\": null}}"))
                Assert.True(synchronize(device, 0));
        }

        [Fact]
        public void APortThatCannotBeOpenedIsReported()
        {
            SerialPort port = new SerialPort();
            TestApp.Ui(() => Assert.False(SerialDataProcessor.GetInstance().connect(ref port, "/nonexistent/tty", "57600", "8", "One", "None")));
            Assert.False(SerialDataProcessor.GetInstance().isConnected);
            // The failure notice is read without waiting, so connect sets it before returning.
            Assert.Equal(string.Format(ApplicationLanguage.COMPORT_CONNECTION_FAILED, "/nonexistent/tty"), TestApp.Notification());
        }
    }
}
