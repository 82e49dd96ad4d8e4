/*
 * Stores a serializable session record: an id, a sample interval, a start date and time kept as
 * six int fields, and start and end page numbers. DateAndTime breaks a DateTime into those fields
 * and builds it again at one-second precision. After construction, only EndPage and DateAndTime
 * can be changed.
 */
using System;

namespace QuaroTo.Custom_Classes.Exports.Serializable
{
    [Serializable()]
    class SessionInformation
    {
        /// <summary>
        /// With these defaults, an instance made by the parameterless constructor reports
        /// 1970-01-01 01:00:00.
        /// </summary>
        private int _Year = 1970, _Month = 1, _Day = 1;
        private int _Hr = 1, _Min = 0, _Sec = 0;


        private int _interval = 1;
        /// <summary>
        /// The page numbers and the id stay -1 until a constructor or the EndPage setter assigns
        /// them.
        /// </summary>
        private int _start = -1, _end = -1;
        private int _id = -1;
        public SessionInformation() { }
        public SessionInformation(int id,int interval, DateTime date, int start)
        {
            _id = id;
            _interval = interval;
            DateAndTime = date;
            _start = start;
        }


        /*PROPERTIES*/
        internal DateTime DateAndTime { get {
                // Anything below seconds is dropped, so a value set to 10:15:30.750 reads back as
                // 10:15:30.
                return new DateTime(_Year, _Month, _Day, _Hr, _Min, _Sec);
            }
            set
            {
                _Year = value.Year;
                _Month = value.Month;
                _Day = value.Day;
                _Hr = value.Hour;
                _Min = value.Minute;
                _Sec = value.Second;
            }
        }

        internal int Interval => _interval;

        internal int Id => _id;
        internal int StartPage => _start;
        internal int EndPage { get => _end; set => _end = value; }

        private void convertDateTime(string value)
        {
            // Expects "year/month/day hour:minute:second" with a single space between the two
            // parts. A missing part or a non-numeric field throws.
            string[] date = value.Split(' ')[0].Split('/');
            string[] time = value.Split(' ')[1].Split(':');
            _Year = int.Parse(date[0]);   _Month = int.Parse(date[1]);    _Day = int.Parse(date[2]);
            _Hr = int.Parse(time[0]);     _Min = int.Parse(time[1]);      _Sec = int.Parse(time[2]);
        }
    }
}
