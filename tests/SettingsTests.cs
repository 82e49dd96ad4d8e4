/*
 * Drives the settings dashboard on the shared form: a saved unit and operator list must be read
 * back by a fresh SettingsDash, and the password must lock and unlock the records overview. The
 * constructor opens the settings view before each test. Dispose resets the unit, operators and
 * password and deletes settings.txt, so no setting carries over.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Forms;
using GalroNex.Designs.UserControls;
using QuaroTo.Custom_Classes;
using QuaroTo.Custom_Classes.Factory;
using QuaroTo.Custom_Classes.Support;
using Xunit;

namespace GalroNex.Tests
{
    public class SettingsTests : IDisposable
    {
        private readonly SettingsDash settings = TestApp.Form.GetSettingsManager();

        public SettingsTests()
        {
            TestApp.Ui(() => TestApp.Find<Button>(TestApp.Form, "settings").PerformClick());
        }

        public void Dispose()
        {
            TestApp.Ui(() =>
            {
                TestApp.Find<Button>(TestApp.Form, "settings").PerformClick();
                TestApp.Find<RadioButton>(settings, "fahrenheit").Checked = false;
                TestApp.Find<TextBox>(settings, "operators").Text = "";
                TestApp.Find<Button>(settings, "saveButton").PerformClick();
                // Clearing the loaded password leaves no custom password set.
                PasswordManager.LoadPassword("");
            });
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings.txt"));
        }

        [Fact]
        public void SavedSettingsAreReadBackAndChooseTheUnit()
        {
            TestApp.Ui(() =>
            {
                // In Celsius 25 stays 25; once Fahrenheit is saved, 25 × 9 / 5 + 32 = 77.
                Assert.Equal(25f, TemperatureFactory.getTempertureFormatted(25));
                TestApp.Find<RadioButton>(settings, "fahrenheit").Checked = true;
                TestApp.Find<TextBox>(settings, "operators").Text = "Ann\r\nBob";
                TestApp.Find<Button>(settings, "saveButton").PerformClick();
                Assert.Equal(77f, TemperatureFactory.getTempertureFormatted(25));

                // A new dashboard reads the saved settings, so the unit and the two CRLF-separated
                // operators must come back.
                SettingsDash readBack = new SettingsDash();
                Assert.True(readBack.isFahrenheit());
                Assert.Equal(new[] { "Ann", "Bob" }, readBack.getOperators());
            });
        }

        /// <summary>
        /// Reads whether the records overview shows its password panel, then goes back to the
        /// settings view that the test works in.
        /// </summary>
        private bool isProtected()
        {
            TestApp.Find<Button>(TestApp.Form, "overview").PerformClick();
            bool visible = TestApp.Find<Panel>(TestApp.Form.GetRecordsManager(), "passpanel").Visible;
            TestApp.Find<Button>(TestApp.Form, "settings").PerformClick();
            return visible;
        }

        /// <summary>
        /// Arguments alternate field name and text; the named button is clicked after all fields
        /// are filled.
        /// </summary>
        private void click(string button, params string[] fieldsAndTexts)
        {
            for (int i = 0; i < fieldsAndTexts.Length; i += 2)
                TestApp.Find<TextBox>(settings, fieldsAndTexts[i]).Text = fieldsAndTexts[i + 1];
            TestApp.Find<Button>(settings, button).PerformClick();
        }

        [Fact]
        public void PasswordLogsInProtectsAndChanges()
        {
            TestApp.Ui(() =>
            {
                // Setting a password locks the overview; a wrong login keeps it locked, and the
                // right one opens it.
                PasswordManager.UpdatePassword("first secret");
                Assert.True(isProtected());
                click("loginButton", "password", "wrong");
                Assert.Equal(ApplicationLanguage.PASSWORD_INCORRECT, TestApp.Form.getNotificationLine().Text);
                Assert.True(isProtected());
                click("loginButton", "password", "first secret");
                Assert.False(isProtected());

                click("changeButton", "newPassword", "second secret", "repeatPassword", "other");
                Assert.Equal(ApplicationLanguage.PASSWORD_NOT_MATCH, TestApp.Form.getNotificationLine().Text);
                Assert.False(isProtected());
                click("changeButton", "newPassword", "second secret", "repeatPassword", "second secret");
                Assert.Equal(ApplicationLanguage.PASSWORD_CHANGE_SUCCES, TestApp.Form.getNotificationLine().Text);
                // A mismatched repeat changes nothing, while a successful change locks the
                // overview again.
                Assert.True(isProtected());

                // After the loaded password is cleared, a new SettingsDash reloads it, so only the
                // changed password logs in.
                PasswordManager.LoadPassword("");
                new SettingsDash();
                Assert.True(PasswordManager.login("second secret"));
                Assert.False(PasswordManager.login("first secret"));

                // The factory code (a known one for this test) opens only while no custom
                // password is set.
                FieldInfo factory = typeof(PasswordManager).GetField("factoryPassword", BindingFlags.NonPublic | BindingFlags.Static);
                object factoryHash = factory.GetValue(null);
                // The private static factory hash is replaced by the hash of a known text, and
                // finally restores the saved hash for other tests.
                factory.SetValue(null, PasswordManager.GetHash(SHA256.Create(), "factory code"));
                try
                {
                    Assert.False(PasswordManager.login("factory code"));
                    PasswordManager.LoadPassword("");
                    Assert.True(PasswordManager.login("factory code"));
                }
                finally
                {
                    factory.SetValue(null, factoryHash);
                }
            });
        }
    }
}
