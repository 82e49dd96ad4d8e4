/*
 * Compares two ListView rows on the text in column SortColumn for a ListView sort. It tries
 * numbers first, then dates, and falls back to case-insensitive text, then turns the sign around
 * for a descending order.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

namespace GalroNex.Custom_Classes
{
    /// <summary>
    /// Sorts ListView rows on the text of one column: numbers as numbers, "dd/MM/yyyy HH:mm:ss"
    /// dates as dates, anything else as text without case.
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        public int SortColumn { get; set; }
        public SortOrder Order { get; set; } = SortOrder.None;

        public int Compare(object x, object y)
        {
            // With no order set, every pair counts as equal, so the sort has no column to go by.
            if (Order == SortOrder.None)
                return 0;
            string a = ((ListViewItem)x).SubItems[SortColumn].Text;
            string b = ((ListViewItem)y).SubItems[SortColumn].Text;
            int result;
            // Both cells must parse for numbers or dates to be used. "10" against "abc" falls
            // through to text, where "10" comes first.
            if (double.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out double na) && double.TryParse(b, NumberStyles.Float, CultureInfo.InvariantCulture, out double nb))
                result = na.CompareTo(nb);
            else if (DateTime.TryParseExact(a, "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime da) && DateTime.TryParseExact(b, "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime db))
                result = da.CompareTo(db);
            else
                result = string.Compare(a, b, StringComparison.OrdinalIgnoreCase);
            // Descending negates the result: 3 against 7 gives -1 ascending and +1 descending, so
            // 7 comes first.
            return Order == SortOrder.Ascending ? result : -result;
        }
    }
}
