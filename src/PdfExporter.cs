/*
 * Writes an A4 PDF report. A top block pairs a QR code of the result URL with a table of general
 * model data, and below it comes a right-to-left copy of a DataGridView. Export works in order: it
 * refuses a file that another process holds open, builds the QR image and opens the document with
 * a PdfHeader page event. It then adds the block from BuildInfoTable and the grid table from
 * BuildMainTable. Results are reported by message box, and errors raised while the PDF is built
 * are shown, not rethrown.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using QRCoder;
using Font = iTextSharp.text.Font;

namespace ControlEtabs
{
    public class PdfExporter
    {
        /// <summary>
        /// The fonts come from FontManager once per exporter. Export also hands the normal and
        /// title fonts to the PdfHeader it creates.
        /// </summary>
        private readonly Font _font;
        private readonly Font _titleFont;
        private readonly Font _linkFont;

        public PdfExporter()
        {
            _font = FontManager.GetFont(9f, Font.NORMAL);
            _linkFont = FontManager.GetFont(7f, Font.NORMAL);
            _titleFont = FontManager.GetFont(12f, Font.BOLD);
        }

        public void Export(string url, DataGridView dgv, string filePath, string modelName, string system, string risk,
                           string soilType, string floorCount, string roofType, string height)
        {
            // The lock check runs before the URL check, so a locked file returns quietly with a
            // message even when url is blank. A blank url then throws before the file is touched.
            if (IsPdfLocked(filePath))
            {
                MessageBox.Show("فایل گزارش باز است. لطفاً برای ذخیره مجدد، آن را ببندید.");
                return;
            }

            if (string.IsNullOrWhiteSpace(url))
                throw new ArgumentException("A valid result URL is required.", nameof(url));

            // QR code برای لینک آنلاین
            QRCodeGenerator qrGenerator = new QRCodeGenerator();
            // The code uses error-correction level Q, and GetGraphic(20) draws 20 pixels per
            // module. The image is then scaled to 85 by 85 points, so the bitmap's pixel size does
            // not change the page layout.
            QRCodeData qrCodeData = qrGenerator.CreateQrCode(url, QRCodeGenerator.ECCLevel.Q);
            QRCode qrCode = new QRCode(qrCodeData);
            Bitmap qrBitmap = qrCode.GetGraphic(20);
            iTextSharp.text.Image qrImage;
            using (var ms = new MemoryStream())
            {
                qrBitmap.Save(ms, ImageFormat.Png);
                ms.Position = 0;
                qrImage = iTextSharp.text.Image.GetInstance(ms);
                qrImage.ScaleAbsolute(85f, 85f);
            }

            // FileMode.Create truncates an existing report, which is why the lock check has to
            // come first.
            using (FileStream fs = new FileStream(filePath, FileMode.Create))
            {
                // The margins are 35 left, 35 right, 95 top and 40 bottom, in points. The 95-point
                // top keeps body content clear of the header that PdfHeader draws 30 points below
                // the page top. The 595 minus 70 gives a 525-point text width, which matches the
                // header table.
                Document document = new Document(PageSize.A4, 35, 35, 95, 40);
                try
                {
                    PdfWriter writer = PdfWriter.GetInstance(document, fs);
                    writer.PageEvent = new PdfHeader(_font, _titleFont);
                    document.Open();

                    // ساخت جدول اطلاعات کلی مدل
                    PdfPTable infoTable = BuildInfoTable(modelName, system, risk, soilType, floorCount, roofType, height);
                    infoTable.HorizontalAlignment = Element.ALIGN_RIGHT;

                    // جدول شبکه\u200Cای شامل QR Code و متن لینک
                    PdfPTable qrTable = new PdfPTable(2);
                    qrTable.WidthPercentage = 100f;
                    // The two columns split 32 to 68 percent, and cells fill left to right. The QR
                    // code therefore sits left of the info table. The second row puts the URL text
                    // under the code and a blank cell under the table.
                    qrTable.SetWidths(new float[] { 32, 68 });

                    // سلول برای تصویر QR Code
                    PdfPCell qrCell = new PdfPCell(qrImage)
                    {
                        Border = PdfPCell.NO_BORDER,
                        HorizontalAlignment = Element.ALIGN_CENTER,
                        VerticalAlignment = Element.ALIGN_BOTTOM,
                        PaddingTop = 18
                    };
                    PdfPCell infoTableCell = new PdfPCell(infoTable)
                    {
                        Border = PdfPCell.NO_BORDER,
                        HorizontalAlignment = Element.ALIGN_RIGHT,
                    };
                    qrTable.AddCell(qrCell);
                    qrTable.AddCell(infoTableCell);

                    // سلول برای متن لینک آنلاین
                    PdfPCell linkPreviewCell = new PdfPCell(new Phrase(url, _linkFont))
                    {
                        Border = PdfPCell.NO_BORDER,
                        HorizontalAlignment = Element.ALIGN_CENTER
                    };

                    // سلول سمت راست خالی (برای هم\u200Cترازی)
                    PdfPCell emptyTextCell = new PdfPCell(new Phrase(" ", _font))
                    {
                        Border = PdfPCell.NO_BORDER,
                        HorizontalAlignment = Element.ALIGN_CENTER
                    };
                    qrTable.AddCell(linkPreviewCell);
                    qrTable.AddCell(emptyTextCell);
                    document.Add(qrTable);
                    document.Add(new Paragraph("\n"));

                    // جدول نتایج کنترل سازه
                    PdfPTable table = BuildMainTable(dgv);
                    document.Add(table);
                    // The success message appears before Close in the finally block writes out the
                    // document.
                    MessageBox.Show("گزارش با موفقیت تولید شد!");
                }
                catch (Exception ex)
                {
                    // Failures are shown to the user and swallowed, so Export returns normally
                    // either way. The finally block still closes the document before the stream is
                    // disposed.
                    MessageBox.Show("خطا در تولید گزارش: " + ex.Message);
                }
                finally
                {
                    document.Close();
                }
            }
        }

        /// <summary>
        /// Opens the file for read-write with FileShare.None, and an IOException is taken to mean
        /// another process holds it. A missing file counts as unlocked. Other exception types, such
        /// as UnauthorizedAccessException, are not caught here.
        /// </summary>
        private bool IsPdfLocked(string filePath)
        {
            if (!File.Exists(filePath))
                return false;

            try
            {
                using (FileStream stream = File.Open(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    return false;
                }
            }
            catch (IOException)
            {
                return true;
            }
        }

        private PdfPTable BuildInfoTable(string modelName, string system, string risk, string soilType, string floorCount,
                               string roofType, string height)
        {
            PdfPTable infoTable = new PdfPTable(6);
            infoTable.TotalWidth = 360f;
            infoTable.LockedWidth = true;
            // The six relative widths sum to 16.5 over a locked 360 points. The first column gets
            // 360 × 5 / 16.5 ≈ 109 points, the 2.5 columns about 55 each and the 2 columns about
            // 44 each.
            infoTable.SetWidths(new float[] { 5, 2.5f, 2f, 2.5f, 2f, 2.5f });

            // یک سلول برای عنوان\u200Cبندی بالاسری
            PdfPCell titleCell = new PdfPCell(new Phrase("گزارش چک\u200Cلیست سازه برای پروژه " + modelName, _titleFont))
            {
                Colspan = 6,
                RunDirection = PdfWriter.RUN_DIRECTION_RTL,
                HorizontalAlignment = Element.ALIGN_LEFT,
                VerticalAlignment = Element.ALIGN_BOTTOM,
                Border = 0,
                FixedHeight = 25f,
                PaddingBottom = 5f
            };
            // The title and the orange group header each span all six columns, so the data cells
            // that follow start on fresh rows.
            infoTable.AddCell(titleCell);

            // سر گروه جدول اطلاعات کلی
            PdfPCell parentCell = new PdfPCell(new Phrase("اطلاعات کلی مدل", _font))
            {
                Colspan = 6,
                HorizontalAlignment = Element.ALIGN_CENTER,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                BackgroundColor = new BaseColor(239, 134, 44),
                RunDirection = PdfWriter.RUN_DIRECTION_RTL,
                Border = 0,
                BorderWidthTop = 1f,
                BorderWidthBottom = 1f,
                FixedHeight = 25f
            };
            infoTable.AddCell(parentCell);

            // دو ردیف اطلاعات کلی
            string[] titles = { system, "سیستم سازه\u200Cای:", floorCount, "تعداد طبقه:",
                                risk, "خطرپذیری:", roofType, "نوع سقف:",
                                height, "ارتفاع (متر):", soilType, "تیپ خاک:"};
            foreach (string item in titles)
            {
                PdfPCell childCell = new PdfPCell(new Phrase(item, _font))
                {
                    HorizontalAlignment = Element.ALIGN_LEFT,
                    VerticalAlignment = Element.ALIGN_MIDDLE,
                    RunDirection = PdfWriter.RUN_DIRECTION_RTL,
                    Border = 0,
                    BorderWidthBottom = 1f,
                    FixedHeight = 25f
                };
                infoTable.AddCell(childCell);
            }

            return infoTable;
        }

        private PdfPTable BuildMainTable(DataGridView dgv)
        {
            // The column count comes from the grid, but SetWidths receives four values, so the
            // grid must have exactly four columns or iText rejects the widths.
            PdfPTable table = new PdfPTable(dgv.ColumnCount);
            table.WidthPercentage = 100;
            table.SetWidths(new float[] { 42.5f, 42.5f, 10, 5 });

            // Columns are added last to first, so the grid's first column ends up at the right
            // edge, as in right-to-left reading. Widths apply by position: grid columns 3 and 2
            // get 42.5 percent each, column 1 gets 10 and column 0 gets 5.
            for (int i = dgv.Columns.Count - 1; i >= 0; i--)
            {
                PdfPCell cell = new PdfPCell(new Phrase(dgv.Columns[i].HeaderText, _font))
                {
                    HorizontalAlignment = Element.ALIGN_CENTER,
                    VerticalAlignment = Element.ALIGN_MIDDLE,
                    BackgroundColor = new BaseColor(239, 134, 44),
                    RunDirection = PdfWriter.RUN_DIRECTION_RTL,
                    MinimumHeight = 20f
                };
                table.AddCell(cell);
            }

            foreach (DataGridViewRow row in dgv.Rows)
            {
                // This skips the placeholder row that a DataGridView shows for user entry. A null
                // cell value prints as an empty string.
                if (row.IsNewRow) continue;

                for (int i = dgv.Columns.Count - 1; i >= 0; i--)
                {
                    PdfPCell cell = new PdfPCell(new Phrase(row.Cells[i].Value?.ToString() ?? "", _font))
                    {
                        HorizontalAlignment = Element.ALIGN_JUSTIFIED,
                        VerticalAlignment = Element.ALIGN_MIDDLE,
                        RunDirection = PdfWriter.RUN_DIRECTION_RTL
                    };
                    // Grid columns 0 and 1 are centred instead of justified, and column 0 alone is
                    // laid out left to right.
                    if (i <= 1)
                    {
                        cell.HorizontalAlignment = Element.ALIGN_CENTER;
                        if (i == 0)
                            cell.RunDirection = PdfWriter.RUN_DIRECTION_LTR;
                    }
                    cell.Padding = 6f;
                    cell.MinimumHeight = 25f;
                    table.AddCell(cell);
                }
            }
            return table;
        }
    }
}
