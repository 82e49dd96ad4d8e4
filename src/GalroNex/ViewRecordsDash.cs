/*
 * A WinForms user control that shows one temperature session, either downloaded from the connected
 * machine or opened from the database, as a zoomable LiveCharts line chart with an overview chart
 * below it, plus statistics, memo, operator and export controls. LoadSession pulls readings page
 * by page through request packets and then passes a MeasurementInformation to UploadSession.
 * UploadSession is also the entry point for database records: it fills the model, labels and
 * overview chart, then resets the zoom. The shared DataModelLiveChartMeasured holds every reading
 * and the visible index range (XMin/XMax). Crop clicks, undo, time-window choices, overview
 * dragging and the pan loops all move that range through loadReporter.Report, usually followed by
 * updateZoomed. Saving goes through DiscardOrSaveSession or the Save button into SQLite, and
 * leaving the view clears state with cleanData and disable.
 */
namespace GalroNex
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using System.Diagnostics;
    using System.IO;
    using LiveCharts.Wpf;
    using LiveCharts;
    using LiveCharts.Defaults;
    using LiveCharts.Helpers;
    using GalroNex.Custom_Classes;
    using LiveCharts.Geared;
    using QuaroTo.Custom_Classes.Exports.Serializable;
    using QuaroTo.Custom_Classes.CustomCharts;
    using QuaroTo.Custom_Classes.SQL;
    using QuaroTo.Custom_Classes.SQL.Serializable;
    using QuaroTo.Custom_Classes;
    using QuaroTo.Custom_Classes.Factory;
    using System.Runtime.InteropServices;
    using QuaroTo.Custom_Classes.ClientServer.Packets;
    using QuaroTo.Custom_Classes.Support;

    public partial class ViewRecordsDash : UserControl
    {

        /* CHART SERIES */
        private LineSeries _mesuredData;
        /// <summary>
        /// Plots the crop clicks held in _clickedPoints; it stays collapsed until the first click
        /// and is collapsed again when button1_Click applies a crop.
        /// </summary>
        private LineSeries _clickedData;

        /* CHART AXIS */
        private Axis _xAxis;
        /// <summary>
        /// Both axes are built in initializeChart. The X axis is bound two-way to XMin/XMax, so
        /// chart zooming and the model stay in step, while the Y axis only follows YMin/YMax.
        /// </summary>
        private Axis _yAxis;
        private Separator _separator;

        /* DATA MODEL */
        private DataModelLiveChartMeasured _dataModel;

        /* Select Data */
        private int br = 15;
        /// <summary>
        /// True at start and while the Harmonica time window is chosen; only then do chart clicks
        /// select a crop range, and every fixed time window sets it false.
        /// </summary>
        private bool _harmonica = true;
        /// <summary>
        /// When true, a new time window keeps the right edge (XMax) fixed. A mouse down on the
        /// overview chart or a crop sets it false, so a later window change grows or shrinks the
        /// range around its middle. Reset, and undoing back to the oldest entry, set it true again.
        /// </summary>
        private bool _allowUpdate = true;
        /// <summary>
        /// Set by the Stop download button and checked once per page in LoadSession; disable()
        /// clears it for the next download.
        /// </summary>
        private bool _forceStopDownload = false;
        /// <summary>
        /// Width of the visible range in readings for the fixed time windows; UploadSession sets it
        /// to the last index so the first reset shows everything.
        /// </summary>
        private int window_time = 30;
        public int time_interval;
        /// <summary>
        /// Crop clicks stored as first point, a NaN separator point, second point, so a complete
        /// selection has three entries and button1_Click reads indices 0 and 2.
        /// </summary>
        private ChartValues<ObservablePoint> _clickedPoints;
        /// <summary>
        /// Session now on screen. An Id of -1 (sessions built by LoadSession), or any Id below 1,
        /// means it has no database row yet.
        /// </summary>
        private MeasurementInformation _info;
        /// <summary>
        /// Start of the session, copied from the loaded MeasurementInformation and written into
        /// every record this view saves or exports.
        /// </summary>
        private DateTime StartTime;

        /// <summary>
        /// Crop history. Each entry is the range (min, max) that was visible before a crop, newest
        /// last, and the pair (0, -1) stands for the full session.
        /// </summary>
        private List<KeyValuePair<int, int>> _executedCrops = new List<KeyValuePair<int, int>>();
        /// <summary>
        /// Number of undo steps taken since the last crop, counted back from the newest history
        /// entry; button1_Click drops that many entries before it records a new crop.
        /// </summary>
        private int undoIndex = 0;

        /// <summary>
        /// 0 before the first click of a crop pair and 1 after it; the second click sets it back to
        /// 0.
        /// </summary>
        private int click_index = 0;
        /// <summary>
        /// Last mouse X on the overview chart, in chart values. When the selected range is too
        /// narrow to tell its two handles apart, the drag direction measured against this value
        /// picks the left or right edge.
        /// </summary>
        private double previousPosition = 0;

        /// <summary>
        /// Set by memo and operator edits, and by UploadSession for sessions that are not from the
        /// database; it decides whether leaving or browsing to another record first asks to save.
        /// </summary>
        internal bool changeMade = false;

        /// <summary>
        /// True from the start of LoadSession until its page loop finishes or is stopped.
        /// </summary>
        public bool isLoading = false;
        /// <summary>
        /// Replaced on every press of a pan button; the matching MouseUp cancels whichever source
        /// is current.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

        /// <summary>
        /// Corners are rounded before the chart is built. RoundCorners clips each panel to its size
        /// at this moment, so resizing a panel later leaves the old region in place.
        /// </summary>
        public ViewRecordsDash()
        {
            InitializeComponent();

            // br (15) is used as both the width and the height of each corner ellipse.
            RoundCorners(bp_1, br);
            RoundCorners(bp_2, br);
            RoundCorners(bp_3, br);
            RoundCorners(bp_4, br);
            RoundCorners(bp_5, br);

            // initializeChart creates _dataModel, which every later method reads, so it has to run
            // before any session is loaded.
            initializeChart();
        }

        /// <summary>
        /// The WPF mouse events of the inner charts are wired here. Left clicks on the main chart
        /// define crops, and mouse down, move, enter and leave on the overview chart handle range
        /// dragging and the hover panel.
        /// </summary>
        private void ViewRecordsDash_Load(object sender, EventArgs e)
        {
            cartesianChart1.AxisX.Chart.MouseLeftButtonDown += Chart_MouseLeftButtonDown;
            scrollerChart.AxisX.Chart.MouseDown += ScrollerChart_MouseDown;

            scrollerChart.AxisX.Chart.MouseMove += ScrollerChart_MouseMove;
            scrollerChart.AxisX.Chart.MouseEnter += Chart_MouseEnter;
            scrollerChart.AxisX.Chart.MouseLeave += Chart_MouseLeave;
        }

        /// <summary>
        /// Clips a panel to a rounded rectangle the size of the panel. Size is the ellipse width
        /// and height used for each corner, so 15 cuts the corners from a 15 by 15 px ellipse. A
        /// null panel is ignored.
        /// </summary>
        private void RoundCorners(Panel Panel, int Size)
        {
            if (Panel != null)
            {
                // FromHrgn takes a copy of the region, so the handle is freed here.
                IntPtr region = CreateRoundRectRgn(0, 0, Panel.Width, Panel.Height, Size, Size);
                Panel.Region = Region.FromHrgn(region);
                DeleteObject(region);
            }
        }

        /// <summary>
        /// GDI call that returns a handle to a rounded-rectangle region; the caller owns that
        /// handle and frees it with DeleteObject.
        /// </summary>
        [DllImport("Gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        private static extern IntPtr CreateRoundRectRgn
        (
            int nLeftRect,
            int nTopRect,
            int nRightRect,
            int nBottomRect,
            int nWidthEllipse,
            int nHeightEllipse
        );
        /// <summary>
        /// Frees a GDI object handle, such as the region made in RoundCorners.
        /// </summary>
        [DllImport("Gdi32.dll", EntryPoint = "DeleteObject")]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Downloads a session page by page and ends by calling UploadSession. Each page is
        /// requested with a GetPagePacket whose callback or timeout callback sets GotPage, and the
        /// loop waits for that signal, so only one page is requested at a time. Every UI change
        /// goes through Invoke, because this loop blocks its own thread while it waits.
        /// </summary>
        internal void LoadSession(SessionInformation info)
        {
            // Update is running.
            isLoading = true;

            // Display loading panel
            loadingPanel.Invoke(new MethodInvoker(() => loadingPanel.Visible = true));

            // Check if loading bar can be set to exact value
            if (info.EndPage > 0)
            {
                // With a known end page the bar counts pages exactly: StartPage 3 and EndPage 7
                // give a maximum of 5.
                loadingBar.Invoke(new MethodInvoker(() =>
                {
                    loadingBar.Maximum = info.EndPage - info.StartPage + 1;
                    loadingBar.Value = 0;
                }));
            }
            else
            {
                // With no known end page the bar starts at 256 steps and is stretched by the loop
                // below as pages arrive.
                loadingBar.Invoke(new MethodInvoker(() =>
                {
                    loadingBar.Maximum = 256;
                    loadingBar.Value = 0;
                }));
            }

            // Preparations
            int page = info.StartPage;
            // Collects every reading of every page in order; it becomes the TemperatureData of the
            // MeasurementInformation built after the loop.
            List<float> session_temps = new List<float>();
            // An AutoResetEvent resets itself after it releases one WaitOne, so each page waits
            // for its own Set.
            AutoResetEvent GotPage = new AutoResetEvent(false);

            // Set by the page callback when it reads the end marker; it only ends the loop when
            // EndPage is -1.
            bool hasFoundEndPage = false;
            // Loop for loading session values
            while (info.EndPage != -1 ? page <= info.EndPage : !hasFoundEndPage)
            {
                // Stop is checked once per page, so a page that was already requested is still
                // waited for. Returning here skips UploadSession and enables Return to overview.
                if (_forceStopDownload)
                {
                    isLoading = false;
                    button1.Invoke(new MethodInvoker(() => button1.Enabled = true));

                    return;
                }

                // Shows progress as done/total: page 5 of a 3 to 7 session shows 3/5, and with no
                // end page the total reads ---.
                if (info.EndPage > 0)
                    loadingLabel.Invoke(new MethodInvoker(() => loadingLabel.Text = (page - info.StartPage + 1) + "/" + (info.EndPage - info.StartPage + 1)));
                else
                    loadingLabel.Invoke(new MethodInvoker(() => loadingLabel.Text = (page - info.StartPage + 1) + "/---"));

                // The page number is the only data sent; the reply arrives in the callback as a
                // byte buffer.
                GetPagePacket packetGetPage = new GetPagePacket();
                packetGetPage.setData(new object[] { page });
                packetGetPage.setCallback((buffer) =>
                {
                    // A page without a header keeps its whole buffer as readings.
                    byte[] raw_data = new byte[buffer.Length]; // Standard buffer size
                    // A first byte whose hex form is 00 marks the page that carries the session
                    // header: its first 8 bytes are skipped and the rest are read as readings. A
                    // header on any page other than StartPage is logged and reported as a loading
                    // failure, but its readings are still used.
                    if (StringFactory.ByteToHex(buffer[0]) == "00")
                    {
                        raw_data = new byte[buffer.Length - 8];
                        Logger.Debug("Found header reader on page " + page + " (SP: " + info.StartPage + ")");
                        Buffer.BlockCopy(buffer, 8, raw_data, 0, buffer.Length - 8);

                        if (page != info.StartPage)
                        {
                            Logger.Warn("Start page found on a page that is not registered as start page!!! Session may be not valid!!!");
                            NotificationManager.Instance.SendAlertNotification(ApplicationLanguage.SESSION_LOADING_FAILED);
                        }
                    }
                    else
                    {
                        Buffer.BlockCopy(buffer, 0, raw_data, 0, buffer.Length);
                    }

                    Logger.Debug("Reading bytes: " + StringFactory.ByteArrayToString(raw_data));

                    // Readings are 4 bytes each, and trailing bytes that don't fill a whole
                    // reading are ignored, so a 56-byte body gives 14 readings.
                    for (int i = 0; i < raw_data.Length / 4; i++)
                    {
                        byte[] Reading = new byte[4]; // Standard buffer size
                        Buffer.BlockCopy(raw_data, i * 4, Reading, 0, 4);

                        // The end marker stops this page and sets hasFoundEndPage; any readings
                        // after it on the same page are dropped.
                        if (Reading.SequenceEqual(StringFactory.HexToByteArray("ffffffff")))
                        {
                            Logger.Debug("Page loading ended for page", page);
                            hasFoundEndPage = true;
                            break;
                        }

                        // Zero readings and short readings are only logged; they are still added
                        // to the session.
                        float val = TemperatureFactory.ByteToTemperature(Reading);

                        if (val == 0.0)
                            Logger.Error("Temp reading 0 on page: " + page, "For i: " + i);

                        if (val.ToString().Length <= 6)
                            Logger.Error("Temp reading with less then 6 numbers for: " + val);

                        session_temps.Add(val);
                    }

                    Thread.Sleep(60);
                    // The loop is released only after this page's readings are in session_temps
                    // and hasFoundEndPage is set, so the while condition sees the end marker.
                    GotPage.Set();
                });
                // A timed-out page adds nothing to session_temps, yet the page number and the
                // progress bar still advance.
                packetGetPage.setTimeoutCallback((data) =>
                {
                    Logger.Warn("Timedout after loading page ", page.ToString(), "(" + info.StartPage + " -> " + info.EndPage + ")");
                    Logger.Warn("Page content: ", StringFactory.ByteArrayToString(data));
                    // The loop goes on with the next page, and Stop is checked again.
                    GotPage.Set();
                });

                Thread.Sleep(160);
                // The request goes out through the environment's request handler; the callback or
                // the timeout callback then ends the wait below.
                OBBENIAEnvironment.Instance.getRequestHandler().request(packetGetPage);

                // Blocks until one of the two callbacks above calls Set.
                GotPage.WaitOne();
                Thread.Sleep(60);

                page++;
                loadingBar.Invoke(new MethodInvoker(() =>
                {
                    // For a download with no end page, the maximum grows by 20 whenever the bar
                    // comes within 10 steps of it: at value 247 of 256, 257 exceeds 256 and the
                    // maximum becomes 276.
                    if (info.EndPage < 0 && loadingBar.Value + 10 > loadingBar.Maximum)
                    {
                        loadingBar.Maximum += 20;
                    }
                    loadingBar.Value = loadingBar.Value + 1;
                }));
            }

            // Hide loading panel
            loadingPanel.Invoke(new MethodInvoker(() => loadingPanel.Visible = false));
            // The Stop and Return buttons are hidden once the download completes; disable() shows
            // them again for the next load.
            button2.Invoke(new MethodInvoker(() => button2.Visible = false));
            button1.Invoke(new MethodInvoker(() => button1.Visible = false));

            Logger.Debug("Completed session!! at", page, "(" + info.StartPage + " -> " + info.EndPage + ")");

            // Sort Session information into readable object
            MeasurementInformation measurement = new MeasurementInformation(-1, info.Interval, OBBENIAEnvironment.Instance.GetFormManager().GetConnectionDash().getConnectedMachineId(), "", info.DateAndTime, session_temps, "", OBBENIAEnvironment.Instance.GetFormManager().GetConnectionDash().getConnectedSerialCode());

            // Update is not running anymore.
            isLoading = false;

            // Create a new session object and handle the upload of it. 
            UploadSession(measurement, false);
        }

        /// <summary>
        /// Displays a session from the machine or the database. All of the work runs in one Invoke
        /// on the UI thread: it clears the previous session, copies the readings into the model,
        /// fills the overview chart and statistics, and resets the zoom to the full range.
        /// fromDatabase chooses between record browsing (Previous/Next, database ID) and the
        /// unsaved state (Save button, changeMade true).
        /// </summary>
        internal void UploadSession(MeasurementInformation session, bool fromDatabase)
        {
            // Stored before the Invoke, so the save, browse and hover code all work on this
            // session.
            _info = session;
            // Update the UI.
            Invoke((MethodInvoker)(() =>
            {
                if (OBBENIAEnvironment.Instance.GetFormManager().GetSettingsManager().IsCompanyOverlayEnabled())
                    companyOverlay.Text = OBBENIAEnvironment.Instance.GetFormManager().GetSettingsManager().getCompanyOverlay();
                else companyOverlay.Text = "";
                // Clears labels, chart values and the model's readings before the new ones are
                // set. It also empties the memo, which can set changeMade; that flag gets its
                // final value further down.
                cleanData();

                prevBtn.Visible = false;
                nextBtn.Visible = false;
                saveBtn.Visible = false;

                interval.Text = session.Interval.ToString();
                StartTime = session.DateAndTime;
                machineIdLabel.Text = session.MachineId;
                serialCode.Text = session.SerialCode;
                datumLabel.Text = session.DateAndTime.ToString("dd/MM/yyyy HH:mm:ss");

                // The readings are copied into a new array and then a new list, so a later
                // cleanData that clears _dataModel.dataCollection leaves the session object's own
                // list untouched.
                float[] dummy = new float[session.TemperatureData.Count];
                session.TemperatureData.CopyTo(dummy);

                _dataModel.dataCollection = dummy.ToList();
                // Report takes the first and last reading index of the visible range; 0 to Count -
                // 1 shows every reading.
                _dataModel.loadReporter.Report(new int[] { 0, _dataModel.dataCollection.Count() - 1 });

                // Sessions without a database row (Id below 1) show N /A.
                idLabel.Text = session.Id < 1 ? "N /A" : "" + session.Id;

                // The overview chart gets one point per reading, with X as the reading index and Y
                // as the value converted by getTempertureFormatted.
                for (int i = 0; i < _dataModel.dataCollection.Count(); i++)
                {
                    scrollerChart.Series[0].Values.Add(new ObservablePoint
                    {
                        X = i,
                        Y = TemperatureFactory.getTempertureFormatted(_dataModel.dataCollection[i])
                    });
                }

                updateTotal();
                updateZoomed();
                // Setting window_time to the last index makes resetBtn_Click select the whole
                // session: with 500 readings, a window of 499 gives the range 0 to 499.
                window_time = _dataModel.dataCollection.Count() - 1;
                resetBtn_Click(null, null);

                // Setting the memo fires memoField_TextChanged, which sets changeMade. The branch
                // below sets its final value, so it has to come after these assignments.
                memoField.Text = session.Memo;
                comboBox1.Text = session.Operator;

                exportBtn.Enabled = true;
                timeWindow.Enabled = true;
                cancelBtn.Enabled = true;

                // Database records can be browsed with Previous/Next and start unchanged; machine
                // sessions show Save and count as changed.
                if (fromDatabase)
                {
                    prevBtn.Visible = true;
                    nextBtn.Visible = true;
                    label10.Visible = true;
                    idLabel.Visible = true;
                    changeMade = false;
                }
                else
                {
                    saveBtn.Visible = true;
                    saveBtn.Enabled = true;
                    changeMade = true;
                }

                _dataModel.loadReporter.Report(new int[] { 0, _dataModel.dataCollection.Count() - 1 });

                NotificationManager.Instance.SendInfoNotification("Session has successfully been loaded!");
            }));
        }

        /// <summary>
        /// Asks Yes/No/Cancel. Yes saves the on-screen session, replacing its row or creating a new
        /// one, and calls callback(true) only if the insert succeeds. No calls callback(false).
        /// Cancel, an empty session or a failed insert return without calling it, so the caller
        /// stays on this view.
        /// </summary>
        public void DiscardOrSaveSession(Action<bool> callback)
        {
            // Check if user wants to save or discard a session
            DialogResult dialogResult = MessageBox.Show(ApplicationLanguage.SESSION_POP_UP_SAVE_OR_DISCARD, ApplicationLanguage.SESSION_POP_UP_SAVE_OR_DISCARD_CAPTION, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);

            // Preperations
            bool created_new_record = false;

            // User chose to save session
            if (dialogResult == System.Windows.Forms.DialogResult.Yes)
            {

                // Dont save when there is no data to save.
                if (_dataModel.dataCollection == null || _dataModel.dataCollection.Count < 1)
                {
                    // No callback is called on this path, so nothing navigates away.
                    NotificationManager.Instance.SendErrorNotification(ApplicationLanguage.SESSION_NULL);
                    return;
                }

                // If Id is < 1 means that it is not a record serialize one
                if (_info.Id < 1)
                {
                    // A new id is one past the last stored id and at least 1: a last id of 41
                    // gives 42, and any result below 1 becomes 1.
                    int serial = SQLiteAcces<MeasurementInformation>.Instance.GetLastId() + 1;
                    serial = (serial < 1 ? 1 : serial);

                    NotificationManager.Instance.SendAlertNotification(ApplicationLanguage.SESSION_NOT_FOUND);

                    // _info keeps the new id, so a later save of the same session replaces this
                    // row instead of adding another one.
                    _info.Id = serial;
                    created_new_record = true;
                }

                // Create a information serializable object
                MeasurementInformation info = new MeasurementInformation(_info.Id, Convert.ToInt32(interval.Text), machineIdLabel.Text, memoField.Text, StartTime, _dataModel.dataCollection, comboBox1.Text, serialCode.Text);

                // Delete data with the corresponding ID, keeping it to put back if the insert fails
                MeasurementInformation stored = null;
                // For an existing row the old record is loaded first and then deleted, so a failed
                // insert below can put it back.
                if (!created_new_record)
                {
                    stored = SQLiteAcces<MeasurementInformation>.Instance.LoadDataForId(_info.Id);
                    SQLiteAcces<MeasurementInformation>.Instance.DeleteDataForId(_info.Id);
                }


                // Insert data with the corresponding ID
                if (SQLiteAcces<MeasurementInformation>.Instance.InsertData(info))
                {
                    // Memo and operator are copied into _info, so the record that the callback
                    // adds back to the records list shows the saved text.
                    _info.Memo = info.Memo;
                    _info.Operator = info.Operator;

                    // A new row reloads the whole records list; for an existing row the caller's
                    // callback replaces the single list entry.
                    if (created_new_record)
                    {
                        NotificationManager.Instance.SendInfoNotification(ApplicationLanguage.MACHINE_SESSION_SAVE_SUCCESS);
                        OBBENIAEnvironment.Instance.GetFormManager().GetRecordsManager().InitializeRecords(SQLiteAcces<MeasurementInformation>.Instance.LoadData());
                    }
                    else
                    {
                        NotificationManager.Instance.SendInfoNotification(ApplicationLanguage.SESSION_SAVE_SUCCESS);
                    }
                    // Saved redirect to current viewer

                    if (callback != null) callback(true);
                } 
                else
                {
                    // Puts back the row deleted above when the insert fails; a new record has
                    // nothing to restore.
                    if (stored != null)
                        SQLiteAcces<MeasurementInformation>.Instance.InsertData(stored);
                    NotificationManager.Instance.SendAlertNotification(ApplicationLanguage.SESSION_SAVE_FAILED);
                }
            }

            if (dialogResult == System.Windows.Forms.DialogResult.No)
            {
                NotificationManager.Instance.SendInfoNotification(ApplicationLanguage.SESSION_DISCARD);
                if (callback != null) callback(false);
            }
        }

        /// <summary>
        /// Back to Overview. It prompts only when there are changes and the session's Id is not -1.
        /// After a save, the records list entry is replaced with _info, and then button1_Click_1
        /// cleans up and opens the records view.
        /// </summary>
        public void button3_Click(object sender, EventArgs e)
        {
            Action<bool> call = (save) =>
            {
                if (save)
                {
                    OBBENIAEnvironment.Instance.GetFormManager().GetRecordsManager().RemoveDatabaseRecord(_info.Id);
                    OBBENIAEnvironment.Instance.GetFormManager().GetRecordsManager().AddDatabaseRecord(_info);
                }

                // Go back to main page.
                button1_Click_1(null, null);
            };

            // Machine sessions still carry Id -1, so they leave without a prompt.
            if (changeMade && !_info.Id.Equals(-1))
            {
                DiscardOrSaveSession(call);
            }
            else call(false);

        }
        /// <summary>
        /// Used when leaving through a menu button, and it always prompts, whatever changeMade is.
        /// A successful save or No clears the view, resets the controls and switches to btn's view;
        /// Cancel stays here.
        /// </summary>
        public void RunMenuDiscard(Button btn)
        {
            Action<bool> call = (save) =>
            {
                changeMade = false;

                if (save)
                {
                    OBBENIAEnvironment.Instance.GetFormManager().GetRecordsManager().RemoveDatabaseRecord(_info.Id);
                    OBBENIAEnvironment.Instance.GetFormManager().GetRecordsManager().AddDatabaseRecord(_info);
                }

                // Cleanup 
                cleanData();
                disable();

                // Go back to main page.
                OBBENIAEnvironment.Instance.GetFormManager().toggle(btn);
            };

            DiscardOrSaveSession(call);
        }

        /// <summary>
        /// Saves a downloaded session as a new row with the next free id (last id + 1, at least 1).
        /// On success the view is cleared and button3_Click returns to the overview. For a session
        /// from LoadSession, _info.Id is still -1, so no save prompt appears there. On failure both
        /// buttons are enabled again.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // Disable buttons to mitigate bugs
            saveBtn.Enabled = false;
            cancelBtn.Enabled = false;

            int serial = SQLiteAcces<MeasurementInformation>.Instance.GetLastId() + 1;
            serial = (serial < 1 ? 1 : serial);

            MeasurementInformation info = new MeasurementInformation(serial, Convert.ToInt32(interval.Text), machineIdLabel.Text, memoField.Text, StartTime, _dataModel.dataCollection, comboBox1.Text, serialCode.Text);

            if (SQLiteAcces<MeasurementInformation>.Instance.InsertData(info))
            {
                // Cleanup
                cleanData();
                saveBtn.Visible = false;

                // Go back to main page.
                button3_Click(sender, e);

                NotificationManager.Instance.SendInfoNotification(ApplicationLanguage.MACHINE_SESSION_SAVE_SUCCESS);
                // The records list is rebuilt from the database after leaving, so the new row
                // appears in it.
                OBBENIAEnvironment.Instance.GetFormManager().GetRecordsManager().InitializeRecords(SQLiteAcces<MeasurementInformation>.Instance.LoadData());
            }
            else
            {
                saveBtn.Enabled = true;
                cancelBtn.Enabled = true;

                NotificationManager.Instance.SendAlertNotification(ApplicationLanguage.MACHINE_SESSION_SAVE_FAILED);
            }
        }

        /// <summary>
        /// Returns the view to an empty state. Every statistic label goes back to N/A, memo and
        /// operator are emptied, the model's readings and all three chart collections are cleared,
        /// and the min/max dashed lines are set to zero. It assumes minData and maxData each hold
        /// at least two points. Emptying memoField can fire its TextChanged handler, so changeMade
        /// may be true afterwards.
        /// </summary>
        private void cleanData()
        {
            NotificationManager.Instance.SendInfoNotification("Cleaning up...");

            memoField.Text = "";
            comboBox1.Text = "";
            machineIdLabel.Text = "N/A";
            serialCode.Text = "N/A";
            minTotal.Text = "N/A";
            maxTotal.Text = "N/A";
            stdevTotal.Text = "N/A";
            deltaTotal.Text = "N/A";
            avgTotal.Text = "N/A";

            minZoomed.Text = "N/A";
            maxZoomed.Text = "N/A";
            stdevZoomed.Text = "N/A";
            deltaZoomed.Text = "N/A";
            avgZoomed.Text = "N/A";
            idLabel.Text = "N/A";

            datumLabel.Text = "";

            // Clears the model's own list, which UploadSession filled with a copy of the readings.
            _dataModel.dataCollection.Clear();

            _dataModel.maxData[0].Y = 0;
            _dataModel.maxData[1].Y = 0;
            _dataModel.maxData[1].X = 0;

            _dataModel.minData[0].Y = 0;
            _dataModel.minData[1].Y = 0;
            _dataModel.minData[1].X = 0;

            minWeergave.Text = "";
            maxWeergave.Text = "";

            _clickedPoints.Clear();
            _mesuredData.Values.Clear();
            scrollerChart.Series[0].Values.Clear();
        }

        #region CHART
        /// <summary>
        /// Builds the model and both charts once, from the constructor. Series order matters:
        /// Series[0] of the main chart is _mesuredData, which crop clicks snap to, and Series[0] of
        /// the overview chart is the geared series that UploadSession fills and cleanData clears.
        /// </summary>
        private void initializeChart()
        {
            // Every later binding uses this instance as its Source, so replacing it after this
            // method would leave the axes and series bound to the old one.
            _dataModel = new DataModelLiveChartMeasured();
            // The Values of _clickedData point at this collection, so adding or clearing points
            // redraws the click markers.
            _clickedPoints = new ChartValues<ObservablePoint>();

            _mesuredData = new LineSeries
            {
                Title = "Measured Temperature",
                PointGeometry = null,
                LineSmoothness = 0,
                Stroke = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(254, 192, 7)),
                Fill = System.Windows.Media.Brushes.Transparent
            };

            _clickedData = new LineSeries
            {
                Title = "Clicked Temperatures",
                LineSmoothness = 0,
                Stroke = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(254, 192, 7)),
                Fill = System.Windows.Media.Brushes.Transparent,
                Values = _clickedPoints
            };

            // Dashes
            LineSeries minSerie = new LineSeries
            {
                Title = "Minimium Temperature",
                LineSmoothness = 0,
                Stroke = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 7, 7)),
                Fill = System.Windows.Media.Brushes.Transparent,
                Values = _dataModel.minData,
                StrokeDashArray = new System.Windows.Media.DoubleCollection(new[] { 6.0 }) // dash array
            };
            // Both dashed series plot the model's two-point min and max collections; cleanData
            // sets them to zero.
            LineSeries maxSerie = new LineSeries
            {
                Title = "Maximium Temperature",
                LineSmoothness = 0,
                Stroke = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 7, 7)),
                Fill = System.Windows.Media.Brushes.Transparent,
                Values = _dataModel.maxData,
                StrokeDashArray = new System.Windows.Media.DoubleCollection(new[] { 6.0 }) // dash array
            };

            // CartesianChart
            cartesianChart1.Series = new SeriesCollection
            {
                _mesuredData,
                _clickedData,
                minSerie,
                maxSerie,
            };

            // Separator
            _separator = new Separator();
            _separator.IsEnabled = true;

            // YAxis
            _yAxis = new Axis
            {
                Title = "Temperatures",
                LabelFormatter = value =>
                {
                    // The degree sign gets an F or a C from settings; with neither set, only the
                    // sign is shown.
                    string extension = "°";
                    if (OBBENIAEnvironment.Instance.GetFormManager().GetSettingsManager().isFahrenheit()) extension += "F";
                    else if (OBBENIAEnvironment.Instance.GetFormManager().GetSettingsManager().isCelcius()) extension += "C";
                    return StringFactory.DoFormat(value, "{0:00.000}") + extension;
                },
            };

            _xAxis = new Axis
            {
                Title = "Time",
                LabelFormatter = value =>
                {
                    try
                    {
                        // The axis value is a reading index, and multiplying it by the interval in
                        // seconds gives elapsed time. Index 90 at interval 5 is 450 s, which is
                        // under 3600, so mm:ss is used. mm only holds minutes within the hour, so
                        // HH:mm:ss is used from 3600 s on.
                        int seconds = Convert.ToInt32(value) * Convert.ToInt32(interval.Text);

                        if (seconds < 3600)
                        {
                            return DoubleFactory.secondsToTime(seconds).ToString("mm:ss");
                        }

                        return DoubleFactory.secondsToTime(seconds).ToString("HH:mm:ss");

                    }
                    catch
                    {
                        // Conversion errors, such as a non-numeric interval label or a value too
                        // large for an int, show a dash.
                        return "-";
                    }
                },
            };

            // Two-way binding: zooming on the chart writes XMin/XMax back to the model, and
            // changes made through Report move the axis.
            _xAxis.SetBinding(Axis.MinValueProperty, new System.Windows.Data.Binding("XMin") { Source = _dataModel, Mode = System.Windows.Data.BindingMode.TwoWay });
            _xAxis.SetBinding(Axis.MaxValueProperty, new System.Windows.Data.Binding("XMax") { Source = _dataModel, Mode = System.Windows.Data.BindingMode.TwoWay });
            // The Y range only follows the model.
            _yAxis.SetBinding(Axis.MinValueProperty, new System.Windows.Data.Binding("YMin") { Source = _dataModel, Mode = System.Windows.Data.BindingMode.OneWay });
            _yAxis.SetBinding(Axis.MaxValueProperty, new System.Windows.Data.Binding("YMax") { Source = _dataModel, Mode = System.Windows.Data.BindingMode.OneWay });

            // Series
            _mesuredData.SetBinding(LineSeries.ValuesProperty, new System.Windows.Data.Binding("ChartValues") { Source = _dataModel, Mode = System.Windows.Data.BindingMode.TwoWay });

            // Assign Axis
            cartesianChart1.AxisX = new AxesCollection { _xAxis };
            cartesianChart1.AxisY = new AxesCollection { _yAxis };

            // Slider
            DefaultTooltip st = new DefaultTooltip();
            st.SelectionMode = LiveCharts.TooltipSelectionMode.SharedXValues;

            // Set Visuals
            cartesianChart1.Hoverable = false;
            cartesianChart1.DisableAnimations = true;
            cartesianChart1.Visible = true;
            // The click series stays hidden until the first crop click.
            _clickedData.Visibility = System.Windows.Visibility.Collapsed;

            // Set Scrolling chart visuals
            scrollerChart.DisableAnimations = true;
            // ScrollMode X gives the overview chart a horizontal scroll bar. Its ends,
            // ScrollHorizontalFrom/To, are bound to XMin/XMax in resetBtn_Click and read back
            // while dragging.
            scrollerChart.ScrollMode = ScrollMode.X;
            scrollerChart.ScrollBarFill = new System.Windows.Media.SolidColorBrush(
                System.Windows.Media.Color.FromArgb(37, 48, 48, 48));
            // The overview chart has no tooltip and no hover; the hover panel shows the range
            // times instead.
            scrollerChart.DataTooltip = null;
            scrollerChart.Hoverable = false;

            // Scroll Bar Chart
            Axis scrollXAxis = new Axis
            {
                Separator = new Separator { IsEnabled = false },
                IsMerged = true,
                LabelFormatter = value =>
                {
                    try
                    {
                        int seconds = Convert.ToInt32(value) * Convert.ToInt32(interval.Text);

                        if (seconds < 3600)
                        {
                            return DoubleFactory.secondsToTime(seconds).ToString("mm:ss");
                        }

                        return DoubleFactory.secondsToTime(seconds).ToString("HH:mm:ss");
                    }
                    catch
                    {
                        return "-";
                    }
                },
                Foreground = System.Windows.Media.Brushes.Black
            };

            // Bind axis to the datamodel
            scrollXAxis.SetBinding(Axis.MinValueProperty, new System.Windows.Data.Binding("XStaticMin") { Source = _dataModel, Mode = System.Windows.Data.BindingMode.OneWay });
            // The overview axis spans XStaticMin to XStaticMax one way, separate from the
            // XMin/XMax zoom range that the main chart and the scroll bar use.
            scrollXAxis.SetBinding(Axis.MaxValueProperty, new System.Windows.Data.Binding("XStaticMax") { Source = _dataModel, Mode = System.Windows.Data.BindingMode.OneWay });

            // Clearing first leaves this merged axis as the only X axis of the overview chart.
            scrollerChart.AxisX.Clear();

            scrollerChart.AxisX.Add(scrollXAxis);
            scrollerChart.AxisY.Add(new Axis
            {
                Separator = new Separator { IsEnabled = true },
                ShowLabels = false
            });

            // A geared series at Medium quality draws the whole session as a filled silhouette;
            // UploadSession adds one point per reading.
            scrollerChart.Series.Add(new GLineSeries
            {
                Values = new GearedValues<ObservablePoint>().AsGearedValues().WithQuality(Quality.Medium),
                Fill = System.Windows.Media.Brushes.Silver,
                StrokeThickness = 0,
                PointGeometry = null,
                AreaLimit = 0
            });

            scrollerChart.Visible = true;
        }

        /// <summary>
        /// The operator list is reloaded from settings on every drop-down, so changes made in
        /// settings appear without reopening the view.
        /// </summary>
        private void comboBox1_DropDown(object sender, EventArgs e)
        {
            comboBox1.Items.Clear();
            comboBox1.Items.AddRange(OBBENIAEnvironment.Instance.GetFormManager().GetSettingsManager().getOperators().ToArray());
        }

        /// <summary>
        /// Exports the session as it is shown. The record is built from the on-screen labels, memo
        /// and operator with Id -1, and the image formats capture the screen. Each helper returns a
        /// path, except PRINT, which uses the word TRUE instead; a path of one character or less,
        /// including the empty path from an unknown selection, counts as failure.
        /// </summary>
        private void exportBtn_Click(object sender, EventArgs e)
        {
            // Create folder if not exists!
            if (!Directory.Exists(OBBENIAEnvironment.Instance.GetFormManager().GetSettingsManager().GetExportFolder()))
                Directory.CreateDirectory(OBBENIAEnvironment.Instance.GetFormManager().GetSettingsManager().GetExportFolder());

            MeasurementInformation measurement = new MeasurementInformation(-1, Convert.ToInt32(interval.Text), machineIdLabel.Text, memoField.Text, StartTime, _dataModel.dataCollection, comboBox1.Text, serialCode.Text);
            string path = string.Empty;

            switch (exportSelection.Text)
            {
                case "CSV":
                    path = ExportHelper.createReadableCsv(OBBENIAEnvironment.Instance.GetFormManager().GetSettingsManager().GetExportFolder(), new MeasurementInformation[] { measurement });
                    break;
                case "EXCEL":
                    path = ExportHelper.createReadableXls(OBBENIAEnvironment.Instance.GetFormManager().GetSettingsManager().GetExportFolder(), new MeasurementInformation[] { measurement });
                    break;
                case "SQL":
                    path = ExportHelper.createSQL<MeasurementInformation>(OBBENIAEnvironment.Instance.GetFormManager().GetSettingsManager().GetExportFolder(), new MeasurementInformation[] { measurement });
                    break;
                case "PNG":
                    path = PrinterManager.Instance.printPNG(OBBENIAEnvironment.Instance.GetFormManager().GetSettingsManager().GetExportFolder(), CaptureScreen(), true);
                    break;
                case "JPEG":
                    path = PrinterManager.Instance.printJPEG(OBBENIAEnvironment.Instance.GetFormManager().GetSettingsManager().GetExportFolder(), CaptureScreen(), true);
                    break;
                case "PDF":
                    path = PrinterManager.Instance.printPDF(OBBENIAEnvironment.Instance.GetFormManager().GetSettingsManager().GetExportFolder(), CaptureScreen(), memoField.Text, false);
                    break;
                case "PRINT":
                    path = "TRUE";
                    PrinterManager.Instance.printPrinter(CaptureScreen(), memoField.Text, false);
                    break;
            }

            if (path.Length > 1)
            {
                if (path == "TRUE")
                    NotificationManager.Instance.SendInfoNotification(String.Format(ApplicationLanguage.PRINT_SUCCES, path));
                else
                    NotificationManager.Instance.SendInfoNotification(String.Format(ApplicationLanguage.EXPORT_SUCCES, path));
            }
            else
                NotificationManager.Instance.SendAlertNotification(ApplicationLanguage.EXPORT_FAILED);
        }

        /// <summary>
        /// Renders this control through DrawToBitmap at its own size, whatever is on screen; the
        /// caller owns the returned bitmap.
        /// </summary>
        public Bitmap GetBitmap()
        {
            Bitmap bitMap = new Bitmap(this.Width, this.Height);
            this.DrawToBitmap(bitMap, new Rectangle(0, 0, bitMap.Width, bitMap.Height));
            return bitMap;
        }
        /// <summary>
        /// Copies the screen pixels over the main form's content panel, placing it at the form
        /// location plus the panel location, so anything covering that area at that moment is
        /// captured too. The bitmap takes its resolution from this control's Graphics, and the
        /// caller owns it.
        /// </summary>
        private Bitmap CaptureScreen()
        {
            Size size = OBBENIAEnvironment.Instance.GetFormManager().getContentPanel().Size;

            Graphics graphics = this.CreateGraphics();
            Bitmap memoryImage = new Bitmap(size.Width, size.Height, graphics);
            Graphics memoryGraphics = Graphics.FromImage(memoryImage);
            memoryGraphics.CopyFromScreen(OBBENIAEnvironment.Instance.GetFormManager().Location.X + OBBENIAEnvironment.Instance.GetFormManager().getContentPanel().Location.X, OBBENIAEnvironment.Instance.GetFormManager().Location.Y + OBBENIAEnvironment.Instance.GetFormManager().getContentPanel().Location.Y, 0, 0, size);
            memoryGraphics.Dispose();
            graphics.Dispose();
            return memoryImage;
        }
        #endregion CHART

        #region EVENTS
        /// <summary>
        /// Shows the last window_time readings: with 1000 readings and a window of 30 the range
        /// becomes 969 to 999, and when the window is at least the last index the whole session (0
        /// to Count - 1) is shown. It also restores both scroll-bar bindings, which edge dragging
        /// sets again one side at a time, and turns right-anchored updates back on.
        /// </summary>
        private void resetBtn_Click(object sender, EventArgs e)
        {
            // Make sure the charts are attached together
            scrollerChart.Base.SetBinding(LiveCharts.Wpf.Charts.Base.Chart.ScrollHorizontalFromProperty, new System.Windows.Data.Binding("XMin") { Source = _dataModel, Mode = System.Windows.Data.BindingMode.OneWay });
            scrollerChart.Base.SetBinding(LiveCharts.Wpf.Charts.Base.Chart.ScrollHorizontalToProperty, new System.Windows.Data.Binding("XMax") { Source = _dataModel, Mode = System.Windows.Data.BindingMode.OneWay });

            int time_window = window_time;
            if ((_dataModel.dataCollection.Count() - 1) - time_window <= 0)
                time_window = _dataModel.dataCollection.Count() - 1;

            _dataModel.loadReporter.Report(new int[] { _dataModel.dataCollection.Count() - 1 - time_window, _dataModel.dataCollection.Count() - 1 });

            _allowUpdate = true;
            // Deferred, then run on the UI thread, which owns the chart values.
            Task.Delay(200).ContinueWith(x => Invoke(new Action(updateZoomed)));
            // Reset stays disabled until a crop or a mouse down on the overview chart enables it
            // again.
            resetBtn.Enabled = false;
        }

        /// <summary>
        /// Steps back through _executedCrops from newest to oldest. With three entries, successive
        /// clicks restore entries 2, 1 and 0, and the third click disables the button. Each stored
        /// pair is the range that was visible before that crop, and (0, -1) restores the whole
        /// session.
        /// </summary>
        private void undoButton_Click(object sender, EventArgs e)
        {
            KeyValuePair<int, int> previousCrop = _executedCrops[(_executedCrops.Count() - 1) - undoIndex];
            int min = previousCrop.Key;
            int max = previousCrop.Value;

            // Only the first-crop entry (0, -1) has max below min, and it stands for the last
            // reading.
            if (max < min)
                max = _dataModel.dataCollection.Count() - 1;

            // The range change runs 100 ms later on the UI thread through Invoke; min and max are
            // taken now, before undoIndex changes.
            Task.Delay(100).ContinueWith(t => Invoke(new Action(() =>
            {
                _dataModel.loadReporter.Report(new int[] { min, max });

                updateZoomed();
            })));

            // Disable button if reached the end
            if (undoIndex >= _executedCrops.Count() - 1)
            {
                undoButton.Enabled = false;
                _allowUpdate = true;
            }

            undoIndex++;
        }

        /// <summary>
        /// Maps the choice to a window of 30, 60, 600, 1800 or 3600 readings; index 4 and Harmonica
        /// both give 3600. Harmonica shows the full session and allows crop clicks, and every other
        /// choice limits graphMode to the window and resizes the visible range.
        /// </summary>
        private void timeWindow_SelectedIndexChanged(object sender, EventArgs e)
        {
            window_time = timeWindow.SelectedIndex == 0 ? 30 : timeWindow.SelectedIndex == 1 ? 60 : timeWindow.SelectedIndex == 2 ? 600 : timeWindow.SelectedIndex == 3 ? 1800 : 3600;

            if (timeWindow.SelectedIndex == 5)
            {
                // When Reset is enabled its handler runs first, which also restores both
                // scroll-bar bindings; the full range reported just below then replaces its range.
                if (resetBtn.Enabled) resetBtn_Click(sender, null);
                _harmonica = true;
                // graphMode is a predicate the model receives with a list and an index; here it
                // always returns true.
                _dataModel.graphMode = (list, ind) => { return true; };

                // Update to original data
                _dataModel.loadReporter.Report(new int[] { 0, _dataModel.dataCollection.Count() - 1 });
                updateZoomed();
            }
            else
            {
                _harmonica = false;
                // For fixed windows the predicate passes only indices below window_time.
                _dataModel.graphMode = (list, ind) => { return ind < window_time; };

                // Width of the current range in readings. Both ends are inclusive, so a window of
                // window_time readings needs a width of window_time - 1.
                int CURRENT_TIME_WIDTH = _dataModel.XMax - _dataModel.XMin;
                if (window_time - 1 > CURRENT_TIME_WIDTH)
                {
                    // Right-anchored growth: the range extends left from XMax, so XMax 999 with a
                    // window of 60 gives 940 to 999, with the start clamped at 0.
                    if (_allowUpdate)
                    {
                        int nMin = _dataModel.XMax - (window_time - 1);
                        if (nMin < 0) nMin = 0;

                        _dataModel.loadReporter.Report(new int[] { nMin, _dataModel.XMax });
                        updateZoomed();
                    }
                    else
                    {
                        // Centred growth after the user placed the range. Range 400 to 429 (width
                        // 29) with a window of 600 gives dif 570, so 285 is added on each side,
                        // giving 115 to 714. A range pushed past either end is shifted back
                        // inside, and the start is clamped at 0.
                        int dif = (window_time -1) - CURRENT_TIME_WIDTH;
                        int mi = _dataModel.XMin - (dif / 2);
                        int ma = _dataModel.XMax + (dif / 2);

                        if (mi < 0)
                        {
                            int add = mi * -1;
                            mi = 0;
                            ma += add;
                        }

                        if (ma >= _dataModel.dataCollection.Count())
                        {
                            int max = _dataModel.dataCollection.Count() - 1;
                            mi -= ma - max;
                            ma = max;
                        }
                        if (mi < 0) mi = 0;

                        _dataModel.loadReporter.Report(new int[] { mi, ma });
                        updateZoomed();
                    }
                }
                else
                {
                    // Right-anchored shrink: the start moves right by the excess, so 0 to 999 with
                    // a window of 30 becomes 970 to 999.
                    int difference = CURRENT_TIME_WIDTH - (window_time - 1);

                    if (_allowUpdate)
                    {
                        _dataModel.loadReporter.Report(new int[] { _dataModel.XMin + difference, _dataModel.XMax });
                        updateZoomed();
                    }
                    else
                    {
                        // Centred shrink takes dif / 2 from each side; with an odd dif the integer
                        // division leaves the range one reading wider than window_time - 1.
                        int dif = CURRENT_TIME_WIDTH - (window_time - 1);
                        int mi = _dataModel.XMin + (dif / 2);
                        int ma = _dataModel.XMax - (dif / 2);

                        if (mi < 0)
                        {
                            int add = mi * -1;
                            mi = 0;
                            ma += add;
                        }

                        if (ma >= _dataModel.dataCollection.Count())
                        {
                            int max = _dataModel.dataCollection.Count() - 1;
                            mi -= ma - max;
                            ma = max;
                        }
                        if (mi < 0) mi = 0;

                        _dataModel.loadReporter.Report(new int[] { mi, ma });
                        updateZoomed();
                    }
                }

                // Make sure the charts are attached together
                scrollerChart.Base.SetBinding(LiveCharts.Wpf.Charts.Base.Chart.ScrollHorizontalFromProperty, new System.Windows.Data.Binding("XMin") { Source = _dataModel, Mode = System.Windows.Data.BindingMode.OneWay });
                scrollerChart.Base.SetBinding(LiveCharts.Wpf.Charts.Base.Chart.ScrollHorizontalToProperty, new System.Windows.Data.Binding("XMax") { Source = _dataModel, Mode = System.Windows.Data.BindingMode.OneWay });
            }
        }
        #endregion EVENTS

        /// <summary>
        /// Applies a crop from the two clicks in _clickedPoints (indices 0 and 2). Undone history
        /// entries are removed first; after two undos, for example, the two newest entries are
        /// dropped. With fewer than three points it stops there. Otherwise it orders the two ends,
        /// pushes the previous range and sets the range to the clicked indices.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            _clickedData.Visibility = System.Windows.Visibility.Collapsed;
            // A cropped view is no longer right-anchored, so later time-window changes resize it
            // around its middle.
            _allowUpdate = false;

            // Clean Undos
            for (int i = 0; i < undoIndex; i++)
                _executedCrops.RemoveAt(_executedCrops.Count() - 1);
            undoIndex = 0;

            if (_clickedPoints.Count() < 3)
                return;

            // Clicking right and then left still gives a valid range, because the X values are
            // swapped so the smaller one comes first.
            if (Convert.ToInt32(_clickedPoints[2].X) < Convert.ToInt32(_clickedPoints[0].X))
            {
                double swap = _clickedPoints[0].X;
                _clickedPoints[0].X = _clickedPoints[2].X;
                _clickedPoints[2].X = swap;
            }

            // The first crop pushes (0, -1), which undo reads as "up to the last reading".
            if (_executedCrops.Count() > 0)
                _executedCrops.Add(new KeyValuePair<int, int>(_dataModel.XMin, _dataModel.XMax));
            else
                _executedCrops.Add(new KeyValuePair<int, int>(0, -1));

            _dataModel.loadReporter.Report(new int[] { Convert.ToInt32(_clickedPoints[0].X), Convert.ToInt32(_clickedPoints[2].X) });
            updateZoomed();

            if (!undoButton.Enabled) undoButton.Enabled = true;
            if (!resetBtn.Enabled) resetBtn.Enabled = true;

            _clickedPoints.Clear();
        }

        /// <summary>
        /// Opens the previous database record, wrapping from the first to the last: index 0 minus 1
        /// gives -1, which becomes Count - 1. Unsaved changes go through the save prompt first, and
        /// Cancel there keeps the current record.
        /// </summary>
        private void prevBtn_Click(object sender, EventArgs e)
        {
            Action<bool> call = (saved) =>
            {
                // Get Current database entry for that variable and get the previous one before loading it.
                int id = OBBENIAEnvironment.Instance.GetFormManager().GetRecordsManager().GetDatabaseItemIndexById(_info.Id);
                id -= 1;
                if (id < 0) id = OBBENIAEnvironment.Instance.GetFormManager().GetRecordsManager().GetDatabaseListCount() - 1;

                UploadSession(OBBENIAEnvironment.Instance.GetFormManager().GetRecordsManager().GetDatabaseListItemByIndex(id), true);
            };

            if (changeMade)
            {
                DiscardOrSaveSession(call);
            }
            else call(false);

        }

        /// <summary>
        /// Opens the next database record, wrapping from the last index back to 0, with the same
        /// save prompt as Previous when changeMade is set.
        /// </summary>
        private void nextBtn_Click(object sender, EventArgs e)
        {
            Action<bool> call = (saved) =>
            {
                // Get Current database entry for that variable and get the next one before loading it.
                int id = OBBENIAEnvironment.Instance.GetFormManager().GetRecordsManager().GetDatabaseItemIndexById(_info.Id);
                id += 1;
                if (id >= OBBENIAEnvironment.Instance.GetFormManager().GetRecordsManager().GetDatabaseListCount()) id = 0;

                UploadSession(OBBENIAEnvironment.Instance.GetFormManager().GetRecordsManager().GetDatabaseListItemByIndex(id), true);
            };

            if (changeMade)
            {
                DiscardOrSaveSession(call);
            }
            else call(false);
        }

        /// <summary>
        /// Recomputes the Graph Zoomed statistics and the hover-panel times from the model's
        /// ChartValues, skipping NaN values. With no values it returns, and the labels keep their
        /// previous text. zoomedData is a deferred LINQ query, so each Invoke block enumerates
        /// ChartValues again when it runs.
        /// </summary>
        private void updateZoomed()
        {
            var zoomedData = _dataModel.ChartValues.Select(point => point.Y).Where(z => !Double.IsNaN(z));

            if (zoomedData.Count() < 1) return;

            maxZoomed.Invoke(new MethodInvoker(() =>
            {
                // The double is passed through its string form into a float before it is converted
                // to the display unit.
                var c = TemperatureFactory.getTempertureFormatted(float.Parse(zoomedData.Max().ToString()));
                maxZoomed.Text = StringFactory.DoFormat(c, "{0:00.000}");
            }));

            minZoomed.Invoke(new MethodInvoker(() =>
            {
                var c = TemperatureFactory.getTempertureFormatted(float.Parse(zoomedData.Min().ToString()));
                minZoomed.Text = StringFactory.DoFormat(c, "{0:00.000}");
            }));

            timeZoomed.Invoke(new MethodInvoker(() =>
            {
                // Reading indices times the interval give seconds: X from 120 to 180 at interval 2
                // is 240 to 360 s, so the range spans 120 s and is shown as mm:ss.
                int a = Convert.ToInt32(_dataModel.ChartValues.First().X) * Convert.ToInt32(interval.Text);
                int b = Convert.ToInt32(_dataModel.ChartValues.Last().X) * Convert.ToInt32(interval.Text);
                int c = b - a;

                if (c < 3600)
                    timeZoomed.Text = DoubleFactory.secondsToTime(c).ToString("mm:ss");
                else
                    timeZoomed.Text = DoubleFactory.secondsToTime(c).ToString("HH:mm:ss");
            }));

            lfromtime.Invoke(new MethodInvoker(() =>
            {
                int a = Convert.ToInt32(_dataModel.ChartValues.First().X) * Convert.ToInt32(interval.Text);
                if (a < 3600)
                    lfromtime.Text = DoubleFactory.secondsToTime(a).ToString("mm:ss");
                else
                    lfromtime.Text = DoubleFactory.secondsToTime(a).ToString("HH:mm:ss");
            }));
            luntiltime.Invoke(new MethodInvoker(() =>
            {
                int b = Convert.ToInt32(_dataModel.ChartValues.Last().X) * Convert.ToInt32(interval.Text);
                if (b < 3600)
                    luntiltime.Text = DoubleFactory.secondsToTime(b).ToString("mm:ss");
                else
                    luntiltime.Text = DoubleFactory.secondsToTime(b).ToString("HH:mm:ss");
            }));
            ltottime.Invoke(new MethodInvoker(() =>
            {
                int a = Convert.ToInt32(_dataModel.ChartValues.First().X) * Convert.ToInt32(interval.Text);
                int b = Convert.ToInt32(_dataModel.ChartValues.Last().X) * Convert.ToInt32(interval.Text);
                int c = b - a;

                if (c < 3600)
                    ltottime.Text = DoubleFactory.secondsToTime(c).ToString("mm:ss");
                else
                    ltottime.Text = DoubleFactory.secondsToTime(c).ToString("HH:mm:ss");
            }));

            stdevZoomed.Invoke(new MethodInvoker(() =>
            {
                if (zoomedData.Count() > 0)
                {
                    // Population standard deviation in display units. Each value and the average
                    // are converted first, and the squared sum is divided by n, not n - 1.
                    double average = TemperatureFactory.getTempertureFormatted((float)zoomedData.Average());
                    var sum = zoomedData.Sum(val => ((TemperatureFactory.getTempertureFormatted((float)val) - average) * (TemperatureFactory.getTempertureFormatted((float)val) - average)));
                    var stDev = Math.Sqrt(sum / zoomedData.Count());

                    stdevZoomed.Text = StringFactory.DoFormat(stDev, "{0:00.000}");
                }
            }));

            avgZoomed.Invoke(new MethodInvoker(() =>
            {
                double c = TemperatureFactory.getTempertureFormatted((float)zoomedData.Average());
                avgZoomed.Text = StringFactory.DoFormat(c, "{0:00.000}");
            }));

            deltaZoomed.Invoke(new MethodInvoker(() =>
            {
                // Delta is the converted max minus the converted min, taken as an absolute value.
                var a = TemperatureFactory.getTempertureFormatted(float.Parse(zoomedData.Max().ToString()));
                var b = TemperatureFactory.getTempertureFormatted(float.Parse(zoomedData.Min().ToString()));
                var c = Math.Abs(a - b);

                deltaZoomed.Text = StringFactory.DoFormat(c, "{0:00.000}");
            }));
        }

        /// <summary>
        /// Computes the same statistics as updateZoomed, but over every reading of the session,
        /// with NaN removed and the list built once with ToList. For formatted values 20 and 22,
        /// the average is 21, the squared deviations sum to 2, and the standard deviation is sqrt(2
        /// / 2) = 1.000.
        /// </summary>
        private void updateTotal()
        {
            var alterdData = _dataModel.dataCollection.Where(v => !Single.IsNaN(v)).ToList();

            if (alterdData.Count() < 1)
                return;

            maxTotal.Invoke(new MethodInvoker(() =>
            {
                var c = TemperatureFactory.getTempertureFormatted(alterdData.Max());
                maxTotal.Text = StringFactory.DoFormat(c, "{0:00.000}");
            }));
            minTotal.Invoke(new MethodInvoker(() =>
            {
                var c = TemperatureFactory.getTempertureFormatted(alterdData.Min());
                minTotal.Text = StringFactory.DoFormat(c, "{0:00.000}");
            }));
            stdevTotal.Invoke(new MethodInvoker(() =>
            {
                var average = TemperatureFactory.getTempertureFormatted(alterdData.Average());
                var sum = alterdData.Sum(val => ((TemperatureFactory.getTempertureFormatted(val) - average) * (TemperatureFactory.getTempertureFormatted(val) - average)));
                var stDev = Math.Sqrt(sum / alterdData.Count());

                stdevTotal.Text = StringFactory.DoFormat(stDev, "{0:00.000}");
            }));
            avgTotal.Invoke(new MethodInvoker(() =>
            {
                double c = TemperatureFactory.getTempertureFormatted(alterdData.Average());
                avgTotal.Text = StringFactory.DoFormat(c, "{0:00.000}");
            }));
            deltaTotal.Invoke(new MethodInvoker(() =>
            {
                var c = Math.Abs(TemperatureFactory.getTempertureFormatted(alterdData.Max()) - TemperatureFactory.getTempertureFormatted(alterdData.Min()));
                deltaTotal.Text = StringFactory.DoFormat(c, "{0:00.000}");
            }));
        }

        /// <summary>
        /// Clicks snap to the nearest reading of Series[0] by X.
        /// </summary>
        private void Chart_MouseLeftButtonDown(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Crops only work in Harmonica mode; with a fixed time window the click is rejected
            // with a notice.
            if (!_harmonica)
            {
                NotificationManager.Instance.SendAlertNotification(ApplicationLanguage.LIVE_SESSION_CROP_NOT_ALLOWED);
                return;
            }

            /* Interactions */
            if (!_clickedData.IsVisible)
                _clickedData.Visibility = System.Windows.Visibility.Visible;

            LiveCharts.Wpf.CartesianChart chart = (LiveCharts.Wpf.CartesianChart)sender;

            /* Get position on click  */
            var position = e.GetPosition(chart);
            // Converts the pixel position to chart values, so X becomes a reading index.
            System.Windows.Point p = chart.ConvertToChartValues(position);

            /* Get all single values */
            /* Find closest point */
            ChartPoint point = chart.Series[0].ClosestPointTo(p.X, AxisOrientation.X);

            /* Return if no point is found */
            if (point == null) return;

            // The first click starts a new pair: old points are cleared, and the first point is
            // followed by a NaN point. The second click appends its point, and 200 ms later
            // button1_Click applies the crop on the UI thread.
            if (click_index++ == 0)
            {
                _clickedPoints.Clear();
                _clickedPoints.Add(new ObservablePoint
                {
                    X = point.X,
                    Y = point.Y
                });
                _clickedPoints.Add(new ObservablePoint
                {
                    X = double.NaN,
                    Y = double.NaN
                });
            }
            else
            {
                click_index = 0;
                _clickedPoints.Add(new ObservablePoint
                {
                    X = point.X,
                    Y = point.Y
                });

                Task.Delay(200).ContinueWith(t => Invoke(new Action(() => { button1_Click(null, null); })));
            }

        }

        /// <summary>
        /// Any memo change marks the session as changed, including text set by code in
        /// UploadSession and cleanData.
        /// </summary>
        private void memoField_TextChanged(object sender, EventArgs e)
        {
            changeMade = true;
        }

        /// <summary>
        /// Picking an operator marks the session as changed.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            changeMade = true;
        }

        /// <summary>
        /// Shows the From/Until/Total panel while the mouse is over the overview chart;
        /// updateZoomed sets its text and ScrollerChart_MouseMove sets its position.
        /// </summary>
        private void Chart_MouseEnter(object sender, EventArgs e)
        {
            HoverPanel.Visible = true;
        }

        private void Chart_MouseLeave(object sender, EventArgs e)
        {
            HoverPanel.Visible = false;
        }

        /// <summary>
        /// Stop download only sets the flag. LoadSession sees it before the next page, returns
        /// without uploading and enables Return to overview.
        /// </summary>
        private void button2_Click_1(object sender, EventArgs e)
        {
            NotificationManager.Instance.SendInfoNotification(ApplicationLanguage.SESSION_LOADING_STOPPED);
            button2.Enabled = false;
            _forceStopDownload = true;
        }

        /// <summary>
        /// Return to overview clears the view, opens the records view and resets the loading panel
        /// buttons through disable().
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            // Cleanup 
            cleanData();

            // Go to main record page.
            OBBENIAEnvironment.Instance.GetFormManager().OpenView(OBBENIAEnvironment.Instance.GetFormManager().GetRecordsManager(), "");
            OBBENIAEnvironment.Instance.GetFormManager().updateColors("overview", true);

            disable();
        }

        /// <summary>
        /// Puts the controls back into their state before a session. Session buttons are turned
        /// off, record-browsing controls are hidden, Stop is enabled, and Return is visible but
        /// disabled, ready for the next LoadSession. Clearing _forceStopDownload here lets the next
        /// download run.
        /// </summary>
        private void disable()
        {
            exportBtn.Enabled = false;
            undoButton.Enabled = false;
            resetBtn.Enabled = false;
            timeWindow.Enabled = false;
            cancelBtn.Enabled = false;

            prevBtn.Visible = false;
            nextBtn.Visible = false;
            saveBtn.Visible = false;
            idLabel.Visible = false;
            label10.Visible = false;

            button2.Visible = true;
            button1.Visible = true;
            button2.Enabled = true;
            button1.Enabled = false;
            _forceStopDownload = false;
        }

        /// <summary>
        /// Container method to run task endlessly.
        /// </summary>
        /// <param name="action">Action to run</param>
        /// <param name="cancellationToken">Cancellation token to cancal action</param>
        private static async Task RepeatActionUntilCancelled(Action action, CancellationToken cancellationToken)
        {
            // The action runs at once and then every 300 ms. The token isn't passed to Task.Delay,
            // so a cancel takes effect only when the current delay ends. The await resumes on the
            // captured synchronization context, so when the loop starts from a UI event the action
            // runs on the UI thread.
            while (!cancellationToken.IsCancellationRequested)
            {
                action();
                await Task.Delay(300);
                if (cancellationToken.IsCancellationRequested)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// While the mouse is held, the range moves right by a third of its width every 300 ms: 300
        /// to 389 (width 89) gives a step of 29, so the range becomes 329 to 418. Both ends move by
        /// the same step, so the width stays the same.
        /// </summary>
        private void button3_Click_1(object sender, MouseEventArgs e)
        {
            cancellationTokenSource = new CancellationTokenSource();
            var token = cancellationTokenSource.Token;

            var repeatAction = RepeatActionUntilCancelled(() =>
            {
                int _time = (_dataModel.XMax - _dataModel.XMin) / 3;
                _dataModel.loadReporter.Report(new int[] { _dataModel.XMin + _time, _dataModel.XMax + _time });
                updateZoomed();
            }, token);
        }

        /// <summary>
        /// Works like the right-pan handler, but moves the range left by a third of its width per
        /// step.
        /// </summary>
        private void button4_Click_1(object sender, MouseEventArgs e)
        {
            cancellationTokenSource = new CancellationTokenSource();
            var token = cancellationTokenSource.Token;

            var repeatAction = RepeatActionUntilCancelled(() =>
            {
                int _time = (_dataModel.XMax - _dataModel.XMin) / 3;
                _dataModel.loadReporter.Report(new int[] { _dataModel.XMin - _time, _dataModel.XMax - _time });
                updateZoomed();

            }, token);
        }

        /// <summary>
        /// Ends the repeating pan started by the matching mouse down.
        /// </summary>
        private void button3_MouseUp(object sender, MouseEventArgs e)
        {
            cancellationTokenSource.Cancel();
        }

        private void button4_MouseUp(object sender, MouseEventArgs e)
        {
            cancellationTokenSource.Cancel();
        }

        /// <summary>
        /// Handles the overview chart. It places the hover panel and changes the cursor near the
        /// ends of the scroll bar. While a button is held, it either adopts the scroll bar's range
        /// or drags one edge. The cursor set here is what later decides between moving the range
        /// and resizing it.
        /// </summary>
        private void ScrollerChart_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LiveCharts.Wpf.CartesianChart chart = (LiveCharts.Wpf.CartesianChart)sender;

            // Events from the main chart are ignored, told apart by name.
            if (chart.Name == cartesianChart1.Name)
                return;

            /* Get position on click  */
            var position = e.GetPosition(chart);

            /* Convert value to SB value */
            System.Windows.Point p = chart.ConvertToChartValues(position);

            // Drawable point at the mouse cursor
            var drawp = new Point((int)(position.X + scrollerChart.Location.X) - 12, (int)(position.Y + scrollerChart.Location.Y) + 16);

            /* PopOut should be next to the mouse. */
            if (drawp.X >= this.Size.Width - HoverPanel.Width - 10)
                drawp.X = (int)(position.X + scrollerChart.Location.X) + 12 - HoverPanel.Width;
            // The panel sits 12 px left of and 16 px below the cursor, and it moves to the
            // cursor's left when it would come within 10 px of the right edge.
            HoverPanel.Location = drawp;

            double interval = _info.Interval;
            // The scroll bar ends are rounded to whole reading indices.
            double currentMin = Math.Round(scrollerChart.AxisX.Chart.ScrollHorizontalFrom);
            double currentMax = Math.Round(scrollerChart.AxisX.Chart.ScrollHorizontalTo);

            double point = p.X;

            // Image width is 949 px
            // Dataset width 
            float ratio = 949.0f / _dataModel.dataCollection.Count;

            // Background chart width is 949 in px
            float graph_width = (float)(ratio * (currentMax - currentMin));

            // We Need a max width for the hitbox of chart. Not sure why but its nessasery!
            float chart_max_width = graph_width;
            // For ranges wider than 20 px the handle box is 10 px; narrower ranges use a third of
            // their width, so the two boxes stay apart. With 100 readings the ratio is 9.49 px per
            // reading, and the range 20 to 60 is 379.6 px wide, so the box is 10 px.
            if (graph_width < 20) chart_max_width = graph_width / 3;
            else chart_max_width = 10;

            // std_point is 0.6 of a reading in pixels, 5.69 px in that example, and it is cut to a
            // third of the box when it is larger than the box.
            double std_point = ratio * 0.6;
            std_point = std_point > chart_max_width ? chart_max_width / 3 : std_point;

            // Hit boxes are converted from pixels to reading indices. At ratio 0.5 with
            // chart_max_width 10, the inner box is 20 readings. std_point stays 0.3 px,
            // giving an outer margin of 0.6 readings.
            double inner_hit_box_size = chart_max_width / ratio;
            // In that example the inner box is 10 / 9.49, about 1.05 readings, and the outer
            // margin is 0.6 readings, so the left handle spans 19.4 to 21.05.
            double outer_hit_box_size = std_point / ratio;

            // U means neither handle is under the mouse, L means the left handle and R the right
            // one.
            char activity = 'U';
            if (point >= (currentMin - outer_hit_box_size) && point <= (currentMin + inner_hit_box_size))
            {
                // The SizeWE cursor is also read below as the flag that a handle is under the
                // mouse.
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.SizeWE;
                activity = 'L';
            }
            else if (point >= (currentMax - inner_hit_box_size) && point <= (currentMax + outer_hit_box_size))
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.SizeWE;
                activity = 'R';
            }
            else
            {
                // Reset cursor.
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
                activity = 'U';
            }

            // With no button pressed, only the position is stored for the next move.
            if (e.LeftButton != System.Windows.Input.MouseButtonState.Pressed && !(e.RightButton == System.Windows.Input.MouseButtonState.Pressed))
            {
                previousPosition = point;
                return;
            }

            // A right-button drag, or a left drag away from the handles, takes the scroll bar's
            // own range as the new zoom.
            if (System.Windows.Input.Mouse.OverrideCursor != System.Windows.Input.Cursors.SizeWE || e.LeftButton != System.Windows.Input.MouseButtonState.Pressed)
            {
                _dataModel.loadReporter.Report(new int[] { (int)currentMin, (int)currentMax });
                updateZoomed();
            }
            else
            {
                int CURRENT_TIME_MAX = _dataModel.XMax;
                int CURRENT_TIME_MIN = _dataModel.XMin;

                // Below 16 px the handles overlap, so the drag direction picks the edge: moving
                // left drags the left edge.
                if ((CURRENT_TIME_MAX - CURRENT_TIME_MIN) * ratio < 16)
                {
                    if (p.X < previousPosition) activity = 'L';
                    else activity = 'R';
                }

                switch (activity)
                {
                    case 'L':
                        // The left edge follows the scroll bar while XMax is kept, and the right
                        // end of the scroll bar is bound to XMax again so it stays in place.
                        _dataModel.loadReporter.Report(new int[] { (int)currentMin, CURRENT_TIME_MAX });
                        updateZoomed();
                        scrollerChart.Base.SetBinding(LiveCharts.Wpf.Charts.Base.Chart.ScrollHorizontalToProperty, new System.Windows.Data.Binding("XMax") { Source = _dataModel, Mode = System.Windows.Data.BindingMode.OneWay });
                        break;
                    case 'R':
                        // Mirror case: the right edge follows the scroll bar, and the left end is
                        // bound to XMin again.
                        _dataModel.loadReporter.Report(new int[] { CURRENT_TIME_MIN, (int)currentMax });
                        updateZoomed();
                        scrollerChart.Base.SetBinding(LiveCharts.Wpf.Charts.Base.Chart.ScrollHorizontalFromProperty, new System.Windows.Data.Binding("XMin") { Source = _dataModel, Mode = System.Windows.Data.BindingMode.OneWay });
                        break;
                }
            }

            previousPosition = p.X;
        }
        #region RangeForce
        /// <summary>
        /// A press on the overview chart marks the range as placed by the user, so time-window
        /// changes then resize it around its middle, and Reset becomes available.
        /// </summary>
        private void ScrollerChart_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            _allowUpdate = false;
            resetBtn.Enabled = true;
        }
        #endregion
    }
}
