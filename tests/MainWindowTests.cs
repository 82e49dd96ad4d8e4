/*
 * Clicks the main menu buttons on the UI thread and checks which dashboard the content panel holds
 * after each click.
 */
using System.Windows.Forms;
using GalroNex.Designs.UserControls;
using QuaroTo.Custom_Classes.DeviceSetup;
using Xunit;

namespace GalroNex.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void MenuOpensTheOverviewConnectionAndSettingsViews()
        {
            TestApp.Ui(() =>
            {
                Panel content = TestApp.Form.getContentPanel();
                TestApp.Find<Button>(TestApp.Form, "connection").PerformClick();
                Assert.IsType<ConnectionDash>(content.Controls[0]);
                TestApp.Find<Button>(TestApp.Form, "settings").PerformClick();
                Assert.IsType<SettingsDash>(content.Controls[0]);
                TestApp.Find<Button>(TestApp.Form, "overview").PerformClick();
                Assert.IsType<RecordsDash>(content.Controls[0]);
                // Each click replaces the panel's content rather than adding to it, so one view
                // remains.
                Assert.Single(content.Controls);
            });
        }
    }
}
