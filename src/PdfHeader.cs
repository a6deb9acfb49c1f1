/*
 * Draws one header at the top of every page and a page-number footer at the bottom, as an iText
 * page event that PdfExporter.Export attaches. The constructor builds the three-cell header table
 * once, with the logo resource, a title, and the Persian-calendar date and time taken at
 * construction. Every page of one report therefore shows the same timestamp. OnEndPage runs as
 * each page ends and writes the table and footer straight onto the page content.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using Font = iTextSharp.text.Font;
using Image = iTextSharp.text.Image;
using Rectangle = iTextSharp.text.Rectangle;

namespace ControlEtabs
{
    public class PdfHeader : PdfPageEventHelper
    {
        private PdfPTable headerTable;
        private Font font;
        private Font title_font;

        public PdfHeader(Font font, Font title_font)
        {
            this.font = font;
            this.title_font = title_font;

            headerTable = new PdfPTable(3);
            // 525 points is the A4 width of 595 less the exporter's 35-point left and right
            // margins. No column widths are set, so the three cells share it equally at 175 points
            // each.
            headerTable.TotalWidth = 525;
            // With right-to-left direction, cells fill from the right, so the first added cell,
            // the logo, takes the rightmost column.
            headerTable.RunDirection = PdfWriter.RUN_DIRECTION_RTL;

            Image logoImage;

            System.Drawing.Image logoBitmap = Properties.Resources.Logo;
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                logoBitmap.Save(ms, ImageFormat.Png);
                ms.Position = 0;
                logoImage = Image.GetInstance(ms);

                float maxWidth = 137.4975f;
                float maxHeight = 40.257f;
                // ScaleToFit keeps the aspect ratio, so the logo shrinks until it fits both the
                // width and the height limit.
                logoImage.ScaleToFit(maxWidth, maxHeight);
            }
            // تبدیل تاریخ و ساعت به شمسی
            DateTime now = DateTime.Now;
            PersianCalendar pc = new PersianCalendar();
            // Day, month and year are zero-padded to 2, 2 and 4 digits in day/month/year order.
            // The time is hours and minutes, each padded to two digits.
            string persianDate = pc.GetDayOfMonth(now).ToString("00") + "/" +
                                 pc.GetMonth(now).ToString("00") + "/" +
                                 pc.GetYear(now).ToString("0000");
            string persianTime = pc.GetHour(now).ToString("00") + ":" +
                                 pc.GetMinute(now).ToString("00");

            PdfPCell leftCell = new PdfPCell(logoImage, false)
            {
                Border = Rectangle.NO_BORDER,
                HorizontalAlignment = Element.ALIGN_LEFT,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                BorderWidthTop = 2,
                BorderWidthBottom = 2,
                Padding = 5
            };

            PdfPCell rightCell = new PdfPCell(new Phrase("«ابزار کنترل چک\u200Cلیست سازه»", title_font))
            {
                Border = Rectangle.NO_BORDER,
                HorizontalAlignment = Element.ALIGN_CENTER,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                BorderWidthTop = 2,
                BorderWidthBottom = 2,
                Padding = 5
            };

            PdfPCell centerCell = new PdfPCell(
                new Phrase("تاریخ: " + persianDate + "\n"
                           + "\n" + "ساعت: " + persianTime,
                           font))
            {
                Border = Rectangle.NO_BORDER,
                HorizontalAlignment = Element.ALIGN_RIGHT,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                BorderWidthTop = 2,
                BorderWidthBottom = 2,
                Padding = 5
            };

            headerTable.AddCell(leftCell);
            headerTable.AddCell(rightCell);
            headerTable.AddCell(centerCell);
        }

        public override void OnEndPage(PdfWriter writer, Document document)
        {
            // Rows 0 through -1 means all rows. The table's top edge goes 30 points below the page
            // top, which is y = 812 on an A4 page 842 high and inside the exporter's 95-point top
            // margin.
            headerTable.WriteSelectedRows(0, -1, document.LeftMargin, document.PageSize.Height - 30, writer.DirectContent);

            ColumnText ct = new ColumnText(writer.DirectContent);
            Phrase footerPhrase = new Phrase("صفحه " + writer.PageNumber.ToString(), font);

            // With the exporter's 40-point bottom margin, the footer box runs from y 20 to 40
            // across the text width, with 10-point leading and right alignment.
            ct.SetSimpleColumn(footerPhrase, document.LeftMargin,
                               document.BottomMargin / 2,
                               document.PageSize.Width - document.RightMargin,
                               document.BottomMargin / 2 + 20, 10, Element.ALIGN_RIGHT);
            ct.RunDirection = PdfWriter.RUN_DIRECTION_RTL;
            ct.Go();
        }
    }
}
