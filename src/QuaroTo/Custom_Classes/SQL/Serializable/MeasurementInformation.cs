/*
 * Holds one measurement: an id, a sampling interval, machine and serial codes, a memo, an
 * operator, a date and time, and a list of temperatures. The date is kept as six integer fields
 * and the temperatures as a float list, and the public Date and RawTemps properties convert these
 * to and from text. The internal DateAndTime and TemperatureData properties expose the parsed
 * forms. Records sort by Id, and ToListViewItem builds a display row whose Tag points back to the
 * record.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GalroNex.Custom_Classes;
using static QuaroTo.Custom_Classes.StringFactory;

namespace QuaroTo.Custom_Classes.SQL.Serializable
{
    [Serializable()]
    internal class MeasurementInformation : IComparable<MeasurementInformation>
    {
        private List<float> _TemperatureData;
        public int _id = -1;
        private String _genId = String.Empty;
        private String _machineId = "UNKNOWN";
        private String _serialCode = "UNKNOWN";
        private String _memo = String.Empty;
        /// <summary>
        /// These defaults make DateAndTime a valid DateTime before any date has been set.
        /// </summary>
        private int _Year = 1970, _Month = 1, _Day = 1, _Hr = 1, _Min = 0, _Sec = 0;
        private int _interval = 1;
        private int _start = 0, _end = 0;
        private String _operator = "";

        public MeasurementInformation() { }

        public MeasurementInformation(int id, int interval, String machineId, String memo, DateTime dateTime, List<float> temps, string oper, string seri)
        {
            Id = id;
            Interval = interval;
            MachineId = machineId;
            Memo = memo;
            DateAndTime = dateTime;
            TemperatureData = temps;
            Operator = oper;
            SerialCode = seri;
        }

        public int Id { get => _id; set => _id = value; }

        public int Interval { get => _interval; set => _interval = value; }

        public String MachineId { get => _machineId; set => _machineId = value; }

        public String Memo { get => _memo; set => _memo = value; }

        public String Date
        {
            get
            {
                // The parts are not zero-padded, so the defaults give "1970/1/1 1:0:0";
                // convertDateTime reads this same form back.
                return $"{_Year}/{_Month}/{_Day} {_Hr}:{_Min}:{_Sec}";
            }
            set
            {
                convertDateTime(value);
            }
        }

        public String RawTemps
        {
            get
            {
                return ListToString(TemperatureData);
            }
            set
            {
                // The setter replaces the whole list with values split on '$'.
                TemperatureData = StringToList<float>(value, '$');
            }
        }

        public string Operator { get => _operator; set => _operator = value; }
        public string SerialCode { get => _serialCode; set => _serialCode = value; }
        internal List<float> TemperatureData { get => _TemperatureData; set => _TemperatureData = value; }
        /// <summary>
        /// Building the DateTime throws ArgumentOutOfRangeException for impossible fields such as
        /// month 13. The setter drops milliseconds and the DateTime kind.
        /// </summary>
        internal DateTime DateAndTime { get => new DateTime(_Year, _Month, _Day, _Hr, _Min, _Sec); set {
                _Year = value.Year; _Month = value.Month; _Day = value.Day; _Hr = value.Hour; _Min = value.Minute; _Sec = value.Second;
            } }
        internal int StartPage { get => _start; }
        internal int EndPage { get => _end; }
        internal string GenId { get => _genId; set => _genId = value; }

        public int CompareTo(MeasurementInformation other)
        {
            // A null record sorts before any other, and records with equal ids compare as equal.
            if (other == null) return 1;
            return Id.CompareTo(other.Id);
        }

        private void convertDateTime(String value)
        {
            // The text needs one space between the date and the time, with at least three '/'
            // parts and three ':' parts. Fewer parts throw IndexOutOfRangeException and
            // non-numeric parts throw FormatException, and the fields are not range-checked here.
            String[] date = value.Split(' ')[0].Split('/');
            String[] time = value.Split(' ')[1].Split(':');
            _Year = int.Parse(date[0]);
            _Month = int.Parse(date[1]);
            _Day = int.Parse(date[2]);
            _Hr = int.Parse(time[0]);
            _Min = int.Parse(time[1]);
            _Sec = int.Parse(time[2]);
        }

        public ListViewItem ToListViewItem(ComponentResourceManager resources)
        {
            ListViewItem item = new ListViewItem();
            item.Text = Id.ToString();
            // The row's Text holds the Id, followed by sub-items in this order: a view marker
            // carrying the viewBtn image, the Id again, the date, the interval, the operator, the
            // memo, and a delete marker carrying the deleteBtn image.
            item.SubItems.Add("vew").Tag = (System.Drawing.Image)resources.GetObject("viewBtn.Image");
            item.SubItems.Add(Id.ToString());
            // Unlike Date, this is zero-padded with the day first.
            item.SubItems.Add(DateAndTime.ToString("dd/MM/yyyy HH:mm:ss"));
            item.SubItems.Add(Interval.ToString());
            item.SubItems.Add(Operator);
            item.SubItems.Add(Memo);
            item.SubItems.Add("del").Tag = (System.Drawing.Image)resources.GetObject("deleteBtn.Image");
            item.Tag = this;
            return item;
        }

    }
}
