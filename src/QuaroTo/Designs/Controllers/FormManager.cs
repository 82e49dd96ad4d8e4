/*
 * Builds the main window in code and switches its content panel between four views chosen from the
 * left menu. The constructor lays out the docked panels and makes one button per menu entry.
 * OnLoad then readies the record database, fills and opens the records view, and starts a
 * connection. toggle decides whether the open view may be left, shows the new one through
 * OpenView, then recolors the menu. The live session and record viewer are built on first request
 * and kept for reuse; other classes reach the views and the notification line through the getters.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalroNex;
using GalroNex.Designs.UserControls;
using QuaroTo.Custom_Classes;
using QuaroTo.Custom_Classes.DeviceSetup;
using QuaroTo.Custom_Classes.SQL;
using QuaroTo.Custom_Classes.SQL.Serializable;
using QuaroTo.Custom_Classes.Support;

namespace QuaroTo.Designs.Controllers
{
    /// <summary>
    /// The main window: a menu of views on the left, the title, the open view and the
    /// notification line. The two chart views are created on first use.
    /// </summary>
    internal class FormManager : Form
    {
        private static readonly Color idleColor = Color.FromArgb(64, 64, 64);
        private static readonly Color activeColor = Color.FromArgb(90, 120, 170);

        private Panel menuPanel = new Panel { Dock = DockStyle.Left, Width = 180, BackColor = idleColor };
        private Panel contentPanel = new Panel { Dock = DockStyle.Fill };
        private Label title = new Label { Dock = DockStyle.Top, Height = 40, Font = new Font("Microsoft Sans Serif", 14F), TextAlign = ContentAlignment.MiddleLeft };
        private Label notificationLine = new Label { Dock = DockStyle.Bottom, Height = 26, TextAlign = ContentAlignment.MiddleLeft };

        private ConnectionDash connectionDash = new ConnectionDash();
        private RecordsDash recordsDash = new RecordsDash();
        private SettingsDash settingsDash = new SettingsDash();
        private LiveSession liveSession;
        private ViewRecordsDash viewRecordsDash;

        public FormManager()
        {
            SuspendLayout();
            Text = "GalroNex " + ApplicationLanguage.APPLICATION_REVERSION;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            // The 1057 by 700 view area is enlarged by the 180-pixel menu width and the 40-pixel
            // title and 26-pixel notification line heights, giving 1237 by 766.
            ClientSize = new Size(1057 + 180, 700 + 40 + 26);
            BackColor = Color.FromArgb(193, 209, 236);
            // Each row holds the button's Name, which toggle switches on, and its caption, which
            // becomes the window title.
            string[,] menu = { { "settings", "Settings" }, { "overview", "Records overview" }, { "live", "Live session" }, { "connection", "Connection" } };
            for (int i = 0; i < menu.GetLength(0); i++)
            {
                Button button = new Button { Name = menu[i, 0], Text = menu[i, 1], Dock = DockStyle.Top, Height = 50, FlatStyle = FlatStyle.Flat, ForeColor = Color.White, BackColor = idleColor };
                button.Click += (sender, e) => toggle((Button)sender);
                // Docking runs from the last-added control, so these Top-docked buttons stack
                // bottom-up, with Connection at the top and Settings lowest.
                menuPanel.Controls.Add(button);
            }
            // The Fill panel is added first so that it docks last. The menu then takes the full
            // left height, the notification line and title take the bottom and top of the
            // remaining area, and the content panel gets what is left.
            Controls.Add(contentPanel);
            Controls.Add(title);
            Controls.Add(notificationLine);
            Controls.Add(menuPanel);
            ResumeLayout(false);
        }

        /// <summary>
        /// Prepares the database, lists its records, protects them and tries the last connection.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs before init so the database folder exists; CreateDirectory does nothing when
            // the folder is already there.
            System.IO.Directory.CreateDirectory(settingsDash.GetDatabaseFolder());
            SQLiteAcces<MeasurementInformation>.Instance.init();
            SQLiteAcces<MeasurementInformation>.Instance.CreateTableIfNotExist("CREATE TABLE IF NOT EXISTS records (Id INTEGER, Interval INTEGER, MachineId TEXT, Memo TEXT, Date TEXT, RawTemps TEXT, Operator TEXT, SerialCode TEXT)");
            recordsDash.InitializeRecords(SQLiteAcces<MeasurementInformation>.Instance.LoadData());
            recordsDash.passProtect(true);
            // Controls[string] finds the button by the Name set from the menu table; toggle runs
            // as on a click.
            toggle((Button)menuPanel.Controls["overview"]);
            connectionDash.connectLast();
        }

        public ConnectionDash GetConnectionDash() { return connectionDash; }
        public RecordsDash GetRecordsManager() { return recordsDash; }
        public SettingsDash GetSettingsManager() { return settingsDash; }
        public Panel getContentPanel() { return contentPanel; }
        public Label getNotificationLine() { return notificationLine; }

        public LiveSession GetLiveSessionManager()
        {
            // Settings are applied to the live session only here, when it is first created.
            if (liveSession == null)
            {
                liveSession = new LiveSession();
                settingsDash.applyTo(liveSession);
            }
            return liveSession;
        }

        public ViewRecordsDash GetViewRecordsDash()
        {
            if (viewRecordsDash == null)
                viewRecordsDash = new ViewRecordsDash();
            return viewRecordsDash;
        }

        public void OpenView(Control view, string text)
        {
            // Clear detaches the previous view without disposing it, so the held dashboards can be
            // shown again. toggle reads the open view as Controls[0], which relies on this panel
            // holding exactly one control.
            contentPanel.Controls.Clear();
            view.Dock = DockStyle.Fill;
            contentPanel.Controls.Add(view);
            title.Text = text;
        }

        /// <summary>
        /// Opens the view of a menu button. A view with unsaved data asks to save or discard it
        /// first; a running live session is not left.
        /// </summary>
        public void toggle(Button button)
        {
            Control current = contentPanel.Controls.Count > 0 ? contentPanel.Controls[0] : null;
            if (current != null && current == liveSession && !leaveLiveSession(button))
                return;
            if (current != null && current == viewRecordsDash && !leaveViewRecordsDash(button))
                return;
            if (button.Name == "live")
            {
                // Where WPF is missing (Mono), the live session cannot load; the window stays.
                try
                {
                    openLiveSession(button);
                }
                catch (TypeLoadException ex)
                {
                    ExceptionLogger.LogError(ex);
                    // Returning here skips updateColors, so the menu keeps marking the previous
                    // view.
                    return;
                }
            }
            else
                OpenView(button.Name == "connection" ? connectionDash : button.Name == "settings" ? (Control)settingsDash : recordsDash, button.Text);
            updateColors(button.Name, true);
        }

        // The chart views are only touched in methods of their own, so that the other views open
        // where their chart library cannot load.
        private bool leaveLiveSession(Button button)
        {
            if (liveSession.isRunning())
            {
                NotificationManager.Instance.SendAlertNotification(ApplicationLanguage.LIVE_SESSION_STILL_ACTIVE);
                return false;
            }
            // The live session may be left only if nothing is unsaved after the discard menu has
            // run; otherwise toggle keeps it open.
            if (liveSession.isUnSaved())
                liveSession.RunMenuDiscard(button.Name);
            return !liveSession.isUnSaved();
        }

        private bool leaveViewRecordsDash(Button button)
        {
            if (!viewRecordsDash.changeMade)
                return true;
            // When changes exist, this always returns false after showing the menu, so toggle
            // stops; the clicked button is handed to the menu.
            viewRecordsDash.RunMenuDiscard(button);
            return false;
        }

        private void openLiveSession(Button button)
        {
            OpenView(GetLiveSessionManager(), button.Text);
        }

        /// <summary>
        /// Marks the named menu button as the open view (selected) or not; selecting one unmarks
        /// the others.
        /// </summary>
        public void updateColors(string name, bool selected)
        {
            // For example, updateColors("live", true) marks Live session and resets the other
            // three buttons, while updateColors("live", false) resets only Live session.
            foreach (Control button in menuPanel.Controls)
            {
                if (button.Name == name)
                    button.BackColor = selected ? activeColor : idleColor;
                else if (selected)
                    button.BackColor = idleColor;
            }
        }
    }
}
