/*
 * Opens a serial connection to the device through SerialDataProcessor, using either the chosen
 * settings or the stored ones. After a successful connect, a background thread passes incoming
 * bytes to the shared request handler. Two requests then ask the device for its serial code and
 * machine id, and their callbacks fill the labels. The machine id callback replaces the single row
 * in the connection table, which connectLast reads on a later start. connectLast is also where
 * that table is set up and created, before the callback's DELETE and INSERT use it.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GalroNex.Custom_Classes;
using QuaroTo.Custom_Classes.ClientServer.Packets;
using QuaroTo.Custom_Classes.SQL;
using QuaroTo.Custom_Classes.Support;

namespace QuaroTo.Custom_Classes.DeviceSetup
{
    /// <summary>
    /// Port settings, Connect and Disconnect, the status and the device's machine id and serial
    /// code. A connection that the device answers is stored, and the next start tries it again.
    /// </summary>
    internal class ConnectionDash : UserControl
    {
        /// <summary>
        /// Passed by ref to connect and disconnect, so SerialDataProcessor may swap the instance.
        /// readPort and the callbacks read this field, so they see the current port.
        /// </summary>
        private SerialPort port = new SerialPort();
        private string machineId = "";
        private string serialCode = "";
        /// <summary>
        /// Counts connects. Each reader thread keeps the number it started with and stops once this
        /// field moves on. For example, the first connect gives 1; reconnecting makes it 2, so
        /// reader 1 leaves its loop.
        /// </summary>
        private int readerGeneration = 0;

        private ComboBox portBox = new ComboBox { Name = "port", Width = 250 };
        private ComboBox baudRateBox = new ComboBox { Width = 250 };
        private ComboBox dataBitsBox = new ComboBox { Width = 250 };
        private ComboBox stopBitsBox = new ComboBox { Width = 250, DropDownStyle = ComboBoxStyle.DropDownList };
        private ComboBox parityBox = new ComboBox { Width = 250, DropDownStyle = ComboBoxStyle.DropDownList };
        private Button connectButton = new Button { Name = "connect", Text = "Connect", Width = 120 };
        private Button disconnectButton = new Button { Name = "disconnect", Text = "Disconnect", Width = 120 };
        private Label status = new Label { Text = ApplicationLanguage.NOTCONNECTED_STATUS, AutoSize = true };
        private Label machineIdLabel = new Label { AutoSize = true };
        private Label serialCodeLabel = new Label { AutoSize = true };

        public ConnectionDash()
        {
            // The port names are listed once, at construction. The port box is not a DropDownList,
            // so a port added later can still be typed.
            portBox.Items.AddRange(SerialPort.GetPortNames());
            baudRateBox.Items.AddRange(new object[] { "9600", "19200", "38400", "57600", "115200" });
            dataBitsBox.Items.AddRange(new object[] { "5", "6", "7", "8" });
            stopBitsBox.Items.AddRange(Enum.GetNames(typeof(StopBits)));
            parityBox.Items.AddRange(Enum.GetNames(typeof(Parity)));
            showConnection(new ConnectionInformation(""));

            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(20) };
            // Names and controls are paired by index; the empty name labels the button row.
            string[] names = { "Port", "Baud rate", "Data bits", "Stop bits", "Parity", "", "Status", "Machine ID", "Serial code" };
            Control[] controls = { portBox, baudRateBox, dataBitsBox, stopBitsBox, parityBox, new FlowLayoutPanel { AutoSize = true, Controls = { connectButton, disconnectButton } }, status, machineIdLabel, serialCodeLabel };
            for (int i = 0; i < names.Length; i++)
            {
                table.Controls.Add(new Label { Text = names[i], AutoSize = true }, 0, i);
                table.Controls.Add(controls[i], 1, i);
            }
            Controls.Add(table);

            connectButton.Click += (sender, e) =>
            {
                NotificationManager.Instance.SendInfoNotification(string.Format(ApplicationLanguage.CONNECTION_CONNECTING, portBox.Text));
                // Connect receives the box texts as they stand, and onConnected runs only when it
                // reports success.
                if (SerialDataProcessor.GetInstance().connect(ref port, portBox.Text, baudRateBox.Text, dataBitsBox.Text, stopBitsBox.Text, parityBox.Text))
                    onConnected();
            };
            disconnectButton.Click += (sender, e) =>
            {
                NotificationManager.Instance.SendInfoNotification(string.Format(ApplicationLanguage.CONNECTION_TRYING_DISCONNECT, port.PortName));
                if (SerialDataProcessor.GetInstance().disconnect(ref port))
                    NotificationManager.Instance.SendInfoNotification(string.Format(ApplicationLanguage.CONNECTION_DISCONNECTED, port.PortName));
                // The status reads not connected even when disconnect returned false.
                status.Text = ApplicationLanguage.NOTCONNECTED_STATUS;
            };
        }

        public SerialPort getSerialPort() { return port; }
        /// <summary>
        /// Stays empty until the device answers, and disconnecting does not clear it.
        /// </summary>
        public string getConnectedMachineId() { return machineId; }
        public string getConnectedSerialCode() { return serialCode; }

        /// <summary>
        /// Connects with the stored connection, if there is one.
        /// </summary>
        internal void connectLast()
        {
            SQLiteAcces<ConnectionInformation>.Instance.init("connection");
            SQLiteAcces<ConnectionInformation>.Instance.CreateTableIfNotExist("CREATE TABLE IF NOT EXISTS connection (id INTEGER PRIMARY KEY, MachineID TEXT, ComPort TEXT, BaudRate INTEGER, DataBits INTEGER, StopBits TEXT, ParityBits TEXT)");
            // Because the callback deletes before inserting, at most one row is normally present.
            // LastOrDefault takes the last one, or null on an empty table.
            ConnectionInformation last = SQLiteAcces<ConnectionInformation>.Instance.LoadData().LastOrDefault();
            if (last == null)
                return;
            NotificationManager.Instance.SendInfoNotification(ApplicationLanguage.CONNECTION_TRYING);
            // The boxes show the stored settings before connecting, so they reflect the attempt
            // even when it fails.
            showConnection(last);
            if (SerialDataProcessor.GetInstance().connect(ref port, last))
                onConnected();
        }

        private void showConnection(ConnectionInformation connection)
        {
            portBox.Text = connection.ComPort;
            baudRateBox.Text = connection.BaudRate.ToString();
            dataBitsBox.Text = connection.DataBits.ToString();
            stopBitsBox.SelectedItem = connection.StopBits;
            parityBox.SelectedItem = connection.ParityBits;
        }

        /// <summary>
        /// Starts reading the port, then asks the device for its serial code and machine id. The
        /// machine id's answer stores the connection.
        /// </summary>
        private void onConnected()
        {
            status.Text = ApplicationLanguage.CONNECTED_STATUS;
            // Incremented before the new thread starts, so any earlier reader stops at its next
            // check.
            int reading = ++readerGeneration;
            // A background thread, so it does not keep the process alive when the program closes.
            new Thread(() => readPort(reading)) { IsBackground = true }.Start();

            NotificationManager.Instance.SendInfoNotification(ApplicationLanguage.CONNECTION_SERIALID);
            // Sent after the reader is started, so the reply bytes are picked up and passed to the
            // handler.
            OBBENIAEnvironment.Instance.getRequestHandler().request(new SerialCodePacket().setCallback(data =>
            {
                // The reply bytes are read as UTF-8 text with surrounding whitespace removed.
                serialCode = Encoding.UTF8.GetString(data).Trim();
                showOnScreen(serialCodeLabel, serialCode);
            }).setTimeoutCallback(data => NotificationManager.Instance.SendErrorNotification(ApplicationLanguage.CONNECTION_SERIALID_FAILED)));

            NotificationManager.Instance.SendInfoNotification(ApplicationLanguage.CONNECTION_MACHINEID);
            OBBENIAEnvironment.Instance.getRequestHandler().request(new MachineIdPacket().setCallback(data =>
            {
                machineId = Encoding.UTF8.GetString(data).Trim();
                showOnScreen(machineIdLabel, machineId);
                // The row is built from the open port's own values rather than the box texts, with
                // id 0.
                ConnectionInformation connection = new ConnectionInformation(0, machineId, port.PortName, port.BaudRate, port.DataBits, port.StopBits.ToString(), port.Parity.ToString());
                // Deleting first keeps only the newest connection in the table.
                SQLiteAcces<ConnectionInformation>.Instance.Execute("DELETE FROM connection");
                SQLiteAcces<ConnectionInformation>.Instance.InsertData(connection);
                NotificationManager.Instance.SendInfoNotification(string.Format(ApplicationLanguage.CONNECTION_SUCCESS, port.PortName, machineId));
            }).setTimeoutCallback(data => NotificationManager.Instance.SendErrorNotification(string.Format(ApplicationLanguage.CONNECTION_FAILED, port.PortName))));
        }

        /// <summary>
        /// Through the main window, which has a handle even while this view is not shown.
        /// </summary>
        private void showOnScreen(Label label, string text)
        {
            // BeginInvoke queues the label update on the main window's thread and returns without
            // waiting.
            OBBENIAEnvironment.Instance.GetFormManager().BeginInvoke(new MethodInvoker(() => label.Text = text));
        }

        /// <summary>
        /// Mono's SerialPort raises no DataReceived, so waiting bytes are handed to the request
        /// handler from here until the port closes, or is opened again for a later connection.
        /// </summary>
        private void readPort(int reading)
        {
            // Runs until the port closes or a newer connection raises readerGeneration.
            while (port.IsOpen && reading == readerGeneration)
            {
                try
                {
                    // When nothing is waiting, a 5 ms pause keeps the loop from busy spinning.
                    if (port.BytesToRead > 0)
                        OBBENIAEnvironment.Instance.getRequestHandler().received(ref port);
                    else
                        Thread.Sleep(5);
                }
                catch (Exception ex)
                {
                    // The error is logged and the loop goes on after a 5 ms pause, for as long as
                    // its conditions still hold.
                    Logger.Warn("Reading ", port.PortName, ": ", ex.Message);
                    Thread.Sleep(5);
                }
            }
        }
    }
}
