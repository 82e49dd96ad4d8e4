/*
 * Keeps a map of records keyed by row text alongside a CustListView, and overlays a view button
 * and a delete button on the records panel for each row. InsertRow adds the list row, its two
 * buttons and the map entry. DeleteRow removes a row and its buttons, then rebuilds all the
 * buttons through UpdateButtons, which needs a list to have been stored by an earlier InsertRow.
 * Each button's Text holds "name:key:type", and the click handlers split it to pass the key to the
 * callbacks set by SetViewFunctie and SetDeleteFunctie. A TransparentPanel at the end fills its
 * background at a chosen opacity.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalroNex.Custom_Classes;
using GalroNex.Designs.UserControls;
using QuaroTo.Designs.Controllers;

namespace QuaroTo.Custom_Classes.Other
{
    public class DynamicSearchTable<K>
    {
        private ComponentResourceManager resources;
        private GetterType type;

        /// <summary>
        /// Entries are keyed by the first display field, not by the key argument of InsertRow.
        /// </summary>
        private Dictionary<string, K> recordsByIdentifyer;

        private FuncAction viewF;
        private FuncAction deleteF;

        /// <summary>
        /// Entries are added in the order CreateButtons runs. After UpdateButtons, entry n is the
        /// button pair for the row at TopItemIndex + n.
        /// </summary>
        private List<PictureBox> viewList;
        private List<PictureBox> deleteList;

        /// <summary>
        /// The list the rows were inserted into; UpdateButtons lays the buttons over its rows again.
        /// </summary>
        private CustListView listView;

        /// <summary>
        /// Receives the key taken from the Text of the clicked button.
        /// </summary>
        public delegate void FuncAction(string key);

        public int TopItemIndex = 0;

        public DynamicSearchTable(GetterType Type)
        {
            type = Type;
            // The button images are loaded from the resources of RecordsDash by name.
            resources = new ComponentResourceManager(typeof(RecordsDash));
            recordsByIdentifyer = new Dictionary<string, K>();

            viewList = new List<PictureBox>();
            deleteList = new List<PictureBox>();
        }

        /*
         * Returns True if Inserted
         * Return False if not 
         * Item needs key and field[0] same 
         */

        /*Insert a row item*/
        public bool InsertRow(K item, string key, ref CustListView data, params string[] fields)
        {
            try
            {
                listView = data;
                // A duplicate first field returns false without adding anything. Empty fields
                // throws inside the try block and also returns false.
                if (recordsByIdentifyer.ContainsKey(fields[0])) return false;

                ListViewItem viewItem = new ListViewItem();
                viewItem.Text = fields[0];

                // The loop starts at 0, so the first subitem repeats the item text.
                for (int i = 0; i < fields.Length; i++)
                {
                    viewItem.SubItems.Add(fields[i]);
                }

                data.Items.Add(viewItem);

                // The new row is the last item, so the buttons are placed at its bounds.
                // CreateButtons swallows its own failures, so the map entry is added even if no
                // buttons were made.
                CreateButtons(ref data, data.Items.Count - 1, item, fields[0]);
                recordsByIdentifyer.Add(fields[0], item);

            }
            catch (Exception e)
            {
                Logger.Error(e);
                ExceptionLogger.LogError(e);
                Logger.Error("QuaroTo.Custom_Classes.Other.DynamicSearchTable.InsertRow()");
                return false;
            }

            return true;
        }

        /*Get value from search table with key*/
        internal void TryGetValue(string key, out K value)
        {
            // A missing key leaves value as default(K).
            recordsByIdentifyer.TryGetValue(key, out value);
        }

        public bool InsertRow(K item, string key, params string[] items)
        {
            return false;
        }

        /*Delete row that have the specified key*/
        public void DeleteRow(string key, ref CustListView data)
        {
            for (int i = 0; i < data.Items.Count; i++)
            {
                // Rows are matched on trimmed text, and only the first match is removed. Buttons
                // are taken from the same index, so the method relies on the lists being aligned
                // with the rows.
                if (data.Items[i].Text.Trim().Equals(key))
                {
                    removeButton(viewList[i]);
                    removeButton(deleteList[i]);
                    viewList.RemoveAt(i);
                    deleteList.RemoveAt(i);
                    data.Items.RemoveAt(i);
                    break;
                }
            }

            data.Update();

            // The map entry is removed even if no row matched.
            recordsByIdentifyer.Remove(key);
            // UpdateButtons lays the buttons of the remaining rows anew, so entry i of both lists
            // belongs to row i again.
            UpdateButtons();

        }

        internal void Remove(string key)
        {
            // Removes the map entry only. The row and its buttons stay.
            recordsByIdentifyer.Remove(key);
        }

        public void DeleteRow(string key)
        {
            
        }

        /*Removes all rows but not columns*/
        public void DeleteAll(ref CustListView data)
        {
            // The rows are cleared before the buttons, so a later UpdateButtons finds nothing to
            // rebuild.
            data.Items.Clear();
            removeButtons();
            recordsByIdentifyer.Clear();
        }

        /*Removes all the view and delete buttons*/
        public void removeButtons()
        {
            // Control.Invoke runs the removal on the panel's UI thread and waits for it to finish.
            // It throws InvalidOperationException if the panel has no handle, and UpdateButtons
            // silently ignores that exception.
            OBBENIAEnvironment.Instance.GetFormManager().GetRecordsManager().getPanel().Invoke((MethodInvoker)(() => {
                foreach (PictureBox view in viewList)
                {
                    removeButton(view);
                }

                viewList.Clear();

                foreach (PictureBox view in deleteList)
                {
                    removeButton(view);
                }

                deleteList.Clear();
    }));
        }

        /*Takes a button off the panel and frees it with its image*/
        private void removeButton(PictureBox button)
        {
            OBBENIAEnvironment.Instance.GetFormManager().GetRecordsManager().getPanel().Controls.Remove(button);
            // Each button holds its own image from resources.GetObject, so the image is disposed
            // together with the button.
            button.Image?.Dispose();
            button.Dispose();
        }

        /*Removes all rows but not columns without the data parameter */
        public void DeleteAll()
        {
            // Any failure of removeButtons is swallowed; the map is cleared before it.
            try
            {
                recordsByIdentifyer.Clear();
                removeButtons();
            }
            catch
            {
            }
        }

        /*updates all the Btns buttons to show in the records UI*/
        public void Update()
        {
            /*Update Btns currently in the datatable*/

            UpdateButtons();
        }

        /// <summary>
        /// The foreach only bounds the number of passes; the real index is i. The key comes from
        /// row i, but the button is placed at row viewList.Count(). For example, with TopItemIndex
        /// = 3 and 10 rows, the keys of rows 3–9 get buttons at the positions of rows 0–6.
        /// </summary>
        private void itterateItems(ref CustListView data)
        {
            string key = string.Empty;
            int i = TopItemIndex;
            foreach (ListViewItem item in data.Items)
            {
                if (!(i < data.Items.Count))
                {
                    break;
                }

                key = data.Items[i++].Text.Trim();
                K value;

                TryGetValue(key, out value);

                CreateButtons(ref data, viewList.Count(), value, key);
            }
        }

        /*updates all the Btns buttons to show in the records UI
        */
        public void UpdateButtons()
        {
            string key = string.Empty;
            try
            {
                // The lists are emptied first, so the rebuild starts numbering its positions from
                // 0.
                removeButtons();
                if (listView != null)
                    itterateItems(ref listView);
            }catch(InvalidOperationException)
            {
                
            }catch(Exception e)
            {
                Logger.Error(key + " - "+e.ToString());
                ExceptionLogger.LogError(e);
                Logger.Error("QuaroTo.Custom_Classes.Other.DynamicSearchTable.UpdateButtons()");
            }
        }
        
        /*Set lamda sets the view action*/
        public void SetViewFunctie(FuncAction action)
        {
            viewF = action;
        }

        /*Set lamda sets the delete action*/
        public void SetDeleteFunctie(FuncAction action)
        {
            deleteF = action;
        }
        
        /* Mass insertion, more efficent - Callbacks are used to pass information*/
        public void InsertRange(K[] items, string[] keys, ref CustListView data, Func<K, string>[] callbacks)
        {   
            for(int i = 0; i < items.Length; i++)
            {   
                // The callbacks produce the row's fields in order. Whatever callbacks[0] returns
                // becomes both the row text and the map key, so items with duplicate keys are
                // skipped silently.
                var fields = new string[callbacks.Length];

                for (int j = 0; j < callbacks.Length; j++)
                    fields[j] = callbacks[j](items[i]);

                InsertRow(items[i], keys[i], ref data, fields);
            }

        }

        public void InsertRange(K[] recordItems, string[] keys, Func<K, string>[] callbacks)
        {
            
        }



        /* Create buttons - row 0 = datatable items - another column of buttons for two stack*/
        private void CreateButtons(ref CustListView data, int row, K item, string key)
        {
            try
            {
                // The view button uses position 0 and sits near the left edge. The delete button
                // uses position 1 and sits near the right edge of the list's parent.
                PictureBox viewBtn = createButton(ref data, new EventHandler(viewFunc), key, row, name: "0", image: "viewBtn.Image");
                PictureBox deleteBtn = createButton(ref data, new EventHandler(deleteFunc), key, row, 1, "1", "deleteBtn.Image");

                // A pair is added to the lists only if both buttons were created, which keeps the
                // two lists the same length.
                viewList.Add(viewBtn);
                deleteList.Add(deleteBtn);

                OBBENIAEnvironment.Instance.GetFormManager().GetRecordsManager().getPanel().Controls.Add(viewBtn);
                OBBENIAEnvironment.Instance.GetFormManager().GetRecordsManager().getPanel().Controls.Add(deleteBtn);
            }
            catch (Exception)
            {

            }

        }

        /*Centeral button factory*/
        private PictureBox createButton(ref CustListView data, EventHandler eventHandler, string key, int row = 0, int posInRow = 0, string name = "", string image = "filterBtn.Image", string text = "")
        {
            PictureBox pictureBox = new PictureBox();
            // The click handlers read part 1 of this text as the key, so a key that contains ':'
            // is cut off at its first colon.
            pictureBox.Text = name + ":" +key + ":" + type;
            pictureBox.Click += eventHandler;
            pictureBox.BackColor = Color.Transparent;
            pictureBox.Image = ((System.Drawing.Image)(resources.GetObject(image)));
            pictureBox.Name = name;
            int buttonDistFromLeftEdge = 8;
            int width = 23;
            int height = 16;
            // The Y position comes from the row's bounds plus 11. At position 0 the X position is
            // 8 and the button is 23×16.
            Point loc = new Point(0, data.Items[row].Bounds.Y);
            if (posInRow == 1)
            {
                height = 14;
                width = 14;
                // Example: a parent width of 500 gives 500 − (14 + 16) = 470, and the shift below
                // adds 8, giving 478 for a 14×14 button.
                loc.X = (data.Parent.Width - (width + (buttonDistFromLeftEdge * 2)));
                pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            }
            loc.X += buttonDistFromLeftEdge;
            loc.Y += 11;
            pictureBox.Location = loc;
            pictureBox.Size = new Size(width, height);
            pictureBox.BringToFront();

            return pictureBox;
        }

        /*Delete lamda*/
        private void deleteFunc(object sender, EventArgs e)
        {
            PictureBox obj = (PictureBox)sender;
            // The key is passed without trimming here, while viewFunc trims it.
            Logger.Debug("Delete Record (" + obj.Text.Split(':')[1] + " - " + obj.Text.Split(':')[2] + ")");
            /*Callback - Takes id as param*/
            if (deleteF != null) deleteF(obj.Text.Split(':')[1]);
        }

        /// <summary>
        /// The stored entry under id(item) is replaced by item. A missing id yields default(K),
        /// which returns false when K is a reference type.
        /// </summary>
        internal bool UpdateItem(K item, Func<K,string> id)
        {
            K k;
            recordsByIdentifyer.TryGetValue(id(item),out k);

            if (k == null)
                return false;

            recordsByIdentifyer.Remove(id(k));
            recordsByIdentifyer.Add(id(item), item);

            return true;
        }

        /*View lamda*/
        private void viewFunc(object sender, EventArgs e)
        {
            PictureBox obj = (PictureBox)sender;
            Logger.Debug("View Record (" + obj.Text.Split(':')[1] + " - " + obj.Text.Split(':')[2] + ")");
            /*Callback - Takes id as param*/
            if (viewF != null) viewF(obj.Text.Split(':')[1].Trim());
        }

        internal bool ContainsKey(string key)
        {
            return recordsByIdentifyer.ContainsKey(key);
        }

        public List<K> GetItems()
        {
           // This returns a new list, so changing it does not affect the table.
           return recordsByIdentifyer.Values.ToList();
        }

        internal Dictionary<string, K> getDictionary()
        {
           // This returns the live map, so changes made through it affect later lookups and
           // duplicate checks.
           return recordsByIdentifyer;
        }

        public GetterType getType()
        {
            return type;
        }
    }

    public class TransparentPanel : Panel
    {
        /// <summary>
        /// WS_EX_TRANSPARENT is the Win32 extended style that paints a window after the sibling
        /// windows beneath it, so those siblings show through.
        /// </summary>
        private const int WS_EX_TRANSPARENT = 0x20;

        private int opacity = 50;

        public int Opacity
        {
            get
            {
                return this.opacity;
            }
            set
            {
                // Values outside 0 to 100 throw, and the stored opacity is left unchanged.
                if (value < 0 || value > 100)
                    throw new ArgumentException("Value must be between 0 and 100");
                this.opacity = value;
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle = cp.ExStyle | WS_EX_TRANSPARENT;

                return cp;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The percentage is scaled to an alpha value, so 50 gives 50 * 255 / 100 = 127 after
            // integer division.
            using (var backBrush = new SolidBrush(Color.FromArgb(this.opacity * 255 / 100, this.BackColor)))
            {
                e.Graphics.FillRectangle(backBrush, this.ClientRectangle);
            }

            base.OnPaint(e);
        }
    }
}
