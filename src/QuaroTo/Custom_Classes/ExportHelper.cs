using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using QuaroTo.Custom_Classes.Factory;
using QuaroTo.Custom_Classes.SQL.Serializable;

namespace QuaroTo.Custom_Classes
{
    /// <summary>
    /// Writes records to a new file in the export folder. Each export returns the written file's
    /// path, or an empty string when it failed (the error is logged).
    /// </summary>
    internal static class ExportHelper
    {
        /// <summary>
        /// A CSV file per record block: the record's fields as label,value lines, then one
        /// "time,temperature" line per reading in the unit the settings choose.
        /// </summary>
        public static string createReadableCsv(string folder, MeasurementInformation[] items)
        {
            return writeFile(folder, "export", ".csv", path =>
            {
                StringBuilder csv = new StringBuilder();
                foreach (MeasurementInformation item in items)
                {
                    foreach (object[] row in getRows(item))
                        csv.AppendLine(string.Join(",", row.Select(cell => csvCell(cell))));
                    csv.AppendLine();
                }
                File.WriteAllText(path, csv.ToString(), Encoding.UTF8);
            });
        }

        /// <summary>
        /// The same content as the CSV export in an Excel 97 workbook, one sheet per record, with
        /// the temperatures as number cells.
        /// </summary>
        public static string createReadableXls(string folder, MeasurementInformation[] items)
        {
            return writeFile(folder, "export", ".xls", path =>
            {
                HSSFWorkbook workbook = new HSSFWorkbook();
                for (int i = 0; i < items.Length; i++)
                {
                    ISheet sheet = workbook.CreateSheet("Record " + (i + 1));
                    List<object[]> rows = getRows(items[i]);
                    for (int r = 0; r < rows.Count; r++)
                    {
                        IRow row = sheet.CreateRow(r);
                        for (int c = 0; c < rows[r].Length; c++)
                        {
                            // Through decimal so 21.3f is written as 21.3, not 21.2999992; NaN stays text.
                            if (rows[r][c] is float number && !float.IsNaN(number) && !float.IsInfinity(number))
                                row.CreateCell(c).SetCellValue((double)(decimal)number);
                            else
                                row.CreateCell(c).SetCellValue(Convert.ToString(rows[r][c], CultureInfo.InvariantCulture));
                        }
                    }
                    sheet.SetColumnWidth(0, 16 * 256);
                    sheet.SetColumnWidth(1, 40 * 256);
                }
                using (FileStream stream = new FileStream(path, FileMode.Create))
                    workbook.Write(stream);
            });
        }

        /// <summary>
        /// One INSERT INTO records statement per item, with the columns of
        /// StringFactory.serializeClass and the values as SQL literals, so SQLite can read the file
        /// back into a records table.
        /// </summary>
        public static string createSQL<T>(string folder, T[] items)
        {
            return writeFile(folder, "export", ".sql", path =>
            {
                StringBuilder sql = new StringBuilder();
                foreach (T item in items)
                {
                    string columns = StringFactory.serializeClass(item)[0].ToString().TrimEnd(',');
                    string values = string.Join(",", StringFactory.getClassProperties(item).Select(p => sqlLiteral(p.GetValue(item))));
                    sql.AppendLine($"INSERT INTO records ({columns}) VALUES ({values});");
                }
                File.WriteAllText(path, sql.ToString(), new UTF8Encoding(false));
            });
        }

        /// <summary>
        /// Creates the folder if missing, has write fill a file name in it that is unique per
        /// export (e.g. "export_20240501_101500_123.csv") and returns that path, or an empty string
        /// when anything failed (the error is logged).
        /// </summary>
        internal static string writeFile(string folder, string prefix, string extension, Action<string> write)
        {
            try
            {
                Directory.CreateDirectory(folder);
                string path = Path.Combine(folder, prefix + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff", CultureInfo.InvariantCulture) + extension);
                write(path);
                return path;
            }
            catch (Exception ex)
            {
                ExceptionLogger.LogError(ex, true);
                return string.Empty;
            }
        }

        /// <summary>
        /// The rows both readable exports write: the record's fields, an empty row, a header and one
        /// row per reading with its time from the start and its formatted temperature (a float).
        /// </summary>
        private static List<object[]> getRows(MeasurementInformation item)
        {
            List<object[]> rows = new List<object[]>
            {
                new object[] { "Id", item.Id },
                new object[] { "Date", item.DateAndTime.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture) },
                new object[] { "Interval (s)", item.Interval },
                new object[] { "Machine id", item.MachineId },
                new object[] { "Serial code", item.SerialCode },
                new object[] { "Operator", item.Operator },
                new object[] { "Memo", item.Memo },
                new object[0],
                new object[] { "Time", "Temperature" }
            };

            List<float> temps = item.TemperatureData ?? new List<float>();
            for (int i = 0; i < temps.Count; i++)
                rows.Add(new object[] { DoubleFactory.secondsToTime(i * item.Interval).ToString("HH:mm:ss", CultureInfo.InvariantCulture), TemperatureFactory.getTempertureFormatted(temps[i]) });

            return rows;
        }

        /// <summary>
        /// Quotes a cell that holds a comma, a quote or a line break, doubling its quotes.
        /// </summary>
        private static string csvCell(object cell)
        {
            string text = Convert.ToString(cell, CultureInfo.InvariantCulture) ?? string.Empty;
            if (text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0)
                return text;
            return "\"" + text.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// NULL, a plain invariant number, or a quoted string with its quotes doubled.
        /// </summary>
        private static string sqlLiteral(object value)
        {
            if (value == null)
                return "NULL";
            if (value is bool flag)
                return flag ? "1" : "0";
            if (value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint
                || value is long || value is ulong || value is float || value is double || value is decimal)
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            return "'" + Convert.ToString(value, CultureInfo.InvariantCulture).Replace("'", "''") + "'";
        }
    }
}
