/*
 * Shows two lists side by side: stored measurement records loaded from a local SQLite table, and
 * sessions read from a connected machine. Records enter the owner-drawn list through
 * InitializeRecords or the thread-marshalled AddDatabaseRecord and RemoveDatabaseRecord. Each
 * row's view and delete icon cells open the record or delete it from the table. Sorting goes
 * through a shared ListViewColumnSorter, and after a sort, scroll or width change fixUpAndDownTags
 * moves the UP/DOWN arrow pictures to match the column edges. The Synchronize button starts a
 * worker that chains requests (a clock update, the session count, then a start page and header
 * page per session), fills sessionBySessionId and rebuilds the machine list from it, and choosing
 * a row there hands that session to the record viewer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using GalroNex.Custom_Classes;
using QuaroTo.Custom_Classes;
using QuaroTo.Custom_Classes.Support;
using QuaroTo.Custom_Classes.ClientServer;
using QuaroTo.Custom_Classes.ClientServer.Packets;
using System.Threading;
using QuaroTo.Custom_Classes.Exports.Serializable;

namespace GalroNex.Designs.UserControls
{
    /// <summary>
    /// Holds the state of both lists: the record rows with their sorter and arrow positions, and
    /// the machine sessions in sessionBySessionId.
    /// </summary>
    public class RecordsDash : UserControl
    {
        /// <summary>
        /// Signatures used to re-enter AddDatabaseRecord, RemoveDatabaseRecord and
        /// WriteSafeCallDelegateRefresh on the UI thread through Control.Invoke, so a bool result
        /// travels back to the calling worker thread.
        /// </summary>
        private delegate bool SafeCallDelegateAddDatabaseRecord(QuaroTo.Custom_Classes.SQL.Serializable.MeasurementInformation item);
        private delegate bool SafeCallDelegateRemoveDatabaseRecord(int key);
        private delegate void SafeCallDelegateRefresh();
        /// <summary>
        /// Sessions read from the machine in the last synchronize run, keyed by their 1-based
        /// session number. synchronizeSessions clears and refills it, and each machine_list row
        /// carries the key used to look its session up when the row is chosen.
        /// </summary>
        private Dictionary<int, SessionInformation> sessionBySessionId = new Dictionary<int, SessionInformation>();
        /// <summary>
        /// Creates a GDI region with rounded corners; the returned handle belongs to the caller and
        /// must be passed to DeleteObject once it is no longer needed.
        /// </summary>
        [DllImport("Gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        private static extern IntPtr CreateRoundRectRgn
        (
            int nLeftRect,     // x-coordinate of upper-left corner
            int nTopRect,      // y-coordinate of upper-left corner
            int nRightRect,    // x-coordinate of lower-right corner
            int nBottomRect,   // y-coordinate of lower-right corner
            int nWidthEllipse, // width of ellipse
            int nHeightEllipse // height of ellipse
        );
        [DllImport("Gdi32.dll", EntryPoint = "DeleteObject")]
        private static extern bool DeleteObject(IntPtr hObject);
         
        /// <summary>
        /// Clips the panel to a rounded rectangle of its current size, using Size as both ellipse
        /// width and height. The region does not follow later resizes, so a panel that changes size
        /// keeps its old outline until this runs again. Null is ignored.
        /// </summary>
        private void RoundCorners(Panel Panel, int Size)
        {
            if (Panel != null)
            {
                // FromHrgn takes a copy of the region, so the handle is freed here.
                IntPtr region = CreateRoundRectRgn(0, 0, Panel.Width, Panel.Height, Size, Size);
                Panel.Region = System.Drawing.Region.FromHrgn(region);
                DeleteObject(region);
            }
        }
        /// <summary>
        /// Same clipping for a button; null is ignored.
        /// </summary>
        private void RoundCorners(Button Button, int Size)
        {

            if (Button != null)
            {
                // FromHrgn takes a copy of the region, so the handle is freed here.
                IntPtr region = CreateRoundRectRgn(0, 0, Button.Width, Button.Height, Size, Size);
                Button.Region = System.Drawing.Region.FromHrgn(region);
                DeleteObject(region);
            }
        }
        /// <summary>
        /// Comparer installed on dbRecordsList in RecordsDash_Load; its SortColumn and Order decide
        /// the row order and which way a repeated header click toggles.
        /// </summary>
        private ListViewColumnSorter lvwColumnSorterDatabase;
        /// <summary>
        /// Indexes of filter entries currently checked and unchecked, kept in step by
        /// FilterOptions_ItemCheck: each change adds the index to one list and removes one
        /// occurrence of it from the other.
        /// </summary>
        List<int> SelectedItems = new List<int>();
        List<int> DeselectedItems = new List<int>();
        private IContainer components = null;
        private GroupBox groupBox1;
        private Label label6;
        private Label label1;
        private TextBox textBox1;
        private TextBox textBox2;
        private GroupBox groupBox2;
        private CheckedListBox checkedListBox1;
        private Panel BasePanel_0;
        private Panel panel2;
        private TextBox SearchFieldDatabase;
        private Panel BasePanel_3;
        private ImageList imageList1;
        private Button viewBtn;
        private Button editBtn;
        private Button deleteBtn;
        private Button filterBtn;
        private Label SortedColumn;
        private ComponentResourceManager resources;
        private PictureBox pictureBox3;
        private PictureBox pictureBox4;
        private PictureBox DOWN0;
        private PictureBox UP0;
        private PictureBox DOWN2;
        private PictureBox UP2;
        private PictureBox DOWN1;
        private PictureBox UP1;
        private Panel passprotect;
        private Panel passpanel;
        private Button button1;
        private Button requestFromMachine;
        private QuaroTo.Custom_Classes.Other.CustListView machine_list;
        private ColumnHeader id_machine;
        private Panel BasePanel_4;
        private Panel panel4;
        private Panel panel5;
        private PictureBox DOWN4;
        private PictureBox UP4;
        private PictureBox DOWN3;
        private PictureBox UP3;
        private Panel BasePanel_5;
        private Label SortColumnLabel;
        /// <summary>
        /// Horizontal scroll position of the records list in pixels. It is subtracted when the
        /// arrow pictures are placed, so they stay over their scrolled columns.
        /// </summary>
        private int databaseScrollOffset = 0;
        private ProgressBar synchronizeProgressBar;
        private ListView dbRecordsList;
        private ColumnHeader textR;
        private ColumnHeader viewR;
        private ColumnHeader idR;
        private ColumnHeader dateR;
        private ColumnHeader intervalR;
        private ColumnHeader OperatorR;
        private ColumnHeader memoR;
        private ColumnHeader deleteR;

        /// <summary>
        /// The draw handlers are attached after InitializeComponent because the designer turns on
        /// OwnerDraw for dbRecordsList, and its cells are only painted through them. The resources
        /// field is assigned here for ToListViewItem; InitializeComponent uses its own local
        /// manager.
        /// </summary>
        public RecordsDash()
        {
            InitializeComponent();
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            dbRecordsList.DrawSubItem += new DrawListViewSubItemEventHandler(dbRecordsList_DrawSubItem);
            dbRecordsList.DrawItem += new DrawListViewItemEventHandler(dbRecordsList_DrawItem);
            dbRecordsList.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(dbRecordsList_DrawColumnHeader);
            resources = new ComponentResourceManager(typeof(RecordsDash));
        }
        /// <summary>
        /// Headers keep the standard look; only rows and cells are custom drawn.
        /// </summary>
        private void dbRecordsList_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }
        /// <summary>
        /// A cell whose Tag holds an Image is drawn as a 16 by 16 icon, centred horizontally at the
        /// top of the cell. With Bounds.X 0 and width 32 the icon starts at 0 + 16 - 8 = 8 and
        /// spans 8 to 24. Every other cell falls back to default text drawing.
        /// </summary>
        private void dbRecordsList_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            Image img = e.Item.SubItems[e.ColumnIndex].Tag as Image;
            if (img != null)
            {
                // While passpanel is shown, the delete cell gets a blank string instead of its
                // icon. The "del" text must match the text set on the cell when the row is built.
                if (e.Item.SubItems[e.ColumnIndex].Text == "del" && passpanel.Visible)
                {
                    TextRenderer.DrawText(e.Graphics, " ", e.Item.Font, e.Bounds, Color.White);
                }
                else
                    e.Graphics.DrawImage(img, new Rectangle(e.Bounds.X + ((e.Bounds.Width / 2) - 8), e.Bounds.Y, 16, 16));
            }
            else
                e.DrawDefault = true;

        }
        /// <summary>
        /// Rows are not drawn as a whole; DrawSubItem paints each cell, the first one included.
        /// </summary>
        private void dbRecordsList_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            e.DrawDefault = false;
        }
        /// <summary>
        /// Acts only when the click lands on a cell tagged with an Image, so clicks on text cells
        /// do nothing. The cell text picks the action, "vew" or "del", and the row's Tag must hold
        /// the record.
        /// </summary>
        private void dbRecordsList_MouseClick(Object sender, MouseEventArgs e)
        {
            ListViewHitTestInfo info = dbRecordsList.HitTest(e.Location);
            if (info.Item != null && info.SubItem != null && info.SubItem.Tag is Image)
            {
                QuaroTo.Custom_Classes.SQL.Serializable.MeasurementInformation record = info.Item.Tag as QuaroTo.Custom_Classes.SQL.Serializable.MeasurementInformation;
                if (record != null)
                {
                    if (info.SubItem.Text == "vew")
                    {
                        // The view is opened before the record is uploaded into it, so the record
                        // is loaded into a view that is already showing.
                        OBBENIAEnvironment.Instance.GetFormManager().OpenView(OBBENIAEnvironment.Instance.GetFormManager().GetViewRecordsDash(), ApplicationLanguage.VIEWING_RECORD_TITLE);
                        OBBENIAEnvironment.Instance.GetFormManager().GetViewRecordsDash().UploadSession(record, true);
                    }
                    if (info.SubItem.Text == "del")
                    {
                        // The "%s" in the localized prompt is replaced by the record's Id before
                        // the Yes/No question is shown.
                        DialogResult result = MessageBox.Show(ApplicationLanguage.RECORDS_DASH_SURE_DISCARD.Replace("%s", record.Id.ToString()), ApplicationLanguage.RECORDS_DASH_SURE_DISCARD_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                        if (result == DialogResult.Yes)
                        {
                            // The row is removed at its current index, which the hit test has just
                            // given for the clicked row. The SQLite row with the same Id is
                            // deleted after it.
                            dbRecordsList.Items.RemoveAt(info.Item.Index);
                            QuaroTo.Custom_Classes.SQL.SQLiteAcces<QuaroTo.Custom_Classes.SQL.Serializable.MeasurementInformation>.Instance.DeleteDataForId(record.Id);
                        }
                    }

                }
                else
                {
                    Logger.Error("Could not find record you are viewing... (" + info.Item.Text + ")");
                }
            }
        }
        /// <summary>
        /// Runs once the control loads. It rounds the white panels, installs the sorter at column 0
        /// ascending, hooks the search placeholder handlers and places the arrows of every column.
        /// </summary>
        private void RecordsDash_Load(object sender, EventArgs e)
        {
            #region rounding of corners
            
            RoundCorners(BasePanel_0, 10);
            RoundCorners(BasePanel_3, 10);
            RoundCorners(BasePanel_4, 10);
            RoundCorners(BasePanel_5, 10);
            #endregion
            lvwColumnSorterDatabase = new ListViewColumnSorter();
            // Assign the ListViewItemSorter property to the ListViewColumnSorter class.
            this.dbRecordsList.ListViewItemSorter = lvwColumnSorterDatabase;
            lvwColumnSorterDatabase.SortColumn = 0;
            lvwColumnSorterDatabase.Order = SortOrder.Ascending;
            toggleSelectedDatabase(true, -1, true);

            // The designer also wires Enter and Leave to these handlers, so each may run twice per
            // focus change. Both act only when the text is in the expected state, so the second
            // call does nothing.
            SearchFieldDatabase.GotFocus += RemoveText;
            SearchFieldDatabase.LostFocus += AddText;
            fixUpAndDownTags(0);
        }
        /// <summary>
        /// Clears the grey placeholder when the box gets focus, but only if the text is still
        /// exactly the placeholder, so typed text is kept.
        /// </summary>
        public void RemoveText(object sender, EventArgs e)
        {
            TextBox textBox = (TextBox)sender;

            if (textBox.Text == "🔍 Search")
            {
                textBox.ForeColor = Color.Black;
                textBox.Text = "";
            }
        }

        /// <summary>
        /// Puts the grey placeholder back when the box is left empty or holding only whitespace.
        /// </summary>
        public void AddText(object sender, EventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            if (string.IsNullOrWhiteSpace(textBox.Text))
            {
                textBox.ForeColor = Color.Gray;
                textBox.Text = "🔍 Search";
            }
        }

        // This function is thread save
        public void WriteSafeCallDelegateRefresh()
        {
            // From a worker thread, Invoke re-enters this same method on the UI thread and blocks
            // the caller until the control has been repainted.
            if (this.InvokeRequired)
            {
                SafeCallDelegateRefresh d = new SafeCallDelegateRefresh(WriteSafeCallDelegateRefresh);
                this.Invoke(d, new object[] { });
            }
            else
                this.Refresh();
        }
        /// <summary>
        /// Adds the record's row unless a row with the same Id already exists. It returns true when
        /// a row was added and false for a duplicate Id. The duplicate check scans every row, so
        /// each add takes time in proportion to the list length.
        /// </summary>
        internal bool AddDatabaseRecord(QuaroTo.Custom_Classes.SQL.Serializable.MeasurementInformation item)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (this.InvokeRequired)
            {
                SafeCallDelegateAddDatabaseRecord d = new SafeCallDelegateAddDatabaseRecord(AddDatabaseRecord);
                // Invoke returns the boxed bool from the UI-thread call, which is unboxed here and
                // handed back to the worker.
                return (bool)this.Invoke(d, new object[] { item });
            }
            else
            {
                if (DatabaseListContainsId(item.Id))
                    return false;
                else
                {
                    dbRecordsList.Items.Add(item.ToListViewItem(resources));
                    // Update repaints the invalidated area at once instead of waiting for the next
                    // paint message.
                    dbRecordsList.Update();
                    return true;
                }
            }
        }
        /// <summary>
        /// Removes the row whose record has this Id. It returns false when no row matches and true
        /// after a removal.
        /// </summary>
        internal bool RemoveDatabaseRecord(int key)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (this.InvokeRequired)
            {
                SafeCallDelegateRemoveDatabaseRecord d = new SafeCallDelegateRemoveDatabaseRecord(RemoveDatabaseRecord);
                return (bool)this.Invoke(d, new object[] { key });
            }
            else 
            {
                int index = GetDatabaseItemIndexById(key);
                if (index < 0)
                    return false;
                else
                {
                    dbRecordsList.Items.RemoveAt(index);
                    dbRecordsList.Update();
                    return true;
                }
            }
        }
        /// <summary>
        /// True when any row's record has this Id.
        /// </summary>
        internal bool DatabaseListContainsId(int key)
        {
            return GetDatabaseItemIndexById(key) != -1;
        }
        // Searches for the item in the sorted format
        internal int GetDatabaseItemIndexById(int key)
        {
            // Returns the first row whose Tag is a MeasurementInformation with a matching Id; rows
            // with any other Tag are passed over. The index is the row's current position, so it
            // changes after each sort.
            foreach (ListViewItem item in dbRecordsList.Items)
            {
                QuaroTo.Custom_Classes.SQL.Serializable.MeasurementInformation record;
                if ((record = item.Tag as QuaroTo.Custom_Classes.SQL.Serializable.MeasurementInformation) != null && record.Id == key)
                    return item.Index;
            }
            return -1;
        }
        /// <summary>
        /// Counts every row, including any whose Tag is not a record.
        /// </summary>
        internal int GetDatabaseListCount()
        {
            return dbRecordsList.Items.Count;
        }
        /// <summary>
        /// The index is a row position in the current sort order. An index outside 0 to count - 1
        /// throws, and a row with a different Tag gives null.
        /// </summary>
        internal QuaroTo.Custom_Classes.SQL.Serializable.MeasurementInformation GetDatabaseListItemByIndex(int index)
        {
            return dbRecordsList.Items[index].Tag as QuaroTo.Custom_Classes.SQL.Serializable.MeasurementInformation;
        }

        /// <summary>
        /// Invoke marshals the clear onto the UI thread and blocks until it is done, so this can be
        /// called from any thread.
        /// </summary>
        public void resetMachineList()
        {
            this.machine_list.Invoke(new MethodInvoker(() =>
            {
                this.machine_list.Items.Clear();
            }));
        }
        private void toggleSelectedDatabase(bool Ascending, int index, bool firsttime = false)
        {
        }

        /// <summary>
        /// Replaces all rows with the given records. A later record whose Id was already added is
        /// skipped, so the first one wins, and one alert is sent however many were skipped. This
        /// touches dbRecordsList directly, so it must run on the UI thread.
        /// </summary>
        internal void InitializeRecords(List<QuaroTo.Custom_Classes.SQL.Serializable.MeasurementInformation> list)
        {
            bool foundDuplicate = false;
            dbRecordsList.Items.Clear();
            foreach (QuaroTo.Custom_Classes.SQL.Serializable.MeasurementInformation record in list)
            {
                if (DatabaseListContainsId(record.Id))
                {
                    foundDuplicate = true;
                    continue;
                }
                dbRecordsList.Items.Add(record.ToListViewItem(resources));
            }
            if (foundDuplicate)
                NotificationManager.Instance.SendAlertNotification(ApplicationLanguage.DATABASE_LOADING_DUPLICATES);
        }
        /// <summary>
        /// Sets value to condition.
        /// </summary>
        private void OneLinedIfElse(bool condition, out bool value)
        {
            if (condition) value = true;
            else value = false;
        }
        /// <summary>
        /// Checks whether datetime lies within start..end, both ends included. When start is after
        /// end the range wraps: with start 10 and end 5 on the same scale, values from 6 to 9 are
        /// outside and everything else, 5 and 10 included, is inside. Equal start and end make
        /// every value count as inside.
        /// </summary>
        private bool TimeBetween(DateTime datetime, DateTime start, DateTime end)
        {
            DateTime now = datetime;

            // see if start comes before end
            if (start < end)
                return start <= now && now <= end;
            // start is after end, so do the inverse comparison
            return !(end < now && now < start);
        }
        /// <summary>
        /// NewValue is the state the item is about to take. Any state other than Checked,
        /// Indeterminate included, counts as unchecked.
        /// </summary>
        private void FilterOptions_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            int index = e.Index;
            if (e.NewValue == CheckState.Checked)
            {
                SelectedItems.Add(index);
                DeselectedItems.Remove(index);
            }
            else
            {
                SelectedItems.Remove(index);
                DeselectedItems.Add(index);

            }

        }

        /// <summary>
        /// Shows or hides passpanel. DrawSubItem reads its visibility, so the delete icons hide or
        /// come back the next time the list is repainted.
        /// </summary>
        public void passProtect(bool value){

            passpanel.Visible = value;

        }
        /// <summary>
        /// Returns the white panel that holds the records list and its dark top strip.
        /// </summary>
        public Panel getPanel()
        {
            return BasePanel_0;
        }
        private void SearchField_TextChanged(object sender, EventArgs e)
        {
            if (SearchFieldDatabase.Text.Equals("🔍 Search")
                || (SearchFieldDatabase.Text.Length <= 1
                && !((SortedColumn.Text.Equals("2") || SortedColumn.Text.Equals("0"))
                    && SearchFieldDatabase.Text.Length > 0)))
            {
                return;
            }
        }
        #region List Sorting Code
        /// <summary>
        /// A click on the sorted column flips its order, and a click on another column sorts that
        /// column ascending. For example, when column 2 is sorted ascending, clicking column 2
        /// gives descending and clicking column 3 gives column 3 ascending.
        /// </summary>
        private void RecordList_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Determine if clicked column is already the column that is being sorted.
            if (e.Column == lvwColumnSorterDatabase.SortColumn)
            {
                sortColumns(e.Column, lvwColumnSorterDatabase.Order != SortOrder.Ascending);
            }
            else
            {
                sortColumns(e.Column, true);
            }
        }
        /// <summary>
        /// Sets the sorter's column and order, stores the column number as text in the hidden
        /// SortedColumn label, sorts the rows and moves the arrow pictures.
        /// </summary>
        public void sortColumns(int column, bool ascending)
        {
            if (column == lvwColumnSorterDatabase.SortColumn)
            {
                lvwColumnSorterDatabase.Order = ascending ? SortOrder.Ascending : SortOrder.Descending;
                toggleSelectedDatabase(ascending, column);
            }
            else
            {
                lvwColumnSorterDatabase.SortColumn = column;
                lvwColumnSorterDatabase.Order = ascending ? SortOrder.Ascending : SortOrder.Descending;
                toggleSelectedDatabase(true, column);
            }
            SortedColumn.Text = column.ToString();
            // Perform the sort with these new sort options.
            this.dbRecordsList.Sort();
            // IndexOfKey looks a header up by its Name key. When none matches it returns -1, and
            // because no header index is below -1, the arrows of every column are moved.
            fixUpAndDownTags(dbRecordsList.Columns.IndexOfKey(column.ToString()));
        }
        #endregion

        /// <summary>
        /// Reloads every record from the SQLite table and rebuilds the list, dropping duplicate
        /// Ids.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            InitializeRecords(QuaroTo.Custom_Classes.SQL.SQLiteAcces<QuaroTo.Custom_Classes.SQL.Serializable.MeasurementInformation>.Instance.LoadData());
        }

        private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.OldValue - e.NewValue < 0) // Down
            {

            }
            else if (e.OldValue - e.NewValue > 0)
            {

            }
        }

        private void requestFromMachine_Click(object sender, EventArgs e)
        {
            // This is re-enabled only by the clock or count request's error or timeout callbacks, a
            // count that is no number, or at the end of the session load. That prevents overlapping
            // runs that would share sessionBySessionId.
            this.requestFromMachine.Enabled = false;
            Task.Run(() => synchronizeSessions());
        }
        /// <summary>
        /// Called from the list's Click handler with null arguments, which this method does not
        /// read. Nothing happens until a row is selected.
        /// </summary>
        private void machine_list_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.machine_list.SelectedItems.Count < 1)
                return;
            // Each row holds its session's number, which stays right when an earlier session failed
            // to load and has no row.
            int id = (int)this.machine_list.SelectedItems[0].Tag;

            SessionInformation sessionInfo;
            // TryGetValue leaves sessionInfo null when the number is missing, as happens after a
            // new synchronize run has cleared the dictionary.
            this.sessionBySessionId.TryGetValue(id, out sessionInfo);
            if (sessionInfo == null)
            {
                Logger.Debug("Selected item not found for id: " + id);
            }
            else
            {
                // Open the post page
                NotificationManager.Instance.SendInfoNotification(String.Format(ApplicationLanguage.OVERVIEW_SESSION_LOADING, OBBENIAEnvironment.Instance.GetFormManager().GetConnectionDash().getConnectedMachineId()));
                // The view is opened on the UI thread first. The session then loads on a worker,
                // so the UI is not held while it loads.
                OBBENIAEnvironment.Instance.GetFormManager().OpenView(OBBENIAEnvironment.Instance.GetFormManager().GetViewRecordsDash(), "");

                // Open it and then start loading the session, its faster and more smooth.
                Task.Run(() => OBBENIAEnvironment.Instance.GetFormManager().GetViewRecordsDash().LoadSession(sessionInfo));
            }
        }
        /// <summary>
        /// Runs on a worker thread. Each step starts from the previous reply's callback: the clock
        /// update, then the session count, then for each session i from 1 to N a start page query
        /// whose reply sends a header page request. The loop handles one session at a time and
        /// waits on GotHeader before moving to the next.
        /// </summary>
        private void synchronizeSessions()
        {

            // Set by sessionFailed and never cleared during this run, so after the first failed
            // session no later session gets an EndPage from the session that follows it.
            bool terminate = false;

            Application.UseWaitCursor = true;
            // Clearing the dictionary first drops the sessions of a previous run, so rows from
            // that run can no longer be opened.
            this.sessionBySessionId.Clear();

            this.machine_list.Invoke(new MethodInvoker(() =>
            {
                this.machine_list.Items.Clear();
            }));


            // Ends a run, done or unable to go on: the button is enabled again and the wait cursor
            // cleared.
            Action<byte[]> endSynchronize = d => this.requestFromMachine.Invoke(new MethodInvoker(() => {
                this.requestFromMachine.Enabled = true;
                Application.UseWaitCursor = false;
            }));

            // The first packet sets the machine clock to the PC's current time, in the format
            // taken from settings. Everything after it runs from its reply.
            IPacket rtcPacket = new UpdateRTCPacket();
            Logger.Info("RTC Update: " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
            rtcPacket.setData(new object[] { DateTime.Now, OBBENIAEnvironment.Instance.GetFormManager().GetSettingsManager().getRtcFormat() });
            rtcPacket.setCallback(delegate (byte[] rtc_data) 
            { 
                IPacket request = new AmountOfSessionsPacket();
                request.setCallback(delegate (byte[] data)
                {
                    
                    // A reply that is not plain decimal text ends the run. A count of 0 skips the
                    // loop, and the list is left empty.
                    int sessionsToLoad;
                    // int.TryParse accepts leading and trailing whitespace, so a reply of "12\n"
                    // gives 12 sessions.
                    if (!int.TryParse(Encoding.UTF8.GetString(data), out sessionsToLoad))
                    {
                        endSynchronize(data);
                        return;
                    }
                    NotificationManager.Instance.SendInfoNotification(String.Format(ApplicationLanguage.OVERVIEW_SESSIONS_START, sessionsToLoad, OBBENIAEnvironment.Instance.GetFormManager().GetConnectionDash().getConnectedMachineId()));
                    // An AutoResetEvent releases one WaitOne per Set and then resets itself, so
                    // each session waits for its own signal.
                    AutoResetEvent GotHeader = new AutoResetEvent(false);
                    // A session whose start page or header does not come, or whose start page is
                    // no number, releases the wait; the remaining sessions are still requested.
                    Action<byte[]> sessionFailed = delegate (byte[] d)
                    {
                        terminate = true;
                        GotHeader.Set();
                        NotificationManager.Instance.SendAlertNotification(ApplicationLanguage.OVERVIEW_SESSION_REQUEST_FAILED);
                    };
                    this.synchronizeProgressBar.Invoke(new MethodInvoker(() =>
                    {
                        // Maximum equals the count, so Value = i fills the bar at the last
                        // session; with a count of 0 the loop is skipped.
                        this.synchronizeProgressBar.Maximum = sessionsToLoad;
                    }));
                    for (int i = 1; i <= sessionsToLoad; i++)
                    {
                        int startPage = 0;
                        Thread.Sleep(15);
                        IPacket pageStartQuery = new GetStartPagePacket();
                        // startPage is captured by the callbacks and reset to -1 before each
                        // query, so the value read after the wait belongs to this session. It
                        // stays -1 on a timeout, and a failed parse sets it to 0. In both cases
                        // terminate is set, so the value is not used.
                        startPage = -1;
                        pageStartQuery.setData(new object[] { i });
                        pageStartQuery.setCallback(delegate (byte[] packet_data)
                        {
                            // Newlines are removed before parsing; for example "40\n" gives start
                            // page 40.
                            string input = Encoding.UTF8.GetString(packet_data).Replace("\n", "");
                            if (!int.TryParse(input, out startPage))
                            {
                                sessionFailed(packet_data);
                                return;
                            }

                            IPacket headerInfoPacket = new GetPagePacket();
                            // The session's header is read from its start page.
                            headerInfoPacket.setData(new object[] { startPage });
                            headerInfoPacket.setCallback(delegate (byte[] page_data)
                            {
                                Logger.Debug("Header: " + StringFactory.ByteArrayToString(page_data));
                                // Bytes 1 to 7 of the page hold the interval and six time fields,
                                // so the reply must have at least eight bytes.
                                byte interval = page_data[1];
                                byte year = page_data[2];
                                byte month = page_data[3];
                                byte day = page_data[4];
                                byte hour = page_data[5];
                                byte minute = page_data[6];
                                byte second = page_data[7];
                                Logger.Debug("year:", string.Format("{0:x2}", year));
                                Logger.Debug("month:", string.Format("{0:x2}", month));
                                Logger.Debug("day:", string.Format("{0:x2}", day));
                                Logger.Debug("hour:", string.Format("{0:x2}", hour));
                                Logger.Debug("minute:", string.Format("{0:x2}", minute));
                                Logger.Debug("second:", string.Format("{0:x2}", second));
                                DateTime date = DateTime.Now;
                                try
                                {
                                    // Each time byte is printed as two hex digits and that text is
                                    // parsed as decimal: byte 0x12 becomes "12" and then 12, and
                                    // the year also gets 2000 added. A byte with a hex letter,
                                    // such as 0x1A giving "1a", or a value out of range makes the
                                    // parse or the DateTime constructor throw, and the session
                                    // keeps the current time.
                                    date = new DateTime(int.Parse(string.Format("{0:x2}", year)) + 2000, int.Parse(string.Format("{0:x2}", month)), int.Parse(string.Format("{0:x2}", day)), int.Parse(string.Format("{0:x2}", hour)), int.Parse(string.Format("{0:x2}", minute)), int.Parse(string.Format("{0:x2}", second)));
                                }
                                catch (Exception) { }// invalid date format, leave to default.
                                Logger.Info(string.Format("{0:x2}", interval));
                                // The session keeps its number i, the raw interval byte, the
                                // header time and its start page. EndPage is set later from the
                                // next session's start page.
                                SessionInformation session = new SessionInformation(i, interval, date, startPage);
                                // Remove before Add replaces an existing entry for i, since Add
                                // throws on a key that is already present.
                                if (this.sessionBySessionId.ContainsKey(i))
                                    this.sessionBySessionId.Remove(i);
                                this.sessionBySessionId.Add(i, session);
                                // The loop is released only after the session is stored, so the
                                // steps after the wait find it in the dictionary.
                                GotHeader.Set();
                            });
                            // A missing header reply is handled the same way as a bad start page.
                            headerInfoPacket.setTimeoutCallback(sessionFailed);
                            Thread.Sleep(15);
                            OBBENIAEnvironment.Instance.getRequestHandler().request(headerInfoPacket);
                        });
                        pageStartQuery.setTimeoutCallback(sessionFailed);
                        OBBENIAEnvironment.Instance.getRequestHandler().request(pageStartQuery);
                        // This blocks the worker until a header arrives or either request fails.
                        // sessionFailed calls Set, so a lost reply cannot hang the loop. Setting
                        // terminate does not end the loop; the remaining sessions are still
                        // requested.
                        GotHeader.WaitOne();
                        // Progress is set from the worker through Invoke. Value i never exceeds
                        // Maximum, because i runs only up to sessionsToLoad.
                        this.synchronizeProgressBar.Invoke(new MethodInvoker(() =>
                        {
                            this.synchronizeProgressBar.Value = i;
                        }));
                        
                        // The previous session ends one page before this one starts: if session 2
                        // starts at page 40, session 1 gets EndPage 39. This loop does not set the
                        // last session's EndPage.
                        if (!terminate && this.sessionBySessionId.ContainsKey(i-1))
                            this.sessionBySessionId[i-1].EndPage = startPage-1;
                    }

                    // The number reported is the count of stored sessions, which is below the
                    // requested count when some sessions failed.
                    NotificationManager.Instance.SendInfoNotification(String.Format(ApplicationLanguage.OVERVIEW_SESSIONS_LOADED, this.sessionBySessionId.Count, OBBENIAEnvironment.Instance.GetFormManager().GetConnectionDash().getConnectedMachineId()));
                    // Add them to the list
                    foreach (SessionInformation session in this.sessionBySessionId.Values)
                    {
                        ListViewItem item = new ListViewItem();
                        // Row text is the header time as day/month/year hour:minute, followed by
                        // the raw interval number in brackets.
                        item.Text = session.DateAndTime.ToString("dd/MM/yyyy HH:mm") + " (" + session.Interval + ")";
                        // Tag holds the boxed session number, which
                        // machine_list_SelectedIndexChanged unboxes as int.
                        item.Tag = session.Id;
                        this.machine_list.Invoke(new MethodInvoker(() =>
                        {
                            this.machine_list.Items.Add(item);
                        }));
                    }
                    // Ends the run after all rows have been added; the data argument is not used.
                    endSynchronize(data);
                });
                request.setErrorCallback(endSynchronize);
                request.setTimeoutCallback(endSynchronize);
                OBBENIAEnvironment.Instance.getRequestHandler().request(request);
            });
            // The error and timeout paths of the clock and count requests re-enable the button and
            // clear the wait cursor. Otherwise the button would stay disabled after
            // requestFromMachine_Click.
            rtcPacket.setErrorCallback(endSynchronize);
            rtcPacket.setTimeoutCallback(endSynchronize);
            OBBENIAEnvironment.Instance.getRequestHandler().request(rtcPacket);
        }

        /// <summary>
        /// A click on a row is handled as a change of selection.
        /// </summary>
        private void machine_list_Click(object sender, EventArgs e)
        {
            this.machine_list_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Moves the arrows of the column being resized and of every column to its right, whose
        /// edges shift with it.
        /// </summary>
        private void RecordsDatabaseList_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            fixUpAndDownTags(e.ColumnIndex);
        }
        /// <summary>
        /// Only horizontal scrolling moves the columns sideways; vertical scrolling is ignored.
        /// </summary>
        private void RecordsDatabaseList_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation != System.Windows.Forms.ScrollOrientation.HorizontalScroll)
                return;

            databaseScrollOffset = e.NewValue;
            fixUpAndDownTags(0);
        }
        /// <summary>
        /// index is the first column whose arrows move. Earlier columns are skipped, but their
        /// widths still count toward x: with index 2, columns 0 and 1 stay in place while the x for
        /// column 2 includes both their widths.
        /// </summary>
        private void fixUpAndDownTags(int index)
        {
            // Columns are laid out left to right from the list's origin in this view, shifted by the
            // horizontal scroll. Each arrow sits 12 px left of its column's right edge. Widths 32
            // and 50 put the arrows of the second column at x + 82 - 12 = x + 70.
            int xcoord = BasePanel_0.Location.X + dbRecordsList.Location.X - databaseScrollOffset;

            foreach (ColumnHeader header in dbRecordsList.Columns)
            {
                xcoord += header.Width;
                if (header.Index < index) continue;

                // Controls.Find with false searches only the direct children of this control, so
                // the arrows must be added straight to RecordsDash, as the designer does.
                Control[] up = Controls.Find("UP" + header.Index, false);
                Control[] down = Controls.Find("DOWN" + header.Index, false);
                // Exactly one UP and one DOWN control with this column's index must exist in
                // this view. Otherwise this column's arrows are left where they are.
                if (up.Length != 1 || down.Length != 1)
                    continue; // Something went wrong

                PictureBox pictureUp = (PictureBox)up[0];
                PictureBox pictureDown = (PictureBox)down[0];
                pictureUp.Location = new Point(xcoord - 12, pictureUp.Location.Y);
                pictureDown.Location = new Point(xcoord - 12, pictureDown.Location.Y);
            }
        }
        /// <summary>
        /// Disposes the designer container, which owns imageList1, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecordsDash));
            this.BasePanel_0 = new System.Windows.Forms.Panel();
            this.dbRecordsList = new System.Windows.Forms.ListView();
            this.textR = new System.Windows.Forms.ColumnHeader();
            this.viewR = new System.Windows.Forms.ColumnHeader();
            this.idR = new System.Windows.Forms.ColumnHeader();
            this.dateR = new System.Windows.Forms.ColumnHeader();
            this.intervalR = new System.Windows.Forms.ColumnHeader();
            this.OperatorR = new System.Windows.Forms.ColumnHeader();
            this.memoR = new System.Windows.Forms.ColumnHeader();
            this.deleteR = new System.Windows.Forms.ColumnHeader();
            this.panel2 = new System.Windows.Forms.Panel();
            this.passprotect = new System.Windows.Forms.Panel();
            this.passpanel = new System.Windows.Forms.Panel();
            this.DOWN3 = new System.Windows.Forms.PictureBox();
            this.UP3 = new System.Windows.Forms.PictureBox();
            this.DOWN4 = new System.Windows.Forms.PictureBox();
            this.UP4 = new System.Windows.Forms.PictureBox();
            this.DOWN2 = new System.Windows.Forms.PictureBox();
            this.UP2 = new System.Windows.Forms.PictureBox();
            this.DOWN1 = new System.Windows.Forms.PictureBox();
            this.UP1 = new System.Windows.Forms.PictureBox();
            this.DOWN0 = new System.Windows.Forms.PictureBox();
            this.UP0 = new System.Windows.Forms.PictureBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.SearchFieldDatabase = new System.Windows.Forms.TextBox();
            this.BasePanel_3 = new System.Windows.Forms.Panel();
            this.SortedColumn = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.filterBtn = new System.Windows.Forms.Button();
            this.deleteBtn = new System.Windows.Forms.Button();
            this.editBtn = new System.Windows.Forms.Button();
            this.viewBtn = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.requestFromMachine = new System.Windows.Forms.Button();
            this.BasePanel_4 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.BasePanel_5 = new System.Windows.Forms.Panel();
            this.SortColumnLabel = new System.Windows.Forms.Label();
            this.synchronizeProgressBar = new System.Windows.Forms.ProgressBar();
            this.machine_list = new QuaroTo.Custom_Classes.Other.CustListView();
            this.id_machine = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.BasePanel_0.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DOWN3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UP3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DOWN4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UP4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DOWN2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UP2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DOWN1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UP1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DOWN0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UP0)).BeginInit();
            this.BasePanel_3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.BasePanel_4.SuspendLayout();
            this.panel4.SuspendLayout();
            this.BasePanel_5.SuspendLayout();
            this.SuspendLayout();
            // 
            // BasePanel_0
            // 
            this.BasePanel_0.BackColor = System.Drawing.Color.White;
            this.BasePanel_0.Controls.Add(this.dbRecordsList);
            this.BasePanel_0.Controls.Add(this.panel2);
            this.BasePanel_0.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.BasePanel_0.Location = new System.Drawing.Point(63, 49);
            this.BasePanel_0.Name = "BasePanel_0";
            this.BasePanel_0.Size = new System.Drawing.Size(514, 634);
            this.BasePanel_0.TabIndex = 19;
            // 
            // dbRecordsList
            // 
            this.dbRecordsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.textR,
            this.viewR,
            this.idR,
            this.dateR,
            this.intervalR,
            this.OperatorR,
            this.memoR,
            this.deleteR});
            this.dbRecordsList.HideSelection = false;
            this.dbRecordsList.Location = new System.Drawing.Point(0, 10);
            this.dbRecordsList.MultiSelect = false;
            this.dbRecordsList.Name = "dbRecordsList";
            this.dbRecordsList.OwnerDraw = true;
            this.dbRecordsList.Size = new System.Drawing.Size(511, 621);
            this.dbRecordsList.TabIndex = 58;
            this.dbRecordsList.UseCompatibleStateImageBehavior = false;
            this.dbRecordsList.View = System.Windows.Forms.View.Details;
            this.dbRecordsList.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.RecordList_ColumnClick);
            this.dbRecordsList.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.RecordsDatabaseList_ColumnWidthChanging);
            this.dbRecordsList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dbRecordsList_MouseClick);
            // 
            // textR
            // 
            this.textR.DisplayIndex = 7;
            this.textR.Text = "Text";
            this.textR.Width = 0;
            // 
            // viewR
            // 
            this.viewR.DisplayIndex = 0;
            this.viewR.Text = "";
            this.viewR.Width = 32;
            // 
            // idR
            // 
            this.idR.DisplayIndex = 1;
            this.idR.Text = "Id";
            this.idR.Width = 50;
            // 
            // dateR
            // 
            this.dateR.DisplayIndex = 2;
            this.dateR.Text = "Date";
            this.dateR.Width = 120;
            // 
            // intervalR
            // 
            this.intervalR.DisplayIndex = 3;
            this.intervalR.Text = "Interval";
            // 
            // OperatorR
            // 
            this.OperatorR.DisplayIndex = 4;
            this.OperatorR.Text = "Operator";
            // 
            // memoR
            // 
            this.memoR.DisplayIndex = 5;
            this.memoR.Text = "Memo";
            this.memoR.Width = 130;
            // 
            // deleteR
            // 
            this.deleteR.DisplayIndex = 6;
            this.deleteR.Text = "";
            this.deleteR.Width = 32;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.panel2.Controls.Add(this.passprotect);
            this.panel2.Controls.Add(this.passpanel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(514, 10);
            this.panel2.TabIndex = 3;
            // 
            // passprotect
            // 
            this.passprotect.Location = new System.Drawing.Point(657, 10);
            this.passprotect.Name = "passprotect";
            this.passprotect.Size = new System.Drawing.Size(70, 279);
            this.passprotect.TabIndex = 50;
            // 
            // passpanel
            // 
            this.passpanel.BackColor = System.Drawing.Color.White;
            this.passpanel.Location = new System.Drawing.Point(481, 10);
            this.passpanel.Name = "passpanel";
            this.passpanel.Size = new System.Drawing.Size(33, 604);
            this.passpanel.TabIndex = 52;
            // 
            // DOWN3
            // 
            this.DOWN3.Image = ((System.Drawing.Image)(resources.GetObject("DOWN3.Image")));
            this.DOWN3.Location = new System.Drawing.Point(423, 18);
            this.DOWN3.Name = "DOWN3";
            this.DOWN3.Size = new System.Drawing.Size(8, 7);
            this.DOWN3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.DOWN3.TabIndex = 56;
            this.DOWN3.TabStop = false;
            this.DOWN3.Visible = false;
            // 
            // UP3
            // 
            this.UP3.Image = ((System.Drawing.Image)(resources.GetObject("UP3.Image")));
            this.UP3.Location = new System.Drawing.Point(423, 9);
            this.UP3.Name = "UP3";
            this.UP3.Size = new System.Drawing.Size(8, 8);
            this.UP3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.UP3.TabIndex = 55;
            this.UP3.TabStop = false;
            this.UP3.Visible = false;
            // 
            // DOWN4
            // 
            this.DOWN4.Image = ((System.Drawing.Image)(resources.GetObject("DOWN4.Image")));
            this.DOWN4.Location = new System.Drawing.Point(447, 18);
            this.DOWN4.Name = "DOWN4";
            this.DOWN4.Size = new System.Drawing.Size(8, 7);
            this.DOWN4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.DOWN4.TabIndex = 54;
            this.DOWN4.TabStop = false;
            this.DOWN4.Visible = false;
            // 
            // UP4
            // 
            this.UP4.Image = ((System.Drawing.Image)(resources.GetObject("UP4.Image")));
            this.UP4.Location = new System.Drawing.Point(447, 9);
            this.UP4.Name = "UP4";
            this.UP4.Size = new System.Drawing.Size(8, 8);
            this.UP4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.UP4.TabIndex = 53;
            this.UP4.TabStop = false;
            this.UP4.Visible = false;
            // 
            // DOWN2
            // 
            this.DOWN2.Image = ((System.Drawing.Image)(resources.GetObject("DOWN2.Image")));
            this.DOWN2.Location = new System.Drawing.Point(397, 18);
            this.DOWN2.Name = "DOWN2";
            this.DOWN2.Size = new System.Drawing.Size(8, 7);
            this.DOWN2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.DOWN2.TabIndex = 41;
            this.DOWN2.TabStop = false;
            this.DOWN2.Visible = false;
            // 
            // UP2
            // 
            this.UP2.Image = ((System.Drawing.Image)(resources.GetObject("UP2.Image")));
            this.UP2.Location = new System.Drawing.Point(397, 9);
            this.UP2.Name = "UP2";
            this.UP2.Size = new System.Drawing.Size(8, 8);
            this.UP2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.UP2.TabIndex = 40;
            this.UP2.TabStop = false;
            this.UP2.Visible = false;
            // 
            // DOWN1
            // 
            this.DOWN1.Image = ((System.Drawing.Image)(resources.GetObject("DOWN1.Image")));
            this.DOWN1.Location = new System.Drawing.Point(372, 18);
            this.DOWN1.Name = "DOWN1";
            this.DOWN1.Size = new System.Drawing.Size(8, 7);
            this.DOWN1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.DOWN1.TabIndex = 39;
            this.DOWN1.TabStop = false;
            this.DOWN1.Visible = false;
            // 
            // UP1
            // 
            this.UP1.Image = ((System.Drawing.Image)(resources.GetObject("UP1.Image")));
            this.UP1.Location = new System.Drawing.Point(372, 9);
            this.UP1.Name = "UP1";
            this.UP1.Size = new System.Drawing.Size(8, 8);
            this.UP1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.UP1.TabIndex = 38;
            this.UP1.TabStop = false;
            this.UP1.Visible = false;
            // 
            // DOWN0
            // 
            this.DOWN0.Image = ((System.Drawing.Image)(resources.GetObject("DOWN0.Image")));
            this.DOWN0.Location = new System.Drawing.Point(347, 18);
            this.DOWN0.Name = "DOWN0";
            this.DOWN0.Size = new System.Drawing.Size(8, 7);
            this.DOWN0.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.DOWN0.TabIndex = 37;
            this.DOWN0.TabStop = false;
            this.DOWN0.Visible = false;
            // 
            // UP0
            // 
            this.UP0.Image = ((System.Drawing.Image)(resources.GetObject("UP0.Image")));
            this.UP0.Location = new System.Drawing.Point(347, 9);
            this.UP0.Name = "UP0";
            this.UP0.Size = new System.Drawing.Size(8, 8);
            this.UP0.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.UP0.TabIndex = 36;
            this.UP0.TabStop = false;
            this.UP0.Visible = false;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "edit.png");
            this.imageList1.Images.SetKeyName(1, "filter.png");
            this.imageList1.Images.SetKeyName(2, "garbage.png");
            this.imageList1.Images.SetKeyName(3, "view.png");
            // 
            // SearchFieldDatabase
            // 
            this.SearchFieldDatabase.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SearchFieldDatabase.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.SearchFieldDatabase.Location = new System.Drawing.Point(6, 6);
            this.SearchFieldDatabase.Name = "SearchFieldDatabase";
            this.SearchFieldDatabase.Size = new System.Drawing.Size(162, 13);
            this.SearchFieldDatabase.TabIndex = 26;
            this.SearchFieldDatabase.Text = "🔍 Search";
            this.SearchFieldDatabase.TextChanged += new System.EventHandler(this.SearchField_TextChanged);
            this.SearchFieldDatabase.Enter += new System.EventHandler(this.RemoveText);
            this.SearchFieldDatabase.Leave += new System.EventHandler(this.AddText);
            // 
            // BasePanel_3
            // 
            this.BasePanel_3.BackColor = System.Drawing.Color.White;
            this.BasePanel_3.Controls.Add(this.SearchFieldDatabase);
            this.BasePanel_3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.BasePanel_3.Location = new System.Drawing.Point(63, 18);
            this.BasePanel_3.Name = "BasePanel_3";
            this.BasePanel_3.Size = new System.Drawing.Size(171, 25);
            this.BasePanel_3.TabIndex = 19;
            this.BasePanel_3.Visible = false;
            // 
            // SortedColumn
            // 
            this.SortedColumn.AutoSize = true;
            this.SortedColumn.Location = new System.Drawing.Point(240, 24);
            this.SortedColumn.Name = "SortedColumn";
            this.SortedColumn.Size = new System.Drawing.Size(13, 13);
            this.SortedColumn.TabIndex = 30;
            this.SortedColumn.Text = "0";
            this.SortedColumn.Visible = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(639, 647);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(8, 7);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabIndex = 35;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Visible = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(639, 638);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(8, 8);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox4.TabIndex = 34;
            this.pictureBox4.TabStop = false;
            this.pictureBox4.Visible = false;
            // 
            // filterBtn
            // 
            this.filterBtn.BackColor = System.Drawing.Color.Transparent;
            this.filterBtn.FlatAppearance.BorderSize = 0;
            this.filterBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.filterBtn.Image = ((System.Drawing.Image)(resources.GetObject("filterBtn.Image")));
            this.filterBtn.Location = new System.Drawing.Point(740, 638);
            this.filterBtn.Name = "filterBtn";
            this.filterBtn.Size = new System.Drawing.Size(23, 23);
            this.filterBtn.TabIndex = 29;
            this.filterBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.filterBtn.UseVisualStyleBackColor = false;
            this.filterBtn.Visible = false;
            // 
            // deleteBtn
            // 
            this.deleteBtn.BackColor = System.Drawing.Color.Transparent;
            this.deleteBtn.FlatAppearance.BorderSize = 0;
            this.deleteBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.deleteBtn.Image = ((System.Drawing.Image)(resources.GetObject("deleteBtn.Image")));
            this.deleteBtn.Location = new System.Drawing.Point(711, 638);
            this.deleteBtn.Name = "deleteBtn";
            this.deleteBtn.Size = new System.Drawing.Size(23, 23);
            this.deleteBtn.TabIndex = 28;
            this.deleteBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.deleteBtn.UseVisualStyleBackColor = false;
            this.deleteBtn.Visible = false;
            // 
            // editBtn
            // 
            this.editBtn.BackColor = System.Drawing.Color.Transparent;
            this.editBtn.FlatAppearance.BorderSize = 0;
            this.editBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.editBtn.Image = ((System.Drawing.Image)(resources.GetObject("editBtn.Image")));
            this.editBtn.Location = new System.Drawing.Point(682, 638);
            this.editBtn.Name = "editBtn";
            this.editBtn.Size = new System.Drawing.Size(23, 23);
            this.editBtn.TabIndex = 27;
            this.editBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.editBtn.UseVisualStyleBackColor = false;
            this.editBtn.Visible = false;
            // 
            // viewBtn
            // 
            this.viewBtn.BackColor = System.Drawing.Color.Transparent;
            this.viewBtn.FlatAppearance.BorderSize = 0;
            this.viewBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.viewBtn.Image = ((System.Drawing.Image)(resources.GetObject("viewBtn.Image")));
            this.viewBtn.Location = new System.Drawing.Point(653, 638);
            this.viewBtn.Name = "viewBtn";
            this.viewBtn.Size = new System.Drawing.Size(23, 23);
            this.viewBtn.TabIndex = 26;
            this.viewBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.viewBtn.UseVisualStyleBackColor = false;
            this.viewBtn.Visible = false;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(502, 20);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 39;
            this.button1.Text = "Refresh";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // requestFromMachine
            // 
            this.requestFromMachine.Location = new System.Drawing.Point(914, 19);
            this.requestFromMachine.Name = "requestFromMachine";
            this.requestFromMachine.Size = new System.Drawing.Size(75, 23);
            this.requestFromMachine.TabIndex = 58;
            this.requestFromMachine.Text = "Synchronize";
            this.requestFromMachine.UseVisualStyleBackColor = true;
            this.requestFromMachine.Click += new System.EventHandler(this.requestFromMachine_Click);
            // 
            // BasePanel_4
            // 
            this.BasePanel_4.BackColor = System.Drawing.Color.White;
            this.BasePanel_4.Controls.Add(this.panel4);
            this.BasePanel_4.Controls.Add(this.machine_list);
            this.BasePanel_4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.BasePanel_4.Location = new System.Drawing.Point(796, 49);
            this.BasePanel_4.Name = "BasePanel_4";
            this.BasePanel_4.Size = new System.Drawing.Size(197, 634);
            this.BasePanel_4.TabIndex = 53;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.panel4.Controls.Add(this.panel5);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(197, 10);
            this.panel4.TabIndex = 3;
            // 
            // panel5
            // 
            this.panel5.Location = new System.Drawing.Point(657, 10);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(70, 279);
            this.panel5.TabIndex = 50;
            // 
            // BasePanel_5
            // 
            this.BasePanel_5.BackColor = System.Drawing.Color.White;
            this.BasePanel_5.Controls.Add(this.SortColumnLabel);
            this.BasePanel_5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.BasePanel_5.Location = new System.Drawing.Point(259, 19);
            this.BasePanel_5.Name = "BasePanel_5";
            this.BasePanel_5.Size = new System.Drawing.Size(60, 25);
            this.BasePanel_5.TabIndex = 27;
            this.BasePanel_5.Visible = false;
            // 
            // SortColumnLabel
            // 
            this.SortColumnLabel.AutoSize = true;
            this.SortColumnLabel.Location = new System.Drawing.Point(3, 6);
            this.SortColumnLabel.Name = "SortColumnLabel";
            this.SortColumnLabel.Size = new System.Drawing.Size(16, 13);
            this.SortColumnLabel.TabIndex = 59;
            this.SortColumnLabel.Text = "Id";
            this.SortColumnLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // synchronizeProgressBar
            // 
            this.synchronizeProgressBar.Location = new System.Drawing.Point(808, 20);
            this.synchronizeProgressBar.Name = "synchronizeProgressBar";
            this.synchronizeProgressBar.Size = new System.Drawing.Size(100, 23);
            this.synchronizeProgressBar.TabIndex = 59;
            this.synchronizeProgressBar.Visible = false;
            // 
            // machine_list
            // 
            this.machine_list.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.machine_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.id_machine});
            this.machine_list.ForeColor = System.Drawing.SystemColors.WindowText;
            this.machine_list.HideSelection = false;
            this.machine_list.Location = new System.Drawing.Point(3, 13);
            this.machine_list.MultiSelect = false;
            this.machine_list.Name = "machine_list";
            this.machine_list.Size = new System.Drawing.Size(191, 621);
            this.machine_list.TabIndex = 59;
            this.machine_list.UseCompatibleStateImageBehavior = false;
            this.machine_list.View = System.Windows.Forms.View.List;
            this.machine_list.Click += new System.EventHandler(this.machine_list_Click);
            // 
            // id_machine
            // 
            this.id_machine.Text = "Id";
            this.id_machine.Width = 190;
            // 
            // RecordsDash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(209)))), ((int)(((byte)(236)))));
            this.Controls.Add(this.synchronizeProgressBar);
            this.Controls.Add(this.DOWN3);
            this.Controls.Add(this.BasePanel_5);
            this.Controls.Add(this.UP3);
            this.Controls.Add(this.BasePanel_4);
            this.Controls.Add(this.DOWN4);
            this.Controls.Add(this.requestFromMachine);
            this.Controls.Add(this.UP4);
            this.Controls.Add(this.DOWN2);
            this.Controls.Add(this.UP2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.DOWN1);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.UP1);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.DOWN0);
            this.Controls.Add(this.SortedColumn);
            this.Controls.Add(this.UP0);
            this.Controls.Add(this.filterBtn);
            this.Controls.Add(this.deleteBtn);
            this.Controls.Add(this.editBtn);
            this.Controls.Add(this.viewBtn);
            this.Controls.Add(this.BasePanel_3);
            this.Controls.Add(this.BasePanel_0);
            this.Name = "RecordsDash";
            this.Size = new System.Drawing.Size(1057, 700);
            this.Load += new System.EventHandler(this.RecordsDash_Load);
            this.BasePanel_0.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DOWN3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UP3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DOWN4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UP4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DOWN2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UP2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DOWN1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UP1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DOWN0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UP0)).EndInit();
            this.BasePanel_3.ResumeLayout(false);
            this.BasePanel_3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.BasePanel_4.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.BasePanel_5.ResumeLayout(false);
            this.BasePanel_5.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
