/*
 * Stores serializable serial-port settings for a machine, with defaults of 57600 baud, 8 data
 * bits, one stop bit and no parity. Stop bits and parity are kept as strings and parsed into
 * System.IO.Ports enums only when they are read. After construction, only MachineID and SerialCode
 * can be changed.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using QuaroTo.Custom_Classes.DeviceSetup;

namespace QuaroTo.Custom_Classes.SQL
{
    [Serializable()]
    class ConnectionInformation
    {
        private string machineId = "";
        private string port = "";
        private int baudRate = 57600;
        private int dataBits = 8;
        private string stopBits = "One";
        private string parityBits = "None";
        private string serialCode = "";

        public ConnectionInformation(string comPort)
        {
            port = comPort;
        }

        public ConnectionInformation(long id, string MachineID, string ComPort, long BaudRate, long DataBits, string StopBits, string ParityBits)
        {
            machineId = MachineID;
            port = ComPort;
            // The long values are cast to int, so the caller must supply values that fit in an
            // int.
            baudRate = (int)BaudRate;
            dataBits = (int)DataBits;
            stopBits = StopBits;
            parityBits = ParityBits;
        }


        public string MachineID { get => machineId; set => machineId = value; }
        public string ComPort { get => port; }
        public int BaudRate { get => baudRate; }
        public int DataBits { get => dataBits; }
        public string StopBits { get => stopBits; }
        public string ParityBits { get => parityBits; }
        /// <summary>
        /// Enum.Parse is case-sensitive here and needs a name such as "One" or "Two", or a number.
        /// Any other string throws ArgumentException when this property is read.
        /// </summary>
        internal StopBits StopBitsConverted => (StopBits) Enum.Parse(typeof(StopBits),StopBits);
        /// <summary>
        /// Parity accepts "None", "Odd", "Even", "Mark" or "Space". Other strings throw on read.
        /// </summary>
        internal Parity ParityBitsConverted => (Parity) Enum.Parse(typeof(Parity), ParityBits);
        internal string SerialCode { get => serialCode; set => serialCode = value; }
    }
}
