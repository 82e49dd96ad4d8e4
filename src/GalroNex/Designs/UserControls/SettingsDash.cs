/*
 * Edits the program settings, which live in a string dictionary. The constructor seeds the
 * dictionary with defaults, overwrites it from settings.txt, shows it in the controls and wires
 * the buttons. Save copies the controls back into the dictionary, rewrites the whole file, and
 * then passes interval, graph mode and overlay again to the live session that applyTo stored.
 * Logging in and out switches password protection on the records manager, which is reached through
 * OBBENIAEnvironment's form manager. The Change button is enabled only between a successful login
 * and the next logout.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GalroNex.Custom_Classes;
using QuaroTo.Custom_Classes;
using QuaroTo.Custom_Classes.Support;

namespace GalroNex.Designs.UserControls
{
    /// <summary>
    /// The settings, kept as key=value lines in settings.txt beside the program, and the password
    /// protection of the records overview.
    /// </summary>
    internal class SettingsDash : UserControl
    {
        /// <summary>
        /// The file sits in the program's base folder, whatever the working directory is.
        /// </summary>
        private static readonly string settingsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings.txt");
        /// <summary>
        /// Every key the getters read is seeded here, and the file can only add or overwrite keys.
        /// Keys from the file that are not in this list are kept and written back on each save.
        /// </summary>
        private Dictionary<string, string> settings = new Dictionary<string, string>
        {
            { "unit", "Celsius" },
            { "exportFolder", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Exports") },
            { "databaseFolder", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Database") },
            { "operators", "" },
            { "overlayEnabled", "False" },
            { "overlay", "" },
            { "rtcFormat", "dd,MM,yy,HH,mm,ss" },
            { "interval", "1" },
            { "graphMode", "30 sec" },
            { "password", "" }
        };
        /// <summary>
        /// Null until applyTo is called. Until then, save writes the file but updates no session.
        /// </summary>
        private LiveSession liveSession;

        private RadioButton celsius = new RadioButton { Text = "Celsius", AutoSize = true };
        private RadioButton fahrenheit = new RadioButton { Name = "fahrenheit", Text = "Fahrenheit", AutoSize = true };
        private TextBox exportFolder = new TextBox { Name = "exportFolder", Width = 400 };
        private TextBox databaseFolder = new TextBox { Width = 400 };
        private TextBox operators = new TextBox { Name = "operators", Width = 400, Height = 80, Multiline = true, ScrollBars = ScrollBars.Vertical };
        private CheckBox overlayEnabled = new CheckBox { Text = "On", AutoSize = true };
        private TextBox overlay = new TextBox { Width = 400 };
        private TextBox rtcFormat = new TextBox { Width = 400 };
        /// <summary>
        /// The stored interval must lie between 1 and 3600, because showSettings assigns it
        /// straight to Value.
        /// </summary>
        private NumericUpDown interval = new NumericUpDown { Name = "interval", Minimum = 1, Maximum = 3600 };
        /// <summary>
        /// A DropDownList selects only one of its items, so the stored graph mode must match one of
        /// the six texts added in the constructor.
        /// </summary>
        private ComboBox graphMode = new ComboBox { Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
        private Button saveButton = new Button { Name = "saveButton", Text = "Save", Width = 120 };
        private TextBox password = new TextBox { Name = "password", Width = 200, UseSystemPasswordChar = true };
        private Button loginButton = new Button { Name = "loginButton", Text = "Log in", Width = 120 };
        private Button logoutButton = new Button { Name = "logoutButton", Text = "Log out", Width = 120 };
        private TextBox newPassword = new TextBox { Name = "newPassword", Width = 200, UseSystemPasswordChar = true };
        private TextBox repeatPassword = new TextBox { Name = "repeatPassword", Width = 200, UseSystemPasswordChar = true };
        /// <summary>
        /// Enabled only by a successful login and disabled again by every logout.
        /// </summary>
        private Button changeButton = new Button { Name = "changeButton", Text = "Change", Width = 120, Enabled = false };

        public SettingsDash()
        {
            graphMode.Items.AddRange(new object[] { "30 sec", "1 min", "10 min", "30 min", "60 min", "Harmonica" });
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(20), AutoScroll = true };
            // Names and controls are paired by index and must have the same length. Each empty
            // name labels a row that continues the row above it.
            string[] names = { "Temperature unit", "Export folder", "Database folder", "Operators (one a line)", "Company overlay", "", "RTC format", "Live interval (seconds)", "Graph mode", "", "Password", "", "New password", "Repeat new password", "" };
            Control[] controls = { new FlowLayoutPanel { AutoSize = true, Controls = { celsius, fahrenheit } }, exportFolder, databaseFolder, operators, overlayEnabled, overlay, rtcFormat, interval, graphMode, saveButton,
                password, new FlowLayoutPanel { AutoSize = true, Controls = { loginButton, logoutButton } }, newPassword, repeatPassword, changeButton };
            for (int i = 0; i < names.Length; i++)
            {
                table.Controls.Add(new Label { Text = names[i], AutoSize = true }, 0, i);
                table.Controls.Add(controls[i], 1, i);
            }
            Controls.Add(table);

            // Each line is split at its first '=', so "overlay=A=B" stores "A=B" under overlay.
            // Lines without '=' are skipped, and a later duplicate key wins.
            if (File.Exists(settingsFile))
                foreach (string line in File.ReadAllLines(settingsFile).Where(l => l.Contains('=')))
                    settings[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
            // The stored password hash is handed over before any login can be attempted.
            PasswordManager.LoadPassword(settings["password"]);
            // Runs after the file is read, so the controls show the loaded values rather than the
            // defaults.
            showSettings();

            saveButton.Click += (sender, e) => save();
            loginButton.Click += (sender, e) => login();
            logoutButton.Click += (sender, e) => logout(ApplicationLanguage.PASSWORD_REENABLED);
            changeButton.Click += (sender, e) => changePassword();
        }

        public string GetDatabaseFolder() { return settings["databaseFolder"]; }
        public string GetExportFolder() { return settings["exportFolder"]; }
        /// <summary>
        /// Any unit text other than the two known ones makes both checks false, and showSettings
        /// then ticks Celsius.
        /// </summary>
        public bool isFahrenheit() { return settings["unit"] == "Fahrenheit"; }
        public bool isCelcius() { return settings["unit"] == "Celsius"; }
        /// <summary>
        /// An empty operators value gives an empty list without calling StringFactory.
        /// </summary>
        public List<string> getOperators() { return settings["operators"].Length > 0 ? StringFactory.StringToList<string>(settings["operators"]) : new List<string>(); }
        /// <summary>
        /// Compares against "True", the same text that save writes through bool.ToString.
        /// </summary>
        public bool IsCompanyOverlayEnabled() { return settings["overlayEnabled"] == bool.TrueString; }
        public string getCompanyOverlay() { return settings["overlay"]; }
        public string getRtcFormat() { return settings["rtcFormat"]; }

        /// <summary>
        /// Hands interval, graph mode and overlay to the live session, now and after each save.
        /// </summary>
        internal void applyTo(LiveSession live)
        {
            liveSession = live;
            // Parsed with the invariant culture, to match the format save writes.
            live.setInterval(decimal.Parse(settings["interval"], CultureInfo.InvariantCulture));
            live.setGraphMode(settings["graphMode"]);
            // A disabled overlay is passed on as an empty string, so the session gets no overlay
            // text.
            live.setCompanyOverlay(IsCompanyOverlayEnabled() ? getCompanyOverlay() : "");
        }

        private void showSettings()
        {
            celsius.Checked = !isFahrenheit();
            fahrenheit.Checked = isFahrenheit();
            exportFolder.Text = GetExportFolder();
            databaseFolder.Text = GetDatabaseFolder();
            operators.Lines = getOperators().ToArray();
            overlayEnabled.Checked = IsCompanyOverlayEnabled();
            overlay.Text = getCompanyOverlay();
            rtcFormat.Text = getRtcFormat();
            interval.Value = decimal.Parse(settings["interval"], CultureInfo.InvariantCulture);
            graphMode.SelectedItem = settings["graphMode"];
        }

        private void save()
        {
            settings["unit"] = fahrenheit.Checked ? "Fahrenheit" : "Celsius";
            settings["exportFolder"] = exportFolder.Text;
            settings["databaseFolder"] = databaseFolder.Text;
            // Each line is trimmed and blank lines are dropped: " Ann ", "" and "Bob" are stored
            // as the list Ann, Bob.
            settings["operators"] = StringFactory.ListToString(operators.Lines.Select(l => l.Trim()).Where(l => l.Length > 0).ToList());
            settings["overlayEnabled"] = overlayEnabled.Checked.ToString();
            settings["overlay"] = overlay.Text;
            settings["rtcFormat"] = rtcFormat.Text;
            settings["interval"] = interval.Value.ToString(CultureInfo.InvariantCulture);
            settings["graphMode"] = (string)graphMode.SelectedItem;
            // The file is written before the session is updated.
            writeSettings();
            if (liveSession != null)
                applyTo(liveSession);
        }

        private void writeSettings()
        {
            // Replaces the whole file with one key=value line per dictionary entry, including the
            // password hash.
            File.WriteAllLines(settingsFile, settings.Select(p => p.Key + "=" + p.Value));
        }

        private void login()
        {
            // An empty field only raises an alert; no login is tried.
            if (password.Text.Length == 0)
                NotificationManager.Instance.SendAlertNotification(ApplicationLanguage.PASSWORD_NOT_FILLED);
            else if (PasswordManager.login(password.Text))
            {
                // A correct password lifts the protection on the records overview.
                OBBENIAEnvironment.Instance.GetFormManager().GetRecordsManager().passProtect(false);
                changeButton.Enabled = true;
                // The message tells whether the stored password was empty.
                NotificationManager.Instance.SendInfoNotification(settings["password"].Length == 0 ? ApplicationLanguage.PASSWORD_CORRECT_EMPTY : ApplicationLanguage.PASSWORD_CORRECT);
            }
            else
                logout(ApplicationLanguage.PASSWORD_INCORRECT);
            // The typed password is cleared in every branch.
            password.Clear();
        }

        private void logout(string message)
        {
            PasswordManager.logout();
            OBBENIAEnvironment.Instance.GetFormManager().GetRecordsManager().passProtect(true);
            changeButton.Enabled = false;
            NotificationManager.Instance.SendAlertNotification(message);
        }

        /// <summary>
        /// Only while logged in; the new hash is stored and the user logs in again with it.
        /// </summary>
        private void changePassword()
        {
            if (newPassword.Text.Length == 0 || repeatPassword.Text.Length == 0)
                NotificationManager.Instance.SendAlertNotification(ApplicationLanguage.PASSWORD_CHANGE_NOT_COMPLETE);
            else if (newPassword.Text != repeatPassword.Text)
                NotificationManager.Instance.SendAlertNotification(ApplicationLanguage.PASSWORD_NOT_MATCH);
            else
            {
                // The new hash goes into the dictionary and then the file. The file is written
                // from the dictionary, so edits in the other controls that have not been saved are
                // not included.
                PasswordManager.UpdatePassword(newPassword.Text);
                settings["password"] = PasswordManager.GetHash();
                writeSettings();
                logout(ApplicationLanguage.PASSWORD_CHANGE_SUCCES);
            }
            // Both fields are cleared whether or not the change succeeded.
            newPassword.Clear();
            repeatPassword.Clear();
        }
    }
}
