using System.Windows.Forms;

namespace QuaroTo.Custom_Classes.Other
{
    /// <summary>
    /// A ListView that paints without flicker.
    /// </summary>
    public class CustListView : ListView
    {
        public CustListView()
        {
            DoubleBuffered = true;
        }
    }
}
