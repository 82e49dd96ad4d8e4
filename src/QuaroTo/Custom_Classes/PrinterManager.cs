using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace QuaroTo.Custom_Classes
{
    /// <summary>
    /// Exports a captured bitmap as an image, as a one page PDF or to the default printer. The
    /// file exports return the written file's path, or an empty string when they failed (the error
    /// is logged).
    /// </summary>
    /// <remarks>
    /// The trailing bool of every call tells whether the given bitmap is disposed once it has been
    /// written or printed (also when that failed), for callers that pass a bitmap made for the call.
    /// </remarks>
    internal class PrinterManager
    {
        private static PrinterManager instance;
        public static PrinterManager Instance
        {
            get
            {
                if (instance == null)
                    instance = new PrinterManager();
                return instance;
            }
        }

        public string printPNG(string folder, Bitmap bmp, bool dispose)
        {
            return saveCapture(folder, ".png", bmp, dispose, path => bmp.Save(path, ImageFormat.Png));
        }

        public string printJPEG(string folder, Bitmap bmp, bool dispose)
        {
            return saveCapture(folder, ".jpg", bmp, dispose, path => bmp.Save(path, ImageFormat.Jpeg));
        }

        /// <summary>
        /// One page, turned to landscape for a wide bitmap, with the bitmap fitted above the memo.
        /// </summary>
        public string printPDF(string folder, Bitmap bmp, string memo, bool dispose)
        {
            return saveCapture(folder, ".pdf", bmp, dispose, path =>
            {
                if (GlobalFontSettings.FontResolver == null)
                    GlobalFontSettings.FontResolver = new FontFileResolver();

                using (PdfDocument document = new PdfDocument())
                using (MemoryStream png = new MemoryStream())
                {
                    PdfPage page = document.AddPage();
                    bool wide = bmp.Width > bmp.Height;
                    page.Width = XUnit.FromPoint(wide ? 842 : 595);
                    page.Height = XUnit.FromPoint(wide ? 595 : 842);

                    bmp.Save(png, ImageFormat.Png);
                    png.Position = 0;
                    using (XGraphics gfx = XGraphics.FromPdfPage(page))
                    using (XImage image = XImage.FromStream(png))
                    {
                        XRect area = new XRect(36, 36, page.Width.Point - 72, page.Height.Point - 72 - 100);
                        RectangleF picture = fit(bmp.Size, area.Width, area.Height);
                        gfx.DrawImage(image, area.X + picture.X, area.Y + picture.Y, picture.Width, picture.Height);
                        new XTextFormatter(gfx).DrawString(memo ?? string.Empty, new XFont("Export", 10), XBrushes.Black,
                            new XRect(area.X, area.Y + picture.Height + 12, area.Width, 88));
                    }
                    document.Save(path);
                }
            });
        }

        /// <summary>
        /// Prints one page with the bitmap fitted above the memo on the default printer.
        /// </summary>
        public void printPrinter(Bitmap bmp, string memo, bool dispose)
        {
            try
            {
                using (PrintDocument document = new PrintDocument())
                using (Font font = new Font(FontFamily.GenericSansSerif, 10))
                {
                    document.PrintPage += (sender, e) =>
                    {
                        Rectangle bounds = e.MarginBounds;
                        RectangleF picture = fit(bmp.Size, bounds.Width, bounds.Height - 100);
                        e.Graphics.DrawImage(bmp, bounds.X + picture.X, bounds.Y + picture.Y, picture.Width, picture.Height);
                        e.Graphics.DrawString(memo ?? string.Empty, font, Brushes.Black,
                            new RectangleF(bounds.X, bounds.Y + picture.Height + 12, bounds.Width, 88));
                        e.HasMorePages = false;
                    };
                    document.Print();
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.LogError(ex, true);
            }
            finally
            {
                if (dispose)
                    bmp?.Dispose();
            }
        }

        private string saveCapture(string folder, string extension, Bitmap bmp, bool dispose, Action<string> write)
        {
            try
            {
                return ExportHelper.writeFile(folder, "capture", extension, write);
            }
            finally
            {
                if (dispose)
                    bmp?.Dispose();
            }
        }

        /// <summary>
        /// The largest rectangle of the bitmap's proportions that fits the width and height,
        /// centred horizontally at the top.
        /// </summary>
        private static RectangleF fit(Size size, double width, double height)
        {
            float scale = (float)Math.Min(width / size.Width, height / size.Height);
            return new RectangleF(((float)width - size.Width * scale) / 2, 0, size.Width * scale, size.Height * scale);
        }

        /// <summary>
        /// PDFsharp finds no fonts by itself: every face it asks for is the machine's Arial on
        /// Windows, else DejaVu Sans.
        /// </summary>
        private class FontFileResolver : IFontResolver
        {
            public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
            {
                return new FontResolverInfo("Export");
            }

            public byte[] GetFont(string faceName)
            {
                string windows = Path.Combine(Environment.GetEnvironmentVariable("WINDIR") ?? string.Empty, "Fonts", "arial.ttf");
                return File.ReadAllBytes(File.Exists(windows) ? windows : "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf");
            }
        }
    }
}
