/*
 * Exports one two-reading record through ExportHelper as CSV, XLS and a SQL script, and a bitmap
 * through PrinterManager as PNG, JPEG and PDF. The files go into a folder unique to each test
 * instance, which Dispose removes. Each file is read back with a separate reader: the CSV as
 * lines, the XLS through NPOI, the script by running it on a new SQLite file with Dapper, the
 * images through System.Drawing and the PDF through PdfSharp. All six exports report a target they
 * cannot write into by returning an empty path.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Dapper;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using QuaroTo.Custom_Classes;
using QuaroTo.Custom_Classes.SQL.Serializable;
using Xunit;

namespace GalroNex.Tests
{
    /// <summary>
    /// Every export of a two-reading record writes a file that reads back to that record. The
    /// temperatures go through the settings (Celsius by default), which need a display.
    /// </summary>
    public class ExportTests : IDisposable
    {
        /// <summary>
        /// The comma, double quotes and apostrophe exercise CSV quoting and SQL string quoting.
        /// </summary>
        private const string Memo = "memo, with \"quotes\" and 'apostrophe'";

        /// <summary>
        /// The rows that both the CSV and the sheet must hold: record fields, an empty row, column
        /// titles, then one row per reading at 2 s steps, since the interval is 2.
        /// </summary>
        private static readonly string[][] Expected =
        {
            new[] { "Id", "7" }, new[] { "Date", "01/05/2024 10:15:30" }, new[] { "Interval (s)", "2" },
            new[] { "Machine id", "M-01" }, new[] { "Serial code", "SN-9" }, new[] { "Operator", "Ann" },
            new[] { "Memo", Memo }, new string[0], new[] { "Time", "Temperature" },
            new[] { "00:00:00", "21.5" }, new[] { "00:00:02", "22.3" },
        };

        /// <summary>
        /// xUnit makes a new instance for each test, so every test writes to its own folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "ExportTests_" + Guid.NewGuid().ToString("N"));

        public ExportTests()
        {
            // The main window runs on the test app's own thread, not on the first caller's.
            _ = TestApp.Form;
        }

        public void Dispose()
        {
            // The folder exists only once an export or the test has created it.
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        private static MeasurementInformation Record()
        {
            return new MeasurementInformation(7, 2, "M-01", Memo, new DateTime(2024, 5, 1, 10, 15, 30),
                new List<float> { 21.5f, 22.3f }, "Ann", "SN-9");
        }

        [Fact]
        public void TextAndTableExports_ReadBackToTheRecord()
        {
            MeasurementInformation record = Record();

            string csv = ExportHelper.createReadableCsv(folder, new[] { record });
            string[] lines = Expected.Select(row => string.Join(",", row)).ToArray();
            // The memo holds a comma, so its CSV field is quoted and its inner quotes are doubled.
            lines[6] = "Memo,\"memo, with \"\"quotes\"\" and 'apostrophe'\"";
            // Only the expected lines are compared; any later lines are ignored.
            Assert.Equal(lines, File.ReadAllLines(csv).Take(lines.Length));

            string xls = ExportHelper.createReadableXls(folder, new[] { record });
            using (FileStream stream = File.OpenRead(xls))
            {
                ISheet sheet = new HSSFWorkbook(stream).GetSheetAt(0);
                for (int r = 0; r < Expected.Length; r++)
                {
                    IRow row = sheet.GetRow(r);
                    // A null row stands for the empty row; numeric cells are printed with the
                    // invariant culture so 21.5 does not become 21,5.
                    string[] cells = row == null ? new string[0] : row.Cells.Select(cell => cell.CellType == CellType.Numeric
                        ? cell.NumericCellValue.ToString(System.Globalization.CultureInfo.InvariantCulture) : cell.StringCellValue).ToArray();
                    Assert.Equal(Expected[r], cells);
                }
                // The last reading's temperature must be a numeric cell, not text.
                Assert.Equal(CellType.Numeric, sheet.GetRow(Expected.Length - 1).GetCell(1).CellType);
            }

            string sql = ExportHelper.createSQL(folder, new[] { record });
            // The table is created before the script runs, and the script must add exactly one row
            // to it.
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + Path.Combine(folder, "read.db") + ";Version=3;"))
            {
                connection.Execute("CREATE TABLE records (Id INTEGER, Interval INTEGER, MachineId TEXT, Memo TEXT, Date TEXT, "
                    + "RawTemps TEXT, Operator TEXT, SerialCode TEXT)");
                connection.Execute(File.ReadAllText(sql));
                MeasurementInformation back = connection.Query<MeasurementInformation>("SELECT * FROM records").Single();
                // The date comes back as text without zero padding.
                Assert.Equal(new object[] { 7, 2, "M-01", Memo, "2024/5/1 10:15:30", "SN-9", "Ann" },
                    new object[] { back.Id, back.Interval, back.MachineId, back.Memo, back.Date, back.SerialCode, back.Operator });
                Assert.Equal(record.TemperatureData, back.TemperatureData);
            }
        }

        [Fact]
        public void ImageAndPdfExports_WriteTheBitmap()
        {
            string png, jpeg, pdf;
            using (Bitmap bmp = new Bitmap(64, 48))
            {
                using (Graphics graphics = Graphics.FromImage(bmp))
                    graphics.Clear(Color.SteelBlue);
                // With false the exports leave the bitmap usable, so one bitmap serves all three.
                png = PrinterManager.Instance.printPNG(folder, bmp, false);
                jpeg = PrinterManager.Instance.printJPEG(folder, bmp, false);
                pdf = PrinterManager.Instance.printPDF(folder, bmp, Memo, false);
            }

            // Formats are compared by Guid; the using releases the file lock that Image.FromFile
            // holds.
            foreach (var file in new[] { (png, ImageFormat.Png), (jpeg, ImageFormat.Jpeg) })
            {
                using (Image image = Image.FromFile(file.Item1))
                {
                    Assert.Equal(file.Item2.Guid, image.RawFormat.Guid);
                    Assert.Equal(new Size(64, 48), image.Size);
                }
            }

            using (PdfDocument document = PdfReader.Open(pdf, PdfDocumentOpenMode.Import))
            {
                Assert.Equal(1, document.PageCount);
                // One page with a single XObject resource, the embedded bitmap.
                Assert.Single(document.Pages[0].Resources.Elements.GetDictionary("/XObject").Elements);
            }

            // With true the bitmap is disposed once written.
            Bitmap disposed = new Bitmap(8, 8);
            Assert.NotEmpty(PrinterManager.Instance.printPNG(folder, disposed, true));
            // Reading a property of a disposed Bitmap throws ArgumentException.
            Assert.ThrowsAny<ArgumentException>(() => disposed.Width);
        }

        [Fact]
        public void ExportIntoAnExistingFile_ReturnsAnEmptyPath()
        {
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "not-a-folder");
            // An existing file takes the folder's place, so no export can create its file inside
            // it.
            File.WriteAllText(file, string.Empty);
            MeasurementInformation[] records = { Record() };

            using (Bitmap bmp = new Bitmap(8, 8))
            {
                Assert.All(new[]
                {
                    ExportHelper.createReadableCsv(file, records),
                    ExportHelper.createReadableXls(file, records),
                    ExportHelper.createSQL(file, records),
                    PrinterManager.Instance.printPNG(file, bmp, false),
                    PrinterManager.Instance.printJPEG(file, bmp, false),
                    PrinterManager.Instance.printPDF(file, bmp, Memo, false),
                }, path => Assert.Equal(string.Empty, path));
            }
        }
    }
}
