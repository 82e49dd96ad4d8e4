/*
 * Checks the records overview against the shared SQLite store and form. Two rows inserted directly
 * must appear after a refresh and sort by their real dates, and a DynamicSearchTable must keep the
 * right row buttons after deletes. Both tests remove what they added, so later tests see the form
 * as before.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GalroNex.Designs.UserControls;
using QuaroTo.Custom_Classes.Other;
using QuaroTo.Custom_Classes.SQL;
using QuaroTo.Custom_Classes.SQL.Serializable;
using Xunit;

namespace GalroNex.Tests
{
    public class RecordsOverviewTests
    {
        [Fact]
        public void RefreshListsStoredRecordsAndTheDateColumnSortsByDate()
        {
            SQLiteAcces<MeasurementInformation> database = SQLiteAcces<MeasurementInformation>.Instance;
            RecordsDash records = TestApp.Form.GetRecordsManager();
            // Ids past the last stored one avoid clashes; the lower id gets the later date, so id
            // order and date order disagree.
            int later = database.GetLastId() + 1, earlier = later + 1;
            database.InsertData(new MeasurementInformation(later, 5, "M", "later", new DateTime(2024, 5, 1, 8, 0, 0), new List<float> { 20f }, "", ""));
            database.InsertData(new MeasurementInformation(earlier, 5, "M", "earlier", new DateTime(2023, 1, 15, 8, 0, 0), new List<float> { 20f }, "", ""));
            try
            {
                TestApp.Ui(() =>
                {
                    TestApp.Find<Button>(TestApp.Form, "overview").PerformClick();
                    // button1 refreshes the list from the database, so the new rows appear.
                    TestApp.Find<Button>(records, "button1").PerformClick();
                    // Column 3 holds the date as dd/MM/yyyy, so text order would put 01/05/2024 first.
                    records.sortColumns(3, true);
                    // Ascending puts the 2023 row first, descending the 2024 row.
                    Assert.True(records.GetDatabaseItemIndexById(earlier) < records.GetDatabaseItemIndexById(later));
                    records.sortColumns(3, false);
                    Assert.True(records.GetDatabaseItemIndexById(earlier) > records.GetDatabaseItemIndexById(later));
                });
            }
            finally
            {
                // Deleting and refreshing in finally keeps the rows out of other tests even when
                // an assertion fails.
                database.DeleteDataForId(later);
                database.DeleteDataForId(earlier);
                TestApp.Ui(() => TestApp.Find<Button>(records, "button1").PerformClick());
            }
            Assert.False(TestApp.Ui(() => records.DatabaseListContainsId(later)));
        }

        [Fact]
        public void SearchTableRowsKeepTheirButtonsAfterDeletes()
        {
            TestApp.Ui(() =>
            {
                TestApp.Find<Button>(TestApp.Form, "overview").PerformClick();
                Panel panel = TestApp.Form.GetRecordsManager().getPanel();
                CustListView list = new CustListView { View = View.Details };
                // The list sits on the records panel, which is where the row buttons are placed.
                panel.Controls.Add(list);
                DynamicSearchTable<string> table = new DynamicSearchTable<string>(GetterType.Database);
                try
                {
                    foreach (string key in new[] { "1", "2", "3" })
                        table.InsertRow(key, key, ref list, key);
                    table.DeleteRow("1", ref list);
                    table.DeleteRow("2", ref list);
                    // The view (0) and delete (1) buttons of the row left.
                    Assert.Equal(new[] { "0:3:Database", "1:3:Database" }, panel.Controls.OfType<PictureBox>().Select(p => p.Text).OrderBy(t => t));
                }
                finally
                {
                    // Removing the rows and the list leaves the shared panel as it was.
                    table.DeleteAll(ref list);
                    panel.Controls.Remove(list);
                }
            });
        }
    }
}
