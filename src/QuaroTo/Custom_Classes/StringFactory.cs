/*
 * Gathers unrelated static helpers for byte and hex conversion, word wrapping, '$'-joined list
 * round trips, reflection-built column and parameter lists, day-first date parsing, random key
 * generation and number formatting. They share no state except the one random number generator
 * that GenerateKey draws from.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Controls;

namespace QuaroTo.Custom_Classes
{
    internal static class StringFactory
    {
        static RandomNumberGenerator random = RandomNumberGenerator.Create();

        /// <summary>
        /// Two lowercase hex digits per byte: {0x0A, 0xFF} gives 0aff.
        /// </summary>
        public static string ByteArrayToString(byte[] ba)
        {
            StringBuilder hex = new StringBuilder(ba.Length * 2);
            foreach (byte b in ba)
                hex.AppendFormat("{0:x2}", b);

            return hex.ToString();
        }

        public static byte[] HexToByteArray(string hex)
        {
            // Takes a pair at each even offset, so 0aff gives {0x0A, 0xFF}; an odd length makes
            // the last Substring throw.
            return Enumerable.Range(0, hex.Length)
                     .Where(x => x % 2 == 0)
                     .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                     .ToArray();
        }

        public static byte[] StringToHexCode(string str)
        {
            // Despite the name, returns the ASCII bytes of the text plus a newline: AB gives 41 42
            // 0A.
            return Encoding.ASCII.GetBytes(str + "\n");
        }

        public static string ByteToHex(byte b) { return string.Format("{0:x2}", (int)b); }

        public static string SplitOnWholeScentens(string toSplit, int maxLineLength)
        {
            StringBuilder Retruns = new StringBuilder();
            // Split with no arguments breaks on any whitespace. Example with width 5: aa bb cc
            // gives the lines aa bb and cc, because 5 + 1 + 2 exceeds 5.
            string[] strs = toSplit.Split();
            string line = string.Empty;

            foreach (string item in strs)
            {
                if (item.Length > maxLineLength)
                {
                    // A word longer than the width is cut into pieces: with width 5 and the open
                    // line ab, cdefghij gives ab cd, then efghi, and j stays as the open line.
                    string tmp = item;
                    while (tmp.Length > maxLineLength)
                    {
                        // The piece fills what the line has left after its joining space; a full
                        // line goes out as it is.
                        int m = line.Length > 0 ? Math.Max(maxLineLength - line.Length - 1, 0) : maxLineLength;
                        line = string.Join(" ", new string[2] { line, tmp.Substring(0, m) }).Trim();
                        Retruns.AppendLine(line);
                        tmp = tmp.Substring(m);
                        line = string.Empty;
                    }
                    line = tmp;
                }
                else
                {
                    // The width check counts the single joining space.
                    if (line.Length > 0 && line.Length + 1 + item.Length > maxLineLength)
                    {
                        Retruns.AppendLine(line);
                        line = string.Empty;
                    }

                    line = line.Length > 0 ? string.Join(" ", new string[2] { line, item }) : item;
                }
            }
            // The last line gets no trailing newline.
            Retruns.Append(line.Trim());
            return Retruns.ToString();
        }

        public static string ListToString<T>(List<T> list)
        {
            string toReturn = "";

            try
            {
                foreach (T variable in list)
                {
                    toReturn = toReturn + variable + "$";
                }
                // Example: [1, 2, 3] gives 1$2$3 once the last $ is cut off. An empty list makes
                // this cut throw, and the catch returns an empty string, as it also does for a
                // null list.
                toReturn = toReturn.Substring(0, toReturn.Length - 1);
            }
            catch (Exception) { }

            return toReturn;
        }

        public static List<T> StringToList<T>(string list, char splitter = '$')
        {
            List<T> toReturn = new List<T>();
            try
            {
                foreach (string variable in list.Split(splitter))
                {
                    // Convert.ChangeType uses the current culture; the first item that fails to
                    // convert is logged, and the items converted before it are returned.
                    toReturn.Add((T)Convert.ChangeType(variable, typeof(T)));
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.LogError(ex, true);
            }

            return toReturn;
        }

        /// <summary>
        /// If database export fails we have a fallback method, the buildstring will help us with that...
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="clazz"></param>
        /// <returns></returns>
        public static StringBuilder[] serializeClass<T>(T clazz)
        {
            var properties = getClassProperties(clazz);

            StringBuilder columnNames = new StringBuilder();
            StringBuilder parameterNames = new StringBuilder();

            foreach (var prop in properties)
            {
                // Each name ends with a comma, including the last: properties A and B give A,B,
                // and @A,@B,.
                columnNames.Append($"{prop.Name},");
                parameterNames.Append($"@{prop.Name},");
            }

            return new StringBuilder[2] { columnNames, parameterNames };
        }

        public static List<PropertyInfo> getClassProperties<T>(T clazz)
        {
            // Uses the runtime type, so a derived object passed as its base type still lists the
            // derived properties.
            return clazz.GetType()
                .GetProperties(
                    BindingFlags.Instance |
                    BindingFlags.Public)
                .Where(p => p.CanRead
                ).ToList();
        }

        public static DateTime StringToDateTime(string date)
        {
            // Expects day/month/year, a space, then hour:minute:second; text after a second space
            // is ignored, and a missing time part throws IndexOutOfRangeException.
            string[] datum = date.Split(' ')[0].Split('/');
            string[] time = date.Split(' ')[1].Split(':');
            return new DateTime(Convert.ToInt32(datum[2]), Convert.ToInt32(datum[1]), Convert.ToInt32(datum[0]), Convert.ToInt32(time[0]), Convert.ToInt32(time[1]), Convert.ToInt32(time[2]));
        }

        internal static string GenerateKey(int length, string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789")
        {
            // Each character is drawn on its own; a length of 0 gives an empty string.
            return new string(Enumerable.Repeat(chars, length).Select(s => s[NextSecureIndex(s.Length)]).ToArray());
        }

        private static int NextSecureIndex(int maxExclusive)
        {
            if (maxExclusive <= 0) return 0;

            uint range = (uint)maxExclusive;
            // limit is the largest multiple of range that fits in a uint, and draws at or above it
            // are redrawn so every index is equally likely. With 62 characters, 4294967295 % 62 =
            // 3, so the top 4 values are rejected.
            uint limit = uint.MaxValue - (uint.MaxValue % range);
            byte[] buffer = new byte[4];
            uint value;
            do
            {
                random.GetBytes(buffer);
                value = BitConverter.ToUInt32(buffer, 0);
            } while (value >= limit);

            return (int)(value % range);
        }

        public static string DoFormat(object myNumber, string format = "{0:00.000}")
        {
            // Uses the current culture: 3.14159 gives 03.142 where the decimal separator is a dot.
            return string.Format(format, myNumber);
        }
    }
}
