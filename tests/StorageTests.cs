/*
 * Tests saving and reading sessions through the shared SQLiteAcces instance, the overview's
 * handling of duplicate ids in RecordsDash, and the text forms StringFactory produces for storage.
 * All tests run against the program's own database and the single window that TestApp starts. Each
 * test that changes that shared state undoes it in a finally block. The saving test deletes the
 * ids it inserted, and the overview test reloads the real stored records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GalroNex.Designs.UserControls;
using QuaroTo.Custom_Classes;
using QuaroTo.Custom_Classes.SQL;
using QuaroTo.Custom_Classes.SQL.Serializable;
using QuaroTo.Custom_Classes.Support;
using Xunit;

namespace GalroNex.Tests
{
    /// <summary>
    /// Storing a session as the live session and the record view save it, and listing the stored
    /// sessions in the overview. The database is the program's own and may hold other records.
    /// </summary>
    public class StorageTests
    {
        /// <summary>
        /// One instance is shared by every test, and stored rows outlive a test, so whatever a test
        /// inserts it must delete itself.
        /// </summary>
        private static readonly SQLiteAcces<MeasurementInformation> Database = SQLiteAcces<MeasurementInformation>.Instance;

        public StorageTests()
        {
            // Reading TestApp.Form runs TestApp's static setup, which starts the window and waits
            // for it to be shown, before any test body runs.
            _ = TestApp.Form;
        }

        [Fact]
        public void SavedSessionsTakeTheNextIdsLoadBackAndAreDeleted()
        {
            // The negative value and NaN check that the stored text brings back values that are
            // more than plain positive decimals.
            List<float> temps = new List<float> { 21.53f, -5.25f, float.NaN, 0.125f };
            List<int> ids = new List<int>();
            try
            {
                // Each save takes the highest stored id + 1, as the live session and the record view do.
                for (int i = 0; i < 3; i++)
                {
                    // If GetLastId returns 0 or less, the first id is 1. Otherwise ids continue
                    // from the highest, so a last id of 7 gives 8, 9 and 10.
                    int id = Math.Max(Database.GetLastId() + 1, 1);
                    // The memo holds an apostrophe and the dollar sign that separates stored
                    // temperatures. The check at the next assertion expects it back unchanged.
                    Assert.True(Database.InsertData(new MeasurementInformation(id, 5, "MX-1001", "it's a memo, with $",
                        new DateTime(2024, 3, 5, 9, 4, 7, 250), temps, "Ann", "SN-42")));
                    // An id is added only after its insert succeeded, so cleanup never deletes an
                    // id this test did not write.
                    ids.Add(id);
                }
                // Consecutive ids show that each save saw the previous one as the highest stored
                // id.
                Assert.Equal(new[] { ids[0], ids[0] + 1, ids[0] + 2 }, ids);

                // Single throws if the id is missing or stored twice.
                MeasurementInformation back = Database.LoadData().Single(r => r.Id == ids[2]);
                // Whole seconds are kept.
                Assert.Equal(new DateTime(2024, 3, 5, 9, 4, 7), back.DateAndTime);
                Assert.Equal(new object[] { 5, "MX-1001", "it's a memo, with $", "Ann", "SN-42" },
                    new object[] { back.Interval, back.MachineId, back.Memo, back.Operator, back.SerialCode });
                // List equality compares element by element with float.Equals, which treats NaN as
                // equal to NaN.
                Assert.Equal(temps, back.TemperatureData);
            }
            finally
            {
                ids.ForEach(id => Database.DeleteDataForId(id));
            }
            // This line is reached only when the try block finished without an exception, after
            // cleanup has run.
            Assert.DoesNotContain(Database.LoadData(), r => ids.Contains(r.Id));
        }

        [Fact]
        public void TheOverviewListsEachIdOnceAndAlertsOnADuplicate()
        {
            RecordsDash records = TestApp.Form.GetRecordsManager();
            Func<int, string, MeasurementInformation> record = (id, memo) =>
                new MeasurementInformation(id, 1, "M", memo, new DateTime(2024, 1, 1), new List<float> { 20f }, "", "");
            try
            {
                // Exceptions from failed assertions inside the delegate come back through
                // Control.Invoke and fail the test.
                TestApp.Ui(() =>
                {
                    // Clearing the line first ensures that any text checked afterwards comes from
                    // these loads.
                    TestApp.Form.getNotificationLine().Text = "";
                    records.InitializeRecords(new List<MeasurementInformation> { record(1, "a"), record(2, "b") });
                    Assert.Equal(2, records.GetDatabaseListCount());
                    Assert.Equal("", TestApp.Form.getNotificationLine().Text);

                    // Id 1 appears twice. The count stays 2, the first entry ("first") is kept,
                    // and the duplicate notice is shown.
                    records.InitializeRecords(new List<MeasurementInformation> { record(1, "first"), record(2, "b"), record(1, "second") });
                    Assert.Equal(2, records.GetDatabaseListCount());
                    Assert.Equal("first", records.GetDatabaseListItemByIndex(records.GetDatabaseItemIndexById(1)).Memo);
                    Assert.Equal(ApplicationLanguage.DATABASE_LOADING_DUPLICATES, TestApp.Form.getNotificationLine().Text);
                });
            }
            finally
            {
                // Restores the overview to what the database actually holds.
                TestApp.Ui(() => records.InitializeRecords(Database.LoadData()));
            }
        }

        [Fact]
        public void TemperaturesAreStoredAsDollarSeparatedText()
        {
            List<float> temps = new List<float> { 21.5f, -3.25f, float.NaN };
            string text = StringFactory.ListToString(temps);
            // Values are joined by '$', and NaN is written as "NaN".
            Assert.Equal("21.5$-3.25$NaN", text);
            Assert.Equal(temps, StringFactory.StringToList<float>(text));
        }

        [Fact]
        public void SerializeClassNamesTheColumnsAndParametersOfTheInsert()
        {
            // The first builder holds the column names and the second the matching parameter names
            // with '@'. Each name is followed by a comma, including the last.
            StringBuilder[] props = StringFactory.serializeClass(new MeasurementInformation());
            Assert.Equal("Id,Interval,MachineId,Memo,Date,RawTemps,Operator,SerialCode,", props[0].ToString());
            Assert.Equal("@Id,@Interval,@MachineId,@Memo,@Date,@RawTemps,@Operator,@SerialCode,", props[1].ToString());
        }
    }
}
