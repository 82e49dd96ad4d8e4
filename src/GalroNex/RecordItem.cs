/*
 * Serializable record holding a timestamp, a sampling interval, a list of temperature readings, a
 * key and optional machine, memo and page-range fields. The timestamp is kept as six separate
 * integer fields: the dateTime property splits a DateTime into them and rebuilds one on read.
 * getId prefers the explicit ID and falls back to Key.
 */
using System;
using System.Collections.Generic;

namespace GalroNex {
	[Serializable]
	public class RecordItem
	{
		public string ID { 
			get { return _id; }
			set { _id = value; }
		}

		public DateTime dateTime { 
			// Rebuilds the value from the stored parts, so fractional seconds are lost:
			// 10:15:30.750 reads back as 10:15:30.
			get { return new DateTime(_Year, _Month, _Day, _Hr, _Min, _Sec); }
			set {
				_Year = value.Year;
				_Month = value.Month;
				_Day = value.Day;
				_Hr = value.Hour;
				_Min = value.Minute;
				_Sec = value.Second;
			}
		}
		public List<float> TemperatureData { 
			get { return _TemperatureData; }
			set { _TemperatureData = value; }
		}
		public int Interval {
			get { return _interval; }
			set { _interval = value; }
		}

		public string MachineId
		{
			get { return _machineId; }
			set { _machineId = value; }
		}

		public string Key
		{
			get { return _key; }
			set { _key = value; }
		}
		public string Memo { 
			get { return _memo; }
			set { _memo = value; } 
		}

		public string _id = string.Empty;
		private string _machineId = "UNKNOWN";
		private string _key = string.Empty;
		private string _memo = string.Empty;
		/// <summary>
		/// Until a constructor or the setter runs, the stored time reads as 1970-01-01 01:00:00.
		/// </summary>
		private int _Year = 1970;
		private int _Month = 1;
		private int _Day = 1;
		private int _Hr = 1;
		private int _Min = 0;
		private int _Sec = 0;

		private int _interval = 1;

		private List<float> _TemperatureData;

		/// <summary>
		/// The page range stays 0 to 0 unless the six-argument constructor sets it.
		/// </summary>
		private int _start = 0;
		private int _end = 0;
		public int StartPage {
			get { return _start; }
		}
		public int EndPage
		{
			get { return _end; }
		}
		public RecordItem(DateTime date, int interval, List<float>tempData, string key)
		{
			dateTime = date;
			_interval = interval;
			_TemperatureData = tempData;
			_key = key;

		}
		public RecordItem(DateTime date, int interval, List<float> tempData, string key, int start, int end)
		{
			dateTime = date;
			_interval = interval;
			_TemperatureData = tempData;
			_key = key;
			_start = start;
			_end = end;
		}
		/// <summary>
		/// Stores the parts without checking them, so a combination such as month 13 only throws
		/// when dateTime is read.
		/// </summary>
		public RecordItem(int year, int month, int day, int hr, int min, int sec, int interval, List<float> tempData, string key)
		{
			_Year = year;
			_Month = month;
			_Day = day;
			_Hr = hr;
			_Min = min;
			_Sec = sec;
			_interval = interval;
			_TemperatureData = tempData;
			_key = key;

		}

		/// <summary>
		/// An empty ID falls back to Key: ID "" with Key "k1" returns "k1".
		/// </summary>
		public string getId()
		{
			if (!_id.Equals  (string.Empty)) return _id;
			else return _key;
		}

		public override bool Equals (object obj)
		{
			return true;
		}
	}
}
