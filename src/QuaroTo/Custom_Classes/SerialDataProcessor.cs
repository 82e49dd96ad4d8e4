/*
 * Talks to a device over a SerialPort and turns its replies into temperatures and timestamps.
 * connect opens the port, RequestData sends ASCII commands, disconnect closes it, and isConnected
 * follows each of these. The decoding methods read the shared ResponseData buffer instead of a
 * parameter, so it must hold the reply before they run. ByteReader cuts the reply into an optional
 * header and content, ByteArrToTemperatures turns the content into floats through CalculateTemp,
 * and HeaderProcessor turns a header into an interval and a DateTime.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using GalroNex.Custom_Classes;
using QuaroTo.Custom_Classes.SQL;
using QuaroTo.Custom_Classes.Support;

namespace QuaroTo.Custom_Classes
{
    internal class SerialDataProcessor
    {
        #region vars

        /// <summary>
        /// Every request string is appended here before it is written, even if the write then
        /// fails; nothing in this class removes entries.
        /// </summary>
        public List<string> requestArray = new List<string>();
        public bool newRequest = true;
        /// <summary>
        /// Set true by processLiveData just before it blocks on waitHandle.
        /// </summary>
        public bool enableEvent = false;
        private int TimeOutRequests = 50;
        /// <summary>
        /// True only after Open succeeds; each failed connect and every disconnect sets it false.
        /// </summary>
        public bool isConnected = false;

        #region the one data processor

        /// <summary>
        /// Created on the first GetInstance call; the public constructor can still make separate
        /// instances that do not share this one's state.
        /// </summary>
        private static SerialDataProcessor instance;
        public byte[] prev, curr;

        public Thread t;
        public Thread l;

        /// <summary>
        /// processLiveData calls WaitOne on this, and nothing here creates it, so it must be
        /// assigned before a short packet arrives.
        /// </summary>
        public AutoResetEvent waitHandle;
        public AutoResetEvent waitHandle2;
        public byte[] ResponseData;

        #endregion the one data processor

        #endregion vars

        #region constructor

        public SerialDataProcessor() { }

        public static SerialDataProcessor GetInstance()
        {
            if (instance == null) instance = new SerialDataProcessor();
            return instance;
        }

        #endregion constructor

        #region requester

        public void RequestData(ref SerialPort port, string request)
        {
            try
            {
                // Encodes the text as ASCII plus a newline, so T goes out as 0x54 0x0A.
                byte[] requestBytes = StringFactory.StringToHexCode(request);
                requestArray.Add(request);
                newRequest = true;
                port.Write(requestBytes, 0, requestBytes.Length);
            }
            catch
            {
                NotificationManager.Instance.SendErrorNotification(ApplicationLanguage.REQUESTHANDLER_PACKET_FAILED);
            }
        }

        #endregion requester

        #region Process data

        //Processes the byte data
        private void processLiveData(byte[] bytes)
        {
            // The bytes argument is used only for this length check; once waitHandle is signalled
            // the method goes on and parses ResponseData.
            if (bytes.Length < 7)
            {
                Logger.Warn("Incomplete data recieved");
                enableEvent = true;
                waitHandle.WaitOne();
            }
            // Invariant culture means a dot decimal, so 23.5 parses as 23.5; text that is not a
            // number throws FormatException.
            OBBENIAEnvironment.Instance.GetFormManager().GetLiveSessionManager().AddTemperature(float.Parse(Encoding.ASCII.GetString(ResponseData).Trim(), CultureInfo.InvariantCulture));
            Logger.Info("Processed livedata");
        }

        //Split's the data into separate packets
        private void ByteReader(ref List<KeyValuePair<Packet, byte[]>> list)
        {
            using (var reader = new BinaryReader(new MemoryStream(ResponseData)))
            {

                int contentStart = 0;

                // The first byte renders as 00 only when it is 0x00; an empty ResponseData yields
                // an empty string here, so no header is added.
                if (BitConverter.ToString(reader.ReadBytes(1)).Equals("00"))
                {
                    byte[] headeradatabytes = new byte[7];
                    // The header is bytes 1 to 7 and content starts at byte 8, so a reply starting
                    // with 0x00 needs at least 8 bytes or BlockCopy throws.
                    Buffer.BlockCopy(ResponseData, 1, headeradatabytes, 0, 7);
                    contentStart = 8;
                    list.Add(new KeyValuePair<Packet, byte[]>(Packet.Header, headeradatabytes));
                }

                byte[] contentBytes = new byte[ResponseData.Length - contentStart];
                Buffer.BlockCopy(ResponseData, contentStart, contentBytes, 0, ResponseData.Length - contentStart);
                list.Add(new KeyValuePair<Packet, byte[]>(Packet.Content, contentBytes));
            }
        }

        //Process's all the bytes into a temperatur.
        private List<float> ByteArrToTemperatures(List<KeyValuePair<Packet, byte[]>> byteData)
        {
            List<float> temperatures = new List<float>();

            foreach (KeyValuePair<Packet, byte[]> data in byteData)
            {
                if (data.Key == Packet.Content)
                {
                    using (var temps = new BinaryReader(new MemoryStream(data.Value)))
                    {
                        // Integer division drops trailing bytes: 10 content bytes give two
                        // readings and leave 2 bytes unread.
                        for (int i = 0; i < temps.BaseStream.Length / 4; i++)
                        {
                            temperatures.Add(CalculateTemp(temps.ReadBytes(4)));
                        }
                    }
                }
            }
            // Drops the groups CalculateTemp rejected, and also any reading that really was 0.
            temperatures.RemoveAll(i => i == 0);
            return temperatures;
        }

        //Calculates the temperatur and cut it to a float
        public float CalculateTemp(byte[] data)
        {
            // Four bytes render as 11 characters such as 10-00-64-00. Indexes 2, 5 and 8 are
            // dashes, index 0 must be the digit 1, and the other seven hex digits form the value.
            // Here that gives 0006400 = 25600, and 25600 / 25600 = 1.0.
            string[] chars = BitConverter.ToString(data).SplitInParts(1).ToArray();
            if (chars[0] == "1")
            {
                string str = chars[1] + chars[3] + chars[4] + chars[6] + chars[7] + chars[9] + chars[10];
                int hex = int.Parse(str, NumberStyles.HexNumber);
                return (float)hex / 25600;
            }
            return 0;
        }

        //Process's the Header byte data into a datetime
        public DateTime HeaderProcessor(byte[] data, out int interval)
        {
            // The first byte is read as hex into interval. The rest are read as decimal text of their
            // hex digits, one two-digit field per byte: 05-24-03-15-10-30-45 gives interval 5 and
            // 2024-03-15 10:30:45. A byte with digits A-F throws FormatException.
            string[] strs = BitConverter.ToString(data).Split('-');
            // Needs at least 7 bytes; a field out of range, such as a month byte of 0x13, makes
            // the DateTime constructor throw ArgumentOutOfRangeException.
            interval = int.Parse(strs[0], NumberStyles.HexNumber);
            return new DateTime(2000 + Convert.ToInt32(strs[1]), Convert.ToInt32(strs[2]), Convert.ToInt32(strs[3]), Convert.ToInt32(strs[4]), Convert.ToInt32(strs[5]), Convert.ToInt32(strs[6]));
        }

        #endregion Process data

        #region Connection

        /// <summary>
        /// Connects to a selected com port, ote the connection can vary. So please select your correct information (Stopbits / Parity / Databits)
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        public bool connect(ref SerialPort port, ConnectionInformation connection)
        {
            try
            {
                // Properties set before a failing step keep their new values, because the catch
                // does not restore them.
                port.PortName = connection.ComPort;
                port.BaudRate = connection.BaudRate;
                port.DataBits = connection.DataBits;
                port.StopBits = connection.StopBitsConverted;
                port.Parity = connection.ParityBitsConverted;

                port.Open();
                //Start after connecting
                isConnected = true;
                return true;
            }
            catch (Exception ex)
            {
                disconnect(ref port);
                Logger.Error(ex);
                NotificationManager.Instance.SendErrorNotification(string.Format(ApplicationLanguage.COMPORT_CONNECTION_FAILED, port.PortName));
                isConnected = false;
                return false;
            }
        }

        public bool connect(ref SerialPort port, string comPort, string baudRate, string dataBit, string stopPits, string parityBitys)
        {
            try
            {
                port.PortName = comPort;
                port.BaudRate = Convert.ToInt32(baudRate);
                port.DataBits = Convert.ToInt32(dataBit);
                // Enum.Parse takes member names such as One or None, case-sensitively, or their
                // numeric text; anything else throws and lands in the catch.
                port.StopBits = (StopBits)Enum.Parse(typeof(StopBits), stopPits);
                port.Parity = (Parity)Enum.Parse(typeof(Parity), parityBitys);

                port.Open();
                //Start after connecting
                isConnected = true;
                return true;
            }
            catch
            {
                disconnect(ref port);
                NotificationManager.Instance.SendErrorNotification(string.Format(ApplicationLanguage.COMPORT_CONNECTION_FAILED, port.PortName));
                isConnected = false;
                return false;
            }
        }

        public bool disconnect(ref SerialPort port)
        {
            // isConnected is cleared before the check, so it is false even when the port was
            // already closed; the result is true only if this call closed the port.
            isConnected = false;
            if (port.IsOpen)
            {
                //Close port
                port.Close();
                return true;
            }
            else return false;
        }

        #endregion Connection
    }
}
